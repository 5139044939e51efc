<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="site_settings.aspx.cs" Inherits="admin_site_settings" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>Site Yönetimi</title>
    <link href="../styles/StyleSheet.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" Font-Bold="True" ForeColor="Firebrick"></asp:Label>
        <br />
        <table border="0" cellpadding="1" cellspacing="1" width="100%">
            <tr>
                <td>
                    Site Adresi</td>
            </tr>
            <tr>
                <td>
                    <asp:TextBox ID="TextBox1" runat="server"></asp:TextBox></td>
            </tr>
            <tr>
                <td>
                    Site Başlığı (Title)</td>
            </tr>
            <tr>
                <td>
                    <asp:TextBox ID="TextBox2" runat="server" Height="220px" TextMode="MultiLine" 
                        Width="401px"></asp:TextBox></td>
            </tr>
            <tr>
                <td>
                    Site Logosu</td>
            </tr>
            <tr>
                <td>
                    <asp:MultiView ID="MultiView1" runat="server">
                        <asp:View ID="View1" runat="server">
                            <asp:FileUpload ID="FileUpload1" runat="server" />
                        </asp:View>
                        <asp:View ID="View2" runat="server">
                        <table border="0" cellpadding="0" cellspacing="0" width="100%"><tr><td style="vertical-align:middle; width: 237px;">
                            <asp:Label ID="Label2" runat="server"></asp:Label></td><td style=" vertical-align:middle;">
                            &nbsp;
                                <asp:Button ID="Button2" runat="server" OnClick="Button2_Click" 
                                    Text="Sil" /></td></tr></table>
                        </asp:View>
                    </asp:MultiView>
                    </td>
            </tr>
            <tr>
                <td>
                    Kod Blogu</td>
            </tr>
            <tr>
                <td>
                    <asp:TextBox ID="TextBox3" runat="server" Height="220px" TextMode="MultiLine" 
                        Width="401px"></asp:TextBox></td>
            </tr>
            <tr>
                <td>
                    <asp:Button ID="Button1" runat="server" OnClick="Button1_Click" 
                        Text="Düzenle" /></td>
            </tr>
        </table>
        <br />
    </form>
</body>
</html>
