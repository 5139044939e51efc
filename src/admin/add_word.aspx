<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="add_word.aspx.cs" Inherits="admin_add_word" %>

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
        <asp:Label ID="Label1" runat="server" Font-Bold="True" ForeColor="Firebrick"></asp:Label><br />
        <table border="0" cellpadding="1" cellspacing="1" width="100%">
            <tr>
                <td>
                    <asp:TextBox ID="TextBox1" runat="server" Height="296px" TextMode="MultiLine" Width="500px"></asp:TextBox></td>
            </tr>
            <tr>
                <td>
                    <asp:Button ID="Button1" runat="server" OnClick="Button1_Click" Text="Kaydet" /></td>
            </tr>
        </table>
    </td></tr></table>
        </div>
    </form>
</body>
</html>
