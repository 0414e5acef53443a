<%@ WebHandler Language="C#" CodeBehind="GetLocalAllPlatform.ashx.cs" Class="VALRELIO.Services.TrustManagement.WebSite.ajax.GetLocalAllPlatform" %>
