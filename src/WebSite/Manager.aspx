<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Manager.aspx.cs" Inherits="VALRELIO.Services.TrustManagement.WebSite.PlatformRelationManage" %>
<%@ Register TagPrefix="v" Namespace="VALRELIO.Runtime.WebControls" Assembly="Stubs" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>平台互信管理</title>
</head>
<body>
    <v:ResourceManager ID="ff" runat="server" />
    <form action="ajax/GetLocalAllPlatform.ashx">
        <p><select name="state"><option value="-1">全部</option><option value="1">已发起请求</option><option value="3">已互信</option></select> <button>查询</button></p>
    </form>
    <form action="ajax/SendTrustRequest.ashx">
        <p>平台编码 <input name="platID" /> <button>发起互信请求</button></p>
    </form>
    <form action="ajax/AcceptTrustCenterRequest.ashx">
        <p>平台编码 <input name="platID" /> <button>接受请求</button></p>
    </form>
    <form action="Services/TrustCenter/ajax/RelieveTrust.ashx">
        <p>平台编码 <input name="platID" /> <button>解除互信</button></p>
    </form>
    <form action="ajax/SyncPlatform.ashx">
        <p><button>从互信中心同步</button></p>
    </form>
    <form action="ajax/GetTrustCenterUrl.ashx">
        <p><button>互信中心地址</button></p>
    </form>
</body>
</html>
