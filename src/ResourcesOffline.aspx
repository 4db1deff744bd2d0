<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="ResourcesOffline" Title="<%$ Resources:UIStrings, ExportForOfflineEditing %>" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h1><asp:Literal runat="server" Text="<%$ Resources:UIStrings, ExportForOfflineEditing %>" /></h1>
    <asp:MultiView ID="mltMain" runat="server" ActiveViewIndex="0">
        <asp:View ID="viwNoApps" runat="server">
            <p><asp:Literal ID="litAddAppLink" runat="server" /></p>
        </asp:View>
        <asp:View ID="viwExport" runat="server">
            <p><asp:Literal ID="litPageDescription" runat="server" /></p>
            <asp:Label ID="lblError" runat="server" CssClass="error" />
            <p><asp:Literal runat="server" Text="<%$ Resources:UIStrings, Applications %>" /></p>
            <asp:CheckBoxList ID="chlApplication" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ShowLanguages" />
            <asp:Button ID="btnRefresh" runat="server" Text="<%$ Resources:UIStrings, RefreshBundlesLanguages %>" OnClick="ShowLanguages" />
            <p><asp:Label runat="server" AssociatedControlID="lstLanguages" Text="<%$ Resources:UIStrings, Languages %>" />
                <asp:ListBox ID="lstLanguages" runat="server" SelectionMode="Multiple" Rows="8" /></p>
            <p><asp:Label runat="server" AssociatedControlID="lstBundles" Text="<%$ Resources:UIStrings, Bundles %>" />
                <asp:ListBox ID="lstBundles" runat="server" SelectionMode="Multiple" Rows="8" /></p>
            <p><asp:CheckBox ID="chkZip" runat="server" Text="<%$ Resources:UIStrings, ExportAsZip %>" /></p>
            <p><asp:Button ID="btnExportRBT" runat="server" CommandArgument="rbt" OnClick="Export" Text="<%$ Resources:UIStrings, ExporttoRBT %>" />
                <asp:Button ID="btnExportExcel" runat="server" CommandArgument="xls" OnClick="Export" Text="<%$ Resources:UIStrings, XMLSpreadsheetDesc %>" /></p>
        </asp:View>
    </asp:MultiView>
</asp:Content>
