<%@ WebHandler Language="C#" CodeBehind="AcceptTrustCenterRequest.ashx.cs" Class="VALRELIO.Services.TrustManagement.WebSite.ajax.AcceptTrustCenterRequest" %>
