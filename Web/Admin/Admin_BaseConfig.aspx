<%@ Page Language="C#" MasterPageFile="Admin.master" AutoEventWireup="true" Inherits="MelraNor.Web.Admin.Admin_BaseConfig" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <p>管理员帐号|密码：<asp:TextBox ID="txtSiteAdmin" runat="server" /></p>
    <p>网站名称：<asp:TextBox ID="txtSiteName" runat="server" /></p>
    <p>网站地址：<asp:TextBox ID="txtSiteUrl" runat="server" /></p>
    <p>网站标题：<asp:TextBox ID="txtSiteTitle" runat="server" /></p>
    <p>网站关键字：<asp:TextBox ID="txtSiteKeywords" runat="server" /></p>
    <p>网站描述：<asp:TextBox ID="txtSiteDescription" runat="server" TextMode="MultiLine" /></p>
    <p>导航菜单：<asp:TextBox ID="txtSiteNavMenu" runat="server" TextMode="MultiLine" /></p>
    <p>页头文字广告：<asp:TextBox ID="txtSiteAd" runat="server" TextMode="MultiLine" /></p>
    <p>页脚信息：<asp:TextBox ID="txtSiteFooterText" runat="server" TextMode="MultiLine" /></p>
    <p>网站风格：<asp:DropDownList ID="skinList" runat="server">
        <asp:ListItem Value="/skin/dis/style.css">默认</asp:ListItem>
    </asp:DropDownList></p>
    <p>标签随机颜色：<asp:RadioButton ID="rb1" runat="server" GroupName="SpanColor" Text="是" />
        <asp:RadioButton ID="rb2" runat="server" GroupName="SpanColor" Text="否" /></p>
    <p>防止刷站：<asp:RadioButton ID="rb3" runat="server" GroupName="NoRefresh" Text="是" />
        <asp:RadioButton ID="rb4" runat="server" GroupName="NoRefresh" Text="否" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></p>
</asp:Content>
