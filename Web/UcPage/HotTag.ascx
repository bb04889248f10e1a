<%@ Control Language="C#" AutoEventWireup="true" Inherits="MelraNor.Web.UcPage.HotTag" %>
<div id="hotTag">
    <h3>热门标签</h3>
    <asp:Repeater ID="RepeaterTag" runat="server">
        <ItemTemplate><a href="/Tag/<%# Server.UrlEncode(Eval("TagName").ToString()) %>.html"><span><%# Server.HtmlEncode(Eval("TagName").ToString()) %></span></a> </ItemTemplate>
    </asp:Repeater>
</div>
