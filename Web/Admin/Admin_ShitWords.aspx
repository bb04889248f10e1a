<%@ Page Language="C#" MasterPageFile="Admin.master" AutoEventWireup="true" Inherits="MelraNor.Web.Admin.Admin_ShitWords" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <p>屏蔽关键字，用|分开：</p>
    <p><asp:TextBox ID="txtShitWords" runat="server" TextMode="MultiLine" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /></p>
</asp:Content>
