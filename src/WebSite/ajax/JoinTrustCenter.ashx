<%@ WebHandler Language="C#" CodeBehind="JoinTrustCenter.ashx.cs" Class="VALRELIO.Services.TrustManagement.WebSite.ajax.JoinTrustCenter" %>
