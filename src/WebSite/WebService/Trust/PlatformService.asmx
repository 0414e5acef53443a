<%@ WebService Language="C#" CodeBehind="PlatformService.asmx.cs" Class="VALRELIO.Services.TrustManagement.WebSite.WebService.Trust.PlatformService" %>
