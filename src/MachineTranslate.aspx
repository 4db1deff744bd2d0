<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="MachineTranslate" Title="<%$ Resources:UIStrings, AutomaticTranslation %>" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <asp:ScriptManager ID="scrUpdateLanguages" runat="server" />
    <h1><asp:Literal ID="Literal4" runat="server" Text="<%$ Resources:UIStrings, AutomaticTranslation %>" /></h1>
    <p><asp:HyperLink ID="lnkNavHome" runat="server" NavigateUrl="~/Default.aspx" Text="<%$ Resources:UIStrings, Dashboard %>" />
        <asp:HyperLink ID="lnkNavResources" runat="server" NavigateUrl="~/UnusedResources.aspx" Text="<%$ Resources:UIStrings, UnusedResources %>" /></p>
    <asp:MultiView ID="mltMain" runat="server" ActiveViewIndex="0">
        <asp:View ID="viwNoApps" runat="server">
            <p><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:UIStrings, NoApplicationsAdded %>" /></p>
            <p><asp:Literal ID="litAddAppLink" runat="server" /></p>
        </asp:View>
        <asp:View ID="viwStartCopy" runat="server">
            <p><asp:Literal ID="litPageDescription" runat="server" /></p>
            <asp:UpdatePanel ID="updRadApplication" runat="server">
                <ContentTemplate>
                    <asp:MultiView ID="mltProgress" runat="server" ActiveViewIndex="0">
                        <asp:View ID="viwInput" runat="server">
                            <h2><asp:Literal ID="Literal2" runat="server" Text="<%$ Resources:UIStrings, Application %>" /></h2>
                            <p><asp:Literal ID="Literal3" runat="server" Text="<%$ Resources:UIStrings, ChooseApplication %>" /></p>
                            <asp:CheckBoxList ID="radApplication" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ShowLanguages" />
                            <asp:Button ID="btnRefresh" runat="server" Text="<%$ Resources:UIStrings, RefreshBundlesLanguages %>" OnClick="ShowLanguages" />
                            <p><asp:Label ID="lblBundleName" runat="server" AssociatedControlID="lstBundles" Text="<%$ Resources:UIStrings, Bundles %>" />
                                <asp:ListBox ID="lstBundles" runat="server" SelectionMode="Multiple" Rows="6" /></p>
                            <h2><asp:Literal ID="Literal5" runat="server" Text="<%$ Resources:UIStrings, SourceLanguage %>" /></h2>
                            <p><asp:Label ID="lblSourceLanguage" runat="server" AssociatedControlID="lstSourceLanguage" Text="<%$ Resources:UIStrings, Language %>" />
                                <asp:ListBox ID="lstSourceLanguage" runat="server" Rows="6" />
                                <asp:Label ID="lblSourceType" runat="server" AssociatedControlID="lstSourceType" Text="<%$ Resources:UIStrings, TreatAs %>" />
                                <asp:ListBox ID="lstSourceType" runat="server" Rows="6" /></p>
                            <h2><asp:Literal ID="Literal6" runat="server" Text="<%$ Resources:UIStrings, DestinationLanguage %>" /></h2>
                            <p><asp:Label ID="lblDestinationLanguage" runat="server" AssociatedControlID="lstDestinationLanguage" Text="<%$ Resources:UIStrings, Language %>" />
                                <asp:ListBox ID="lstDestinationLanguage" runat="server" Rows="6" />
                                <asp:Label ID="lblDestinationType" runat="server" AssociatedControlID="lstDestinationType" Text="<%$ Resources:UIStrings, TreatAs %>" />
                                <asp:ListBox ID="lstDestinationType" runat="server" Rows="6" /></p>
                            <h2><asp:Literal ID="Literal7" runat="server" Text="<%$ Resources:UIStrings, Options %>" /></h2>
                            <p><asp:Literal ID="litIfExists" runat="server" Text="<%$ Resources:UIStrings, IfDestinationLanguageExists %>" /></p>
                            <asp:RadioButtonList ID="radIfExists" runat="server">
                                <asp:ListItem Value="leave" Selected="True" Text="<%$ Resources:UIStrings, LeaveExisting %>" />
                                <asp:ListItem Value="overwrite" Text="<%$ Resources:UIStrings, OverwriteExistingMachine %>" />
                            </asp:RadioButtonList>
                            <p><asp:CheckBox ID="chkVerbose" runat="server" Text="<%$ Resources:UIStrings, ShowDetailedProgress %>" /></p>
                            <asp:CustomValidator ID="vldLanguages" runat="server" CssClass="error" Display="Dynamic" OnServerValidate="vldLanguages_ServerValidate" />
                            <p><asp:Image ID="imgGoogleStep2" runat="server" ImageUrl="~/images/ajax-small.gif" AlternateText="<%$ Resources:UIStrings, PoweredbyGoogleTranslate %>" /></p>
                        </asp:View>
                        <asp:View ID="viwProgress" runat="server">
                            <asp:Timer ID="tmrProgress" runat="server" Interval="1000" Enabled="false" OnTick="tmrProgress_Tick" />
                            <h2><asp:Literal ID="Literal8" runat="server" Text="<%$ Resources:UIStrings, Progress %>" /></h2>
                            <gal:FormattedList ID="lstProgress" runat="server" />
                            <asp:Image ID="imgProgress" runat="server" ImageUrl="~/images/ajax-small.gif" Visible="false" AlternateText="<%$ Resources:UIStrings, PleaseWait %>" />
                        </asp:View>
                    </asp:MultiView>
                    <p><asp:Button ID="btnStartTranslation" runat="server" Text="<%$ Resources:UIStrings, AutomaticallyTranslate %>" OnClick="btnStartTranslation_Click" /></p>
                </ContentTemplate>
            </asp:UpdatePanel>
            <p><a href="#" id="notResponding"><asp:Literal runat="server" Text="<%$ Resources:UIStrings, NotResponding %>" /></a></p>
        </asp:View>
    </asp:MultiView>
</asp:Content>
