<%@ WebHandler Language="C#" CodeBehind="SyncPlatform.ashx.cs" Class="VALRELIO.Services.TrustManagement.WebSite.ajax.SyncPlatform" %>
