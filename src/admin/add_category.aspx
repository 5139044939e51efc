<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="add_category.aspx.cs" Inherits="admin_add_category" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>Site Yönetimi</title>
    <link href="../styles/StyleSheet.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <asp:Label ID="Label1" runat="server" Font-Bold="True" ForeColor="FireBrick"></asp:Label><br />
        <table border="0" cellpadding="1" cellspacing="1" width="100%">
            <tr>
                <td style="width: 167px">
                    KATEGORİ ADI</td>
                <td>
                    <asp:TextBox ID="TextBox1" runat="server" Width="208px"></asp:TextBox></td>
            </tr>
            <tr>
                <td style="width: 167px">
                </td>
                <td>
                    <asp:Button ID="Button1" runat="server" Text="Ekle" OnClick="Button1_Click" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
