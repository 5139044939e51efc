<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="all_admins.aspx.cs" Inherits="admin_all_admins" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>Site Yönetimi</title>
    <link href="../styles/StyleSheet.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div>
    <table><tr><td>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" BorderStyle="Solid"
            GridLines="None" ShowHeader="False" Width="682px" AllowPaging="True" PageSize="20"
            BorderColor="WhiteSmoke" BorderWidth="1px" CellPadding="2" CellSpacing="2"
            OnPageIndexChanging="GridView1_PageIndexChanging">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
            <asp:Label ID="tt" runat="server" Text='<%# GridViewBind.admin_get_admin_username(Container.DataItem) %>'></asp:Label>
            </ItemTemplate>
                    <ItemStyle BorderWidth="1px" BorderStyle="Solid" BorderColor="WhiteSmoke" />
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
            <asp:Label ID="te" runat="server" Text='<%# GridViewBind.admin_get_admin_name(Container.DataItem) %>'></asp:Label>
            </ItemTemplate>
                    <ItemStyle BorderWidth="1px" BorderStyle="Solid" BorderColor="WhiteSmoke" />
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
            <asp:Label ID="te" runat="server" Text='<%# GridViewBind.admin_get_admin_delete(Container.DataItem) %>'></asp:Label>
            </ItemTemplate>
                    <ItemStyle BorderWidth="1px" BorderStyle="Solid" BorderColor="WhiteSmoke" />
                </asp:TemplateField>
            </Columns>
            <PagerSettings Position="TopAndBottom" />
            <PagerStyle HorizontalAlign="Right" />
        </asp:GridView>
    </td></tr></table>
        </div>
    </form>
</body>
</html>
