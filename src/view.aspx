<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="view.aspx.cs" Inherits="view" EnableViewState="false" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Untitled Page</title><link rel="stylesheet" href="backbox.css" type="text/css" /><link rel="stylesheet" href="styles/lightbox.css" type="text/css" media="screen" /><link href="styles/StyleSheet.css" rel="stylesheet" type="text/css" /></head>
<body>
    <form id="form1" runat="server"><asp:Label ID="lbl_image" runat="server"></asp:Label><asp:Label ID="Label3" runat="server"></asp:Label></td></tr>
                <tr>
                    <td style="width: 17px; text-align:center;">
                        <img src="images/add_by.gif" /></td>
                    <td>
                        <asp:Label ID="Label1" runat="server"></asp:Label></td>
                </tr>
                <tr>
                    <td style="width: 17px; text-align:center;">
                        <img src="images/view.jpg" /></td>
                    <td>
                        <asp:Label ID="Label2" runat="server"></asp:Label><asp:Label ID="Label4" runat="server"></asp:Label></td>
                </tr>
                <tr>
                    <td style="width: 17px; text-align:center;">
                        <img src="images/add_date.gif" /></td>
                    <td>
                        <asp:Label ID="Label5" runat="server"></asp:Label><asp:Label ID="lbl_rate" runat="server"></asp:Label>

                    </td>
                </tr>
                <tr>
                    <td style="width: 17px; text-align: center">
                    </td>
                    <td>
                        &nbsp; &nbsp;<asp:Label ID="lbl_rtc" runat="server"></asp:Label><asp:Label ID="lbl_text" runat="server"></asp:Label><asp:GridView ID="gv_menu" runat="server" AllowPaging="True" AutoGenerateColumns="False" BorderStyle="None" GridLines="None" PageSize="9" ShowHeader="False" OnPageIndexChanging="gv_menu_PageIndexChanging">
            <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                <table border="0" cellpadding="2" cellspacing="1" width="170px;"><tr><td style="width:10px;"><img src="images/bullet_black.gif" /></td><td><asp:Label ID="link" runat="server" Text='<%# GridViewBind.category(Container.DataItem) %>'></asp:Label></td></tr></table>
                </ItemTemplate>
                <ItemStyle />
            </asp:TemplateField>
            </Columns>
        </asp:GridView><asp:Label ID="lbl_stats" runat="server" Font-Bold="True"></asp:Label>&nbsp;<br />
        <asp:Label ID="lbl_cat" runat="server" Font-Bold="True"></asp:Label><br />
        <asp:Label ID="lbl_date" runat="server" Font-Bold="True"></asp:Label><br />
        <asp:Label ID="lbl_photo_view" runat="server" Font-Bold="True"></asp:Label><br />
    </div>
    <div id="no" style="position:relative; display:none;"><asp:TextBox ID="qsno" runat="server"></asp:TextBox></div>
    </div>
    </form>
</body><script type="text/javascript" src="js/customsignsfooter.js"></script>
</html>
