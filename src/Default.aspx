<%@ Page Language="C#" MasterPageFile="~/Site.master" Title="ResourceBlender.NET" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h1><asp:Literal runat="server" Text="<%$ Concat: UIStrings.Dashboard, ' - ', 'ResourceBlender.NET' %>" /></h1>
    <ul id="dashboard">
        <li><asp:HyperLink runat="server" NavigateUrl="~/CreateVariant.aspx" Text="<%$ Resources:UIStrings, CreateVariant %>" /></li>
        <li><asp:HyperLink runat="server" NavigateUrl="~/ResourcesOffline.aspx" Text="<%$ Resources:UIStrings, ExportForOfflineEditing %>" /></li>
        <li><asp:HyperLink runat="server" NavigateUrl="~/Admin/Backup.aspx" Text="<%$ Resources:UIStrings, BackupRestore %>" /></li>
        <li><asp:HyperLink runat="server" NavigateUrl="~/UnusedResources.aspx" Text="<%$ Resources:UIStrings, UnusedResources %>" /></li>
        <li><asp:HyperLink runat="server" NavigateUrl="~/MachineTranslate.aspx" Text="<%$ Resources:UIStrings, AutomaticTranslation %>" /></li>
    </ul>
</asp:Content>
