<%@ WebHandler Language="C#" CodeBehind="GetAllPlatform.ashx.cs" Class="VALRELIO.Services.TrustManagement.WebSite.ajax.GetAllPlatform" %>
