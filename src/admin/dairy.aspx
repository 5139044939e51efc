<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="dairy.aspx.cs" Inherits="admin_dairy" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Site Yönetimi</title>
    <link href="../styles/StyleSheet.css" rel="stylesheet" type="text/css" />
</head>
<body style="margin-left:0px; margin-right:0px;">
    <form id="form1" runat="server">
        <div>
            <iframe src="http://www.site.example/panel/dairy/dairy.php" width="618" height="547" scrolling="auto" frameborder="0"></iframe>
     </td></tr></table>
    </form>
</body>
</html>
