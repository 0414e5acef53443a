<%@ WebHandler Language="C#" CodeBehind="RelieveRegist.ashx.cs" Class="VALRELIO.Services.TrustManagement.WebSite.Services.TrustCenter.ajax.RelieveRegist" %>
