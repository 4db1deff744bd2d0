<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="Backup" Title="<%$ Resources:UIStrings, BackupRestore %>" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <asp:ScriptManager ID="scrRestore" runat="server" />
    <h1><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:UIStrings, BackupRestore %>" /></h1>
    <asp:MultiView ID="mltMain" runat="server" ActiveViewIndex="0">
        <asp:View ID="viwBackupRestore" runat="server">
            <p><asp:HyperLink ID="lnkNavHomeStep1" runat="server" NavigateUrl="~/Default.aspx" Text="<%$ Resources:UIStrings, Dashboard %>" /></p>
            <h2><asp:Literal ID="Literal2" runat="server" Text="<%$ Resources:UIStrings, Backup %>" /></h2>
            <p><asp:Literal ID="Literal3" runat="server" Text="<%$ Resources:UIStrings, SelectComponents %>" /></p>
            <p><asp:CheckBox ID="chkBakApplications" runat="server" Checked="true" Text="<%$ Resources:UIStrings, Applications %>" />
                <asp:CheckBox ID="chkBakElements" runat="server" Checked="true" Text="<%$ Resources:UIStrings, Elements %>" />
                <asp:CheckBox ID="chkBakTemplates" runat="server" Checked="true" Text="<%$ Resources:UIStrings, Templates %>" />
                <asp:CheckBox ID="chkBakResources" runat="server" Checked="true" Text="<%$ Resources:UIStrings, Resources %>" />
                <asp:CheckBox ID="chkBakUsers" runat="server" Checked="true" Text="<%$ Resources:UIStrings, Users %>" /></p>
            <p><asp:Literal ID="Literal4" runat="server" Text="<%$ Resources:UIStrings, BackupZipDesc %>" /></p>
            <asp:Label ID="lblNoBackupOptions" runat="server" CssClass="error" Visible="false" EnableViewState="false" Text="<%$ Resources:UIStrings, NothingSelectedToBackup %>" />
            <p><asp:Button ID="btnBackup" runat="server" Text="<%$ Resources:UIStrings, Backup %>" OnClick="btnBackup_Click" /></p>

            <h2><asp:Literal ID="Literal5" runat="server" Text="<%$ Resources:UIStrings, Restore %>" /></h2>
            <p><asp:Literal ID="Literal6" runat="server" Text="<%$ Resources:UIStrings, SelectComponents %>" /></p>
            <p><asp:CheckBox ID="chkResApplications" runat="server" Checked="true" Text="<%$ Resources:UIStrings, Applications %>" />
                <asp:CheckBox ID="chkResElements" runat="server" Checked="true" Text="<%$ Resources:UIStrings, Elements %>" />
                <asp:CheckBox ID="chkResTemplates" runat="server" Checked="true" Text="<%$ Resources:UIStrings, Templates %>" />
                <asp:CheckBox ID="chkResResources" runat="server" Checked="true" Text="<%$ Resources:UIStrings, Resources %>" />
                <asp:CheckBox ID="chkResUsers" runat="server" Checked="true" Text="<%$ Resources:UIStrings, Users %>" /></p>
            <p><asp:Label ID="lblBackupFile" runat="server" AssociatedControlID="uplBackupfile" Text="<%$ Resources:UIStrings, FileToRestore %>" />
                <asp:FileUpload ID="uplBackupfile" runat="server" />
                <asp:Label ID="lblNoFileSelected" runat="server" CssClass="error" Visible="false" EnableViewState="false" Text="<%$ Resources:Errors, FileToRestoreRequired %>" /></p>
            <p><asp:CheckBox ID="chkClearDatabase" runat="server" Text="<%$ Resources:UIStrings, ClearDatabaseDesc %>" /></p>
            <asp:Label ID="lblRestoreError" runat="server" CssClass="error" />
            <p><asp:Button ID="btnRestore" runat="server" Text="<%$ Resources:UIStrings, Upload %>" OnClick="btnRestore_Click" /></p>
        </asp:View>
        <asp:View ID="viwStartRestore" runat="server">
            <p><asp:HyperLink ID="lnkNavHomeStep2" runat="server" NavigateUrl="~/Default.aspx" Text="<%$ Resources:UIStrings, Dashboard %>" />
                <asp:HyperLink ID="lnkNavBackup" runat="server" NavigateUrl="~/Admin/Backup.aspx" Text="<%$ Resources:UIStrings, BackupRestore %>" /></p>
            <asp:UpdatePanel ID="updRestore" runat="server">
                <ContentTemplate>
                    <asp:Timer ID="tmrRestore" runat="server" Interval="1000" Enabled="false" OnTick="tmrRestore_Tick" />
                    <h2><asp:Literal ID="Literal7" runat="server" Text="<%$ Resources:UIStrings, Progress %>" /></h2>
                    <gal:FormattedList ID="lstProgress" runat="server" />
                    <asp:Image ID="imgProgress" runat="server" ImageUrl="~/images/ajax-small.gif" Visible="false" AlternateText="<%$ Resources:UIStrings, PleaseWait %>" />
                    <p><asp:Button ID="btnStartRestore" runat="server" Text="<%$ Resources:UIStrings, Restore %>" OnClick="btnStartRestore_Click" /></p>
                </ContentTemplate>
            </asp:UpdatePanel>
        </asp:View>
    </asp:MultiView>
</asp:Content>
