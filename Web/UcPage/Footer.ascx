<%@ Control Language="C#" AutoEventWireup="true" Inherits="MelraNor.Web.UcPage.Footer" %>
<div id="footer"><%= MelraNor.Common.XmlConfig.readparamConfig("SiteFooterText") %></div>
