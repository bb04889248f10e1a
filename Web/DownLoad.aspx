<%@ Page Language="C#" AutoEventWireup="true" Inherits="MelraNor.Web.DownLoad" %>
<%@ Register Src="UcPage/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="UcPage/NewTag.ascx" TagName="NewTag" TagPrefix="uc" %>
<%@ Register Src="UcPage/HotTag.ascx" TagName="HotTag" TagPrefix="uc" %>
<%@ Register Src="UcPage/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<%@ Import Namespace="MelraNor.Common" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>下载 - <%= XmlConfig.readparamConfig("SiteName") %></title>
    <link href="<%= XmlConfig.readparamConfig("SiteSkin") %>" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
    <uc:Header ID="Header1" runat="server" />
    <uc:NewTag ID="NewTag1" runat="server" />
    <uc:HotTag ID="HotTag1" runat="server" />
    <uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
