<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="add_image.aspx.cs" Inherits="admin_add_image" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Site Yönetimi</title>
    <link href="../styles/StyleSheet.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <div>
    
        <table border="0" cellpadding="1" cellspacing="1" width="100%">
            <tr>
                <td style="vertical-align: top; width: 118px">
                    RESİM BAŞLIĞI</td>
                <td>
                    <asp:TextBox ID="TextBox1" runat="server" Width="208px"></asp:TextBox></td>
            </tr>
            <tr>
                <td style="vertical-align: top; width: 118px">
                    RESİM AÇIKLAMASI</td>
                <td>
                    <asp:TextBox ID="TextBox2" runat="server" Height="226px" TextMode="MultiLine" 
                        Width="550px"></asp:TextBox></td>
            </tr>
            <tr>
                <td style="width: 118px">
                    RESİM</td>
                <td>
                    <asp:FileUpload ID="fu_image" runat="server" Width="241px" />&nbsp;</td>
            </tr>
            <tr>
                <td style="width: 118px">
                    KATEGORİ</td>
                <td>
                    <asp:DropDownList ID="DropDownList1" runat="server" Width="212px" 
                        AppendDataBoundItems="True">
                        <asp:ListItem Value=0 Selected="True">Seçiniz</asp:ListItem>
                        </asp:DropDownList>
                    <asp:Label ID="Label1" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td style="width: 118px">
                </td>
                <td>
        <asp:Button ID="Button1" runat="server" Text="Kaydet" 
                        onclick="Button1_Click" /></td>
            </tr>
        </table>
    </td></tr></table>
        </div>
    </form>
</body>
</html>
