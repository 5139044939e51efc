<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="_Default" EnableViewState="false" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <link rel="stylesheet" href="styles/backbox.css" type="text/css" />
    <link href="styles/lightbox.css" rel="stylesheet" type="text/css" media="screen" />
    <link href="styles/StyleSheet.css" rel="stylesheet" type="text/css" />

</head>
<body>
    <form id="form1" runat="server">
        <div>
            <div style="float:left; width:550px;"> 
                <div style="float:left; width:500px; border:solid 1px; border-color:#f58ea5; background-color:#efefef; padding:10px 10px 10px 10px; text-align:center; color:#79002d;"><b>Son eklenen görseller...</b></div>
            <asp:GridView ID="gv_image" runat="server" AutoGenerateColumns="false" BorderStyle="None"
                    GridLines="None" ShowHeader="false" Width="100%" AllowPaging="true" 
                    onpageindexchanging="gv_image_PageIndexChanging" PageSize="4" >
                    <Columns>
                        <asp:TemplateField ItemStyle-Width="100" ItemStyle-Height="100" ItemStyle-VerticalAlign="Top" ItemStyle-HorizontalAlign="Left">
                            <ItemTemplate>
                            
                                <table border="0" cellpadding="0" cellspacing="2">
                                    <tr>
                                        <td style="vertical-align:top;">
                                            <div class="img_box" style="float:left;"> 
                                                <asp:Label ID="LABEL_IMAGE" runat="server" text='<%# GridViewBind.image(Container.DataItem)%>'></asp:Label>
                                            </div> 
                                        </td>
                                        <td style="vertical-align:top;">
                                            <table border="0" cellpadding="2" cellspacing="0" width="380px" style="height:110px">
                                                <tr>
                                                    <td style="vertical-align:top; height:110px; text-align:left;">
                                                    <b><asp:Label ID="IMAGE_TITLE" runat="server" text='<%# GridViewBind.title(Container.DataItem)%>'></asp:Label></b>
                                                    <br />
                                                    <asp:Label ID="IMAGE_TEXT" runat="server" text='<%# GridViewBind.text(Container.DataItem)%>'></asp:Label>
                                                    <br /><img src="images/add_date.gif" style="vertical-align:middle;" />&nbsp;&nbsp;&nbsp;<asp:Label ID="IMAGE_DATE" runat="server" text='<%# GridViewBind.date(Container.DataItem)%>'></asp:Label>
                                                    <br /><img src="images/add_by.gif" style="vertical-align:middle;" />&nbsp;&nbsp;<asp:Label ID="IMAGE_USER" runat="server" text='<%# GridViewBind.user(Container.DataItem)%>'></asp:Label></td>
                                                </tr>
                                            </table>
                                        </td>
                                    </tr>
                                </table>
            
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                        <PagerSettings  Position="TopAndBottom"  Mode="NextPrevious" 
                            NextPageImageUrl="~/images/next.jpg" 
                            PreviousPageImageUrl="~/images/back.jpg" NextPageText="İleri" 
                            PreviousPageText="Geri" />     
                            <PagerStyle HorizontalAlign="Right"/>              
                </asp:GridView>
            </div> 
            <div style="float:right; width:200px;">
                <div style="float:left; width:177px; border:solid 1px; border-color:#f58ea5; background-color:#efefef; padding:10px 10px 10px 10px; text-align:center;color:#79002d;"><b>Kategoriler</b></div>&nbsp;<asp:GridView 
                    ID="gv_menu" runat="server" AllowPaging="true" AutoGenerateColumns="false" 
                    BorderStyle="None" GridLines="None" 
                    onpageindexchanging="gv_menu_PageIndexChanging" PageSize="9" 
                     ShowHeader="false">
                    <Columns>
                        <asp:TemplateField>
                            <ItemTemplate>
                <table border="0" cellpadding="2" cellspacing="1" width="170px;"><tr><td style="width:10px;"><img src="images/bullet_black.gif" /></td><td><asp:Label ID="link" runat="server" text='<%#GridViewBind.category(Container.DataItem)%>'></asp:Label></td></tr></table>
                                
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView> 
                <div style="float:left; width:177px; border:solid 1px; border-color:#f58ea5; background-color:#efefef; padding:10px 10px 10px 10px; text-align:center;color:#79002d;"><b>İstatistik</b></div>
                &nbsp;
                <asp:Label ID="lbl_stats" runat="server" Font-Bold="True"></asp:Label>&nbsp;<br />
        <asp:Label ID="lbl_cat" runat="server" Font-Bold="True"></asp:Label><br />
        <asp:Label ID="lbl_date" runat="server" Font-Bold="True"></asp:Label><br />
        <asp:Label ID="lbl_photo_view" runat="server" Font-Bold="True"></asp:Label><br />
    </div>
    </div>
       
    </form>
</body><script type="text/javascript" src="js/customsignsfooter.js"></script>
</html>
