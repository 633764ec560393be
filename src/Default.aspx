<%@ Page Language="C#" AutoEventWireup="true" Inherits="BasePage" %>
<%@ Register Src="~/UserDetailsS.ascx" TagName="UserDetailsS" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>User details</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <uc:UserDetailsS ID="ucUserDetails" runat="server" />
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" />
    </form>
</body>
</html>
