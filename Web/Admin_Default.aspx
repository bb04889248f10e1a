<%@ Page Language="C#" AutoEventWireup="true" Inherits="MelraNor.Web.WebInfo" %>
<%@ Register Src="UcPage/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="UcPage/NewTag.ascx" TagName="NewTag" TagPrefix="uc" %>
<%@ Register Src="UcPage/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<%@ Import Namespace="MelraNor.Common" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title><%= Server.HtmlEncode(wTitle) %> - <%= XmlConfig.readparamConfig("SiteName") %></title>
    <meta name="keywords" content="<%= wKeywords %>" />
    <link href="<%= XmlConfig.readparamConfig("SiteSkin") %>" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
    <uc:Header ID="Header1" runat="server" />
    <div id="webInfo">
        <h2 id="wTitle"><a href="<%= wUrl %>" target="_blank"><%= Server.HtmlEncode(wTitle) %></a></h2>
        <p>网址：<span id="wUrl"><%= wUrl %></span></p>
        <p>标签：<%= wKeywordsList %></p>
        <p>最后来路：<span id="wLastUrl"><%= Server.HtmlEncode(wLastUrl) %></span></p>
        <p>更新时间：<span id="wUpdateTime"><%= wUpdateTime %></span></p>
        <p>来访次数：<span id="wHits"><%= wHits %></span></p>
        <div id="wHtmlText"><%= wHtmlText %></div>
    </div>
    <uc:NewTag ID="NewTag1" runat="server" />
    <uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
