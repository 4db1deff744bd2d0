<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="Install" Title="<%$ Resources:UIStrings, InstallResourceBlenderNET %>" %>
<%@ Register TagPrefix="rb" TagName="DatabaseSelector" Src="~/Admin/DatabaseSelector.ascx" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h1><asp:Literal runat="server" Text="<%$ Resources:UIStrings, InstallResourceBlenderNET %>" /></h1>
    <p><asp:Literal runat="server" Text="<%$ Resources:UIStrings, InstallingResourceBlenderNETDesc %>" /></p>
    <asp:Panel ID="pnlError" runat="server" CssClass="error">
        <asp:Label ID="lblError" runat="server" />
    </asp:Panel>
    <asp:Wizard ID="wzdInstall" runat="server" DisplaySideBar="false" OnNextButtonClick="wzdInstall_NextButtonClick" OnFinishButtonClick="wzdInstall_NextButtonClick">
        <WizardSteps>
            <asp:WizardStep ID="stpDatabase" runat="server" StepType="Start" Title="<%$ Resources:UIStrings, ConfigureDatabase %>">
                <h2><asp:Literal runat="server" Text="<%$ Resources:UIStrings, ConfigureDatabase %>" /></h2>
                <rb:DatabaseSelector ID="dbSelector" runat="server" />
            </asp:WizardStep>
            <asp:WizardStep ID="stpAdministrator" runat="server" StepType="Finish" Title="<%$ Resources:UIStrings, ConfigureUsers %>">
                <h2><asp:Literal runat="server" Text="<%$ Resources:UIStrings, ConfigureUsers %>" /></h2>
                <p><asp:Label runat="server" AssociatedControlID="txtAdminUsername" Text="<%$ Resources:UIStrings, UserName %>" />
                    <asp:TextBox ID="txtAdminUsername" runat="server" /></p>
                <p><asp:Label runat="server" AssociatedControlID="txtAdminPassword" Text="<%$ Resources:UIStrings, Password %>" />
                    <asp:TextBox ID="txtAdminPassword" runat="server" TextMode="Password" /></p>
            </asp:WizardStep>
            <asp:WizardStep ID="stpComplete" runat="server" StepType="Complete" Title="<%$ Resources:UIStrings, Finished %>">
                <h2><asp:Literal runat="server" Text="<%$ Resources:UIStrings, Finished %>" /></h2>
                <p><asp:Literal ID="litDashboardLink" runat="server" /></p>
                <p><asp:Literal ID="litWikiLink" runat="server" /></p>
            </asp:WizardStep>
        </WizardSteps>
    </asp:Wizard>
</asp:Content>
