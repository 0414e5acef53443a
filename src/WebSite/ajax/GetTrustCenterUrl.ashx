<%@ WebHandler Language="C#" CodeBehind="GetTrustCenterUrl.ashx.cs" Class="VALRELIO.Services.TrustManagement.WebSite.ajax.GetTrustCenterUrl" %>
