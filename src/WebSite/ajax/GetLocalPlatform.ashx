<%@ WebHandler Language="C#" CodeBehind="GetLocalPlatform.ashx.cs" Class="VALRELIO.Services.TrustManagement.WebSite.ajax.GetLocalPlatform" %>
