<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PlatformKeyManage.aspx.cs" Inherits="VALRELIO.Services.TrustManagement.Web.PlatformRelation" %>
<%@ Register TagPrefix="v" Namespace="VALRELIO.Runtime.WebControls" Assembly="Stubs" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>互信中心平台管理</title>
</head>
<body>
    <v:ResourceManager ID="ff" runat="server" />
    <form action="../WebSite/ajax/GetAllPlatform.ashx">
        <p><button>所有平台</button></p>
    </form>
    <form action="../WebSite/ajax/JoinTrustCenter.ashx">
        <p>平台ID（逗号分隔） <input name="ids" /> <button>批准加入</button></p>
    </form>
    <form action="../WebSite/ajax/GetTrustCenterPlatRelation.ashx">
        <p>平台编码 <input name="code" /> <button>互信关系</button></p>
    </form>
</body>
</html>
