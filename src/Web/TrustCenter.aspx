<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TrustCenter.aspx.cs" Inherits="VALRELIO.Services.TrustManagement.Web.PlatformRegist" %>
<%@ Register TagPrefix="v" Namespace="VALRELIO.Runtime.WebControls" Assembly="Stubs" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>平台注册</title>
</head>
<body>
    <v:ResourceManager ID="ff" runat="server" />
    <form method="post" action="../WebSite/ajax/PlatformSubmit.ashx">
        <p>平台ID（新注册为0） <input name="PlatformID" value="0" /></p>
        <p>平台编码 <input name="PlatformCode" /> 平台名称 <input name="PlatformName" /></p>
        <p>外网地址 <input name="PlatformInternet" /> 内网地址 <input name="PlatformIntranet" /></p>
        <p>互信中心地址 <input name="TrustCenterWebSite" /> <label><input type="checkbox" name="IsTrustCenter" /> 本平台为互信中心</label></p>
        <p><button>注册</button></p>
    </form>
    <form action="../WebSite/ajax/PingTrustCenter.ashx">
        <p>地址 <input name="url" /> <button>测试连接</button></p>
    </form>
    <form action="../WebSite/Services/TrustCenter/ajax/RelieveRegist.ashx">
        <p><button>解除注册</button></p>
    </form>
</body>
</html>
