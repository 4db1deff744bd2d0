<%@ Control Language="C#" Inherits="DatabaseSelector" %>
<asp:Label ID="lblInputError" runat="server" CssClass="error" EnableViewState="false" />
<fieldset>
    <legend><asp:Literal runat="server" Text="<%$ Resources:UIStrings, DatabaseServerDetails %>" /></legend>
    <p><asp:Label runat="server" AssociatedControlID="lstDatabaseType" Text="<%$ Resources:UIStrings, DatabaseType %>" />
        <asp:DropDownList ID="lstDatabaseType" runat="server" /></p>
    <p><asp:Label runat="server" AssociatedControlID="txtHost" Text="<%$ Resources:UIStrings, DatabaseHostname %>" />
        <asp:TextBox ID="txtHost" runat="server" /></p>
    <p><asp:Label runat="server" AssociatedControlID="txtPort" Text="<%$ Resources:UIStrings, DatabasePort %>" />
        <asp:TextBox ID="txtPort" runat="server" Text="3306" /></p>
    <p><asp:Label runat="server" AssociatedControlID="txtUser" Text="<%$ Resources:UIStrings, UserName %>" />
        <asp:TextBox ID="txtUser" runat="server" /></p>
    <p><asp:Label runat="server" AssociatedControlID="txtPassword" Text="<%$ Resources:UIStrings, Password %>" />
        <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
    <p><asp:Label runat="server" AssociatedControlID="txtDatabaseName" Text="<%$ Resources:UIStrings, DatabaseName %>" />
        <asp:TextBox ID="txtDatabaseName" runat="server" /></p>
    <p><asp:Label runat="server" AssociatedControlID="txtTablePrefix" Text="<%$ Resources:UIStrings, TablePrefix %>" />
        <asp:TextBox ID="txtTablePrefix" runat="server" Text="rb_" /></p>
</fieldset>
