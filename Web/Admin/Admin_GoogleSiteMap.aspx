<%@ Page Language="C#" MasterPageFile="Admin.master" AutoEventWireup="true" Inherits="MelraNor.Web.Admin.Admin_GoogleSiteMap" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <p>更新频率：<select id="changefreq" runat="server">
        <option value="">daily</option>
        <option value="always">always</option>
        <option value="hourly">hourly</option>
        <option value="weekly">weekly</option>
        <option value="monthly">monthly</option>
        <option value="yearly">yearly</option>
        <option value="never">never</option>
    </select></p>
    <p>条数：<input id="prioritynum" type="text" runat="server" /></p>
    <p>优先级：<input id="big" type="text" runat="server" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="生成" OnClick="Button1_Click" /></p>
</asp:Content>
