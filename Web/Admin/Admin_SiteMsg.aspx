<%@ Page Language="C#" MasterPageFile="Admin.master" AutoEventWireup="true" Inherits="MelraNor.Web.Admin.Admin_SiteMsg" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <p><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></p>
</asp:Content>
