<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="CreateVariant" Title="<%$ Resources:UIStrings, CreateVariant %>" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h1><asp:Literal runat="server" Text="<%$ Resources:UIStrings, CreateVariant %>" /></h1>
    <asp:MultiView ID="mltMain" runat="server" ActiveViewIndex="0">
        <asp:View ID="viwNoLanguages" runat="server">
            <p><asp:Literal ID="litAddAppLink" runat="server" /></p>
        </asp:View>
        <asp:View ID="viwCopy" runat="server">
            <p><asp:Literal runat="server" Text="<%$ Resources:UIStrings, CreateVariantLongDesc %>" /></p>
            <asp:CustomValidator ID="vldLanguages" runat="server" CssClass="error" Display="Dynamic" OnServerValidate="vldLanguages_ServerValidate" />
            <p><asp:Label runat="server" AssociatedControlID="lstBaseLanguage" Text="<%$ Resources:UIStrings, BaseLanguage %>" />
                <asp:ListBox ID="lstBaseLanguage" runat="server" Rows="10" /></p>
            <p><asp:Label runat="server" AssociatedControlID="lstDestinationLanguage" Text="<%$ Resources:UIStrings, DestinationLanguage %>" />
                <asp:ListBox ID="lstDestinationLanguage" runat="server" Rows="10" /></p>
            <p><asp:Literal runat="server" Text="<%$ Resources:UIStrings, IfDestinationLanguageExists %>" /></p>
            <asp:RadioButtonList ID="radIfExists" runat="server">
                <asp:ListItem Value="leave" Selected="True" Text="<%$ Resources:UIStrings, LeaveExisting %>" />
                <asp:ListItem Value="overwrite" Text="<%$ Resources:UIStrings, OverwriteExistingSourceLanguage %>" />
            </asp:RadioButtonList>
            <p><asp:Button ID="btnCopyTranslations" runat="server" Text="<%$ Resources:UIStrings, CopyTranslations %>" OnClick="btnCopyTranslations_Click" /></p>
        </asp:View>
        <asp:View ID="viwResult" runat="server">
            <asp:Panel ID="pnlSuccess" runat="server" CssClass="success">
                <asp:PlaceHolder ID="plcSuccess" runat="server" />
            </asp:Panel>
            <asp:Panel ID="pnlError" runat="server" CssClass="error">
                <asp:PlaceHolder ID="plcErrors" runat="server" />
            </asp:Panel>
            <p><asp:HyperLink runat="server" NavigateUrl="~/CreateVariant.aspx" Text="<%$ Resources:UIStrings, CreateVariant %>" /></p>
        </asp:View>
    </asp:MultiView>
</asp:Content>
