<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="edit_category.aspx.cs" Inherits="admin_edit_category" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>Kategori Düzenle</title>
    <link href="../styles/StyleSheet.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
<table border="0" cellpadding="4" cellspacing="0" align=center style="width: 222px; height: 67px;" ><tr><td style="height: 27px" class="IMAGE_VIEWER_ADM">
    <strong><span style="color: firebrick">KATEGORİ DÜZENLE</span></strong></td></tr>
    <tr>
        <td class="IMAGE_VIEWER_ADM" style="height: 7px">
            <asp:TextBox ID="TextBox1" runat="server"></asp:TextBox></td>
    </tr>
    <tr>
        <td class="IMAGE_VIEWER_ADM" style="height: 10px">
            <asp:Button ID="Button1" runat="server" OnClick="Button1_Click" Text="Düzenle" />&nbsp;</td>
    </tr>
</table>
    </form>
</body>
</html>
