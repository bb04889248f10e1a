<%@ Control Language="C#" AutoEventWireup="true" Inherits="MelraNor.Web.UcPage.Header" %>
<%@ Import Namespace="MelraNor.Common" %>
<div id="header">
    <h1><a href="/Index.aspx"><%= XmlConfig.readparamConfig("SiteName") %></a></h1>
    <div id="nav"><%= XmlConfig.readparamConfig("SiteNavMenu") %></div>
    <div id="count">收录网站数：<%= MelraNor.BasePage.MainPage.getSiteCount() %> 标签个数：<%= MelraNor.BasePage.MainPage.getTagCount() %></div>
    <div id="siteAd"><%= XmlConfig.readparamConfig("SiteAd") %></div>
    <div id="siteGG"><%= XmlConfig.readparamConfig("SiteGG") %></div>
</div>
