<%@ Page Language="C#" AutoEventWireup="true" Inherits="MelraNor.Web.Index" %>
<%@ Register Src="UcPage/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="UcPage/NewTag.ascx" TagName="NewTag" TagPrefix="uc" %>
<%@ Register Src="UcPage/HotTag.ascx" TagName="HotTag" TagPrefix="uc" %>
<%@ Register Src="UcPage/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<%@ Import Namespace="MelraNor.Common" %>
<%@ Import Namespace="MelraNor.BasePage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title><%= XmlConfig.readparamConfig("SiteTitle") %></title>
    <meta name="keywords" content="<%= XmlConfig.readparamConfig("SiteKeywords") %>" />
    <meta name="description" content="<%= XmlConfig.readparamConfig("SiteDescription") %>" />
    <link href="<%= XmlConfig.readparamConfig("SiteSkin") %>" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
    <uc:Header ID="Header1" runat="server" />
    <% if (!string.IsNullOrEmpty(siteUrl)) { %>
    <div id="siteUrl"><%= siteUrl %></div>
    <% } %>
    <% if (!string.IsNullOrEmpty(adTxt)) { %>
    <div id="adTxt"><%= adTxt %></div>
    <% } %>
    <h2>推荐网站</h2>
    <ul id="upList">
    <asp:Repeater ID="RepeaterUp" runat="server">
        <ItemTemplate>
        <li><%# MainPage.getIcon(Eval("addtime").ToString(), Eval("good").ToString()) %> <a href="/html/<%# Eval("id") %>.html" target="_blank"<%# MainPage.getColor(Eval("red").ToString()) %>><%# XmlConfig.ShitWordsTxt(Eval("title").ToString(), MainPage.getStrong(Eval("strong").ToString(), Eval("title").ToString())) %></a> (<%# Eval("comeTimes") %>)</li>
        </ItemTemplate>
    </asp:Repeater>
    </ul>
    <h2>最新收录</h2>
    <ul id="siteList">
    <asp:Repeater ID="RepeaterSiteList" runat="server">
        <ItemTemplate>
        <li><%# MainPage.getIcon(Eval("addtime").ToString(), Eval("good").ToString()) %> <a href="/html/<%# Eval("id") %>.html" target="_blank"<%# MainPage.getColor(Eval("red").ToString()) %>><%# XmlConfig.ShitWordsTxt(Eval("title").ToString(), MainPage.getStrong(Eval("strong").ToString(), Eval("title").ToString())) %></a> (<%# Eval("comeTimes") %>)</li>
        </ItemTemplate>
    </asp:Repeater>
    </ul>
    <uc:NewTag ID="NewTag1" runat="server" />
    <uc:HotTag ID="HotTag1" runat="server" />
    <uc:Footer ID="Footer1" runat="server" />
</form>
<%= XmlConfig.GetSpanColor() %>
</body>
</html>
