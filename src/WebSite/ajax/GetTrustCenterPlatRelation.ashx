<%@ WebHandler Language="C#" CodeBehind="GetTrustCenterPlatRelation.ashx.cs" Class="VALRELIO.Services.TrustManagement.WebSite.ajax.GetTrustCenterPlatRelation" %>
