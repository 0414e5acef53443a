<%@ WebHandler Language="C#" CodeBehind="RelieveTrust.ashx.cs" Class="VALRELIO.Services.TrustManagement.WebSite.Services.TrustCenter.ajax.RelieveTrust" %>
