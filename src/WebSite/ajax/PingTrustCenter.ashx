<%@ WebHandler Language="C#" CodeBehind="PingTrustCenter.ashx.cs" Class="VALRELIO.Services.TrustManagement.WebSite.ajax.PingTrustCenter" %>
