<%@ Page Language="C#" MasterPageFile="Admin.master" AutoEventWireup="true" Inherits="MelraNor.Web.Admin.Admin_CreateHtml" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <p><asp:Button ID="Button1" runat="server" Text="生成" OnClick="Button1_Click" /></p>
</asp:Content>
