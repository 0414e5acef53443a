<%@ WebHandler Language="C#" CodeBehind="PlatformSubmit.ashx.cs" Class="VALRELIO.Services.TrustManagement.WebSite.ajax.PlatformSubmit" %>
