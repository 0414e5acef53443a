<%@ WebHandler Language="C#" CodeBehind="SendTrustRequest.ashx.cs" Class="VALRELIO.Services.TrustManagement.WebSite.ajax.SendTrustRequest" %>
