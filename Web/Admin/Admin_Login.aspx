<%@ Page Language="C#" AutoEventWireup="true" Inherits="MelraNor.Web.Admin.Admin_Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>后台登录</title>
</head>
<body>
<form id="form1" runat="server">
    <p>帐号：<asp:TextBox ID="txtUserName" runat="server" /></p>
    <p>密码：<asp:TextBox ID="txtUserPass" runat="server" TextMode="Password" /></p>
    <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="登录" ImageUrl="~/pic/login.gif" OnClick="ImageButton1_Click" /></p>
</form>
</body>
</html>
