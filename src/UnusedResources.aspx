<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="UnusedResources" Title="<%$ Resources:UIStrings, UnusedResources %>" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h1><asp:Literal runat="server" Text="<%$ Resources:UIStrings, UnusedResources %>" /></h1>
    <asp:MultiView ID="mltMain" runat="server" ActiveViewIndex="0">
        <asp:View ID="viwList" runat="server">
            <p><asp:Literal runat="server" Text="<%$ Resources:UIStrings, UnusedResourcesDesc %>" /></p>
            <p><asp:Literal runat="server" Text="<%$ Resources:UIStrings, SelectLanguage %>" /></p>
            <asp:RadioButtonList ID="radLanguage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SelectLanguage" />
            <asp:Button ID="btnRefresh" runat="server" Text="<%$ Resources:UIStrings, FindingUnusedResources %>" OnClick="SelectLanguage" />
            <asp:SqlDataSource ID="dsResources" runat="server" ConnectionString="<%$ ConnectionStrings:Default %>"
                ProviderName="<%$ ConnectionStrings:Default.ProviderName %>" OnSelected="dsResources_Selected">
                <SelectParameters>
                    <asp:Parameter Name="lang" Type="String" />
                </SelectParameters>
            </asp:SqlDataSource>
            <p><asp:Label ID="lblNumUnused" runat="server" /></p>
            <asp:GridView ID="grdFindUnused" runat="server" DataSourceID="dsResources" AutoGenerateColumns="false" AllowSorting="true"
                AllowPaging="true" PageSize="10" DataKeyNames="resourceid" OnRowCommand="grdFindUnused_RowCommand"
                OnPageIndexChanging="grdFindUnused_PageIndexChanging" OnSorting="grdFindUnused_Sorting">
                <Columns>
                    <asp:BoundField DataField="resourceid" SortExpression="resourceid" HeaderText="<%$ Resources:UIStrings, ResourceID %>" />
                    <asp:BoundField DataField="translation" SortExpression="translation" HeaderText="<%$ Resources:UIStrings, Translation %>" />
                    <asp:TemplateField HeaderText="<%$ Resources:UIStrings, Actions %>">
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" />
                            <asp:ImageButton ID="btnDelete" runat="server" ImageUrl="~/images/ajax-small.gif" CommandName="deleteresource"
                                CommandArgument='<%# Eval("resourceid") %>' AlternateText="<%$ Resources:UIStrings, Delete %>" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="number" SortExpression="number" HeaderText="<%$ Resources:UIStrings, Languages %>" />
                </Columns>
            </asp:GridView>
            <p><asp:Button ID="btnDeleteSelected" runat="server" Text="<%$ Resources:UIStrings, DeleteSelected %>" OnClick="btnDeleteSelected_Click" /></p>
        </asp:View>
        <asp:View ID="viwConfirmDelete" runat="server">
            <h2><asp:Literal runat="server" Text="<%$ Resources:UIStrings, ConfirmDeletion %>" /></h2>
            <asp:Literal ID="litConfirmDelete" runat="server" />
            <p><asp:Button ID="btnOk" runat="server" OnClick="btnOk_Click" />
                <asp:Button ID="btnCancelDelete" runat="server" Text="<%$ Resources:UIStrings, Cancel %>" OnClick="btnCancelDelete_Click" /></p>
        </asp:View>
    </asp:MultiView>
</asp:Content>
