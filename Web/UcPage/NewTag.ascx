<%@ Control Language="C#" AutoEventWireup="true" Inherits="MelraNor.Web.UcPage.NewTag" %>
<div id="newTag">
    <h3>最新标签</h3>
    <asp:Repeater ID="RepeaterTag" runat="server">
        <ItemTemplate><a href="/Tag/<%# Server.UrlEncode(Eval("TagName").ToString()) %>.html"><span><%# Server.HtmlEncode(Eval("TagName").ToString()) %></span></a> </ItemTemplate>
    </asp:Repeater>
</div>
