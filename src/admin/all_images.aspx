<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="all_images.aspx.cs" Inherits="admin_all_images" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>Site Yönetimi</title>
<script type="text/javascript">
<!--
     //<![CDATA[
function image_get(wert) {
	var imagetext;
	imagetext="<img src=\"" + wert +"\" alt=\"\" \/>";
	window.document.form1.TextBox2.value += imagetext;

}
    //]]>
//-->
</script>
        <link href="../styles/StyleSheet.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div>
        <table border="0" cellpadding="0" cellspacing="0" width="100%">
            <tr>
                <td style="border: thin solid whitesmoke;">
                    <b>TÜM RESİMLER</b></td>
            </tr>
            <tr>
                <td style="">
        <asp:GridView ID="GridView1" BorderColor="WhiteSmoke" BorderWidth="1px" CellPadding="2" 
                        CellSpacing="2" runat="server" AllowPaging="True" 
                        AutoGenerateColumns="False" BorderStyle="Solid" GridLines="None" 
                        ShowHeader="False" Width="682px" 
                        OnPageIndexChanging="GridView1_PageIndexChanging" PageSize="20">
                        <Columns>
                            <asp:TemplateField>
                                <ItemTemplate>
                                    <asp:Label ID="tt" runat="server" 
                                        Text='<%#GridViewBind.admin_get_image_title(Container.DataItem) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle BorderColor="WhiteSmoke" BorderStyle="Solid" BorderWidth="1px" />
                            </asp:TemplateField>
                            <asp:TemplateField>
                                <ItemTemplate>
                                    <asp:Label ID="te" runat="server" 
                                        Text='<%#GridViewBind.admin_get_image_category(Container.DataItem) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle BorderColor="WhiteSmoke" BorderStyle="Solid" BorderWidth="1px" />
                            </asp:TemplateField>
                            <asp:TemplateField>
                                <ItemTemplate>
                                    <asp:Label ID="te" runat="server" 
                                        Text='<%#GridViewBind.admin_get_image_delete(Container.DataItem) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle BorderColor="WhiteSmoke" BorderStyle="Solid" BorderWidth="1px" />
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
