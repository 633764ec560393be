<%@ Page Language="C#" Inherits="BasePage" %>
<%@ Register Src="~/UserDetailsS.ascx" TagName="UserDetailsS" TagPrefix="uc" %>
<%-- Test host: shows an existing user through LoadUser, and reads or clears the date of birth. --%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ucUserDetails.LoadUser(new FT.UserBL.User { UserId = "ASHA01", FirstName = "Asha", LastName = "Rao", DateOfBirth = "21/04/1990",
                AddressLine1 = "12 MG Road", State = "MH", City = "PNQ", EMailId = "H4sIAAAAAAAAA0sszkh0SK1IzC3ISdVLzs8FAPc9TO0QAAAA", MobileNo = "H4sIAAAAAAAAA7O0tLAwNzczMzUFALl/ADMKAAAA" });
        }
    }

    protected void btnGetDob_Click(object sender, EventArgs e) { lblDob.Text = ucUserDetails.getDob(); }

    protected void btnClearDob_Click(object sender, EventArgs e) { ucUserDetails.clearDob(); }
</script>
<html>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <uc:UserDetailsS ID="ucUserDetails" runat="server" />
        <asp:Button ID="btnGetDob" runat="server" Text="Get DOB" CausesValidation="false" OnClick="btnGetDob_Click" />
        <asp:Button ID="btnClearDob" runat="server" Text="Clear DOB" CausesValidation="false" OnClick="btnClearDob_Click" />
        <asp:Label ID="lblDob" runat="server" />
    </form>
</body>
</html>
