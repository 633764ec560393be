<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserControls_UserDetailsS" %>
<%@ Register Src="~/DateTimePickerUC.ascx" TagName="DateTimePickerUC" TagPrefix="uc" %>
<script type="text/javascript" src="<%= ResolveUrl("~/UserDetailsS.js") %>"></script>
<table>
    <tr>
        <td>User ID *</td>
        <td>
            <asp:TextBox ID="txtUserId" runat="server" ClientIDMode="Static" />
            <asp:Label ID="lblUserID" runat="server" ClientIDMode="Static" Visible="false" />
            <span id="tdCheckAvail" runat="server">
                <asp:LinkButton ID="lnkCheckAvailability" runat="server" CausesValidation="false" OnClick="lnkCheckAvailability_Click">Check availability</asp:LinkButton>
            </span>
            <asp:RequiredFieldValidator ID="rfvUserId" runat="server" ControlToValidate="txtUserId" Display="Dynamic" ErrorMessage="User ID is required." />
            <asp:RegularExpressionValidator ID="revUserId" runat="server" ControlToValidate="txtUserId" Display="Dynamic" ValidationExpression="[A-Za-z0-9]+" ErrorMessage="User ID takes letters and digits only." />
        </td>
    </tr>
    <tr>
        <td>First name *</td>
        <td>
            <asp:TextBox ID="txtFirstName" runat="server" />
            <asp:RequiredFieldValidator ID="rfvFName" runat="server" ControlToValidate="txtFirstName" Display="Dynamic" ErrorMessage="First name is required." />
            <asp:RegularExpressionValidator ID="revFName" runat="server" ControlToValidate="txtFirstName" Display="None" EnableClientScript="false" ValidationExpression="[A-Za-z ]+" ErrorMessage="First name takes letters and spaces only." />
        </td>
    </tr>
    <tr>
        <td>Last name</td>
        <td><asp:TextBox ID="txtLastName" runat="server" /></td>
    </tr>
    <tr id="trDOB" runat="server">
        <td>Date of birth</td>
        <td><uc:DateTimePickerUC ID="txtDOB" runat="server" /></td>
    </tr>
    <tr id="trAddress" runat="server">
        <td>Address</td>
        <td>
            <asp:TextBox ID="txtAddress1" runat="server" TextMode="MultiLine" /><br />
            <asp:TextBox ID="txtAddress2" runat="server" /><br />
            <asp:TextBox ID="txtAddress3" runat="server" />
        </td>
    </tr>
    <tr id="trCountry" runat="server" visible="false">
        <td>Country *</td>
        <td>
            <asp:DropDownList ID="ddlCountry" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCountry_SelectedIndexChanged" />
            <asp:RequiredFieldValidator ID="rfvCountry" runat="server" ControlToValidate="ddlCountry" InitialValue="-1" Display="Dynamic" ErrorMessage="Please select a country." />
        </td>
    </tr>
    <tr>
        <td>State, city</td>
        <td>
            <asp:UpdatePanel ID="upStateCity" runat="server">
                <ContentTemplate>
                    <asp:DropDownList ID="ddlState" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlState_SelectedIndexChanged" />
                    <asp:TextBox ID="txtOtherState" runat="server" Visible="false" placeholder="State" />
                    <asp:DropDownList ID="ddlCity" runat="server" />
                    <asp:TextBox ID="txtOtherCity" runat="server" Visible="false" placeholder="City" />
                </ContentTemplate>
                <Triggers>
                    <asp:AsyncPostBackTrigger ControlID="ddlCountry" EventName="SelectedIndexChanged" />
                </Triggers>
            </asp:UpdatePanel>
        </td>
    </tr>
    <tr>
        <td>E-mail *</td>
        <td>
            <asp:TextBox ID="txtEmail" runat="server" />
            <asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmail" Display="Dynamic" ErrorMessage="E-mail is required." />
            <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" Display="None" EnableClientScript="false" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="E-mail is not a valid address." />
        </td>
    </tr>
    <tr>
        <td>Mobile *</td>
        <td>
            <asp:TextBox ID="txtMobile" runat="server" ClientIDMode="Static" />
            <asp:RequiredFieldValidator ID="rfvMobileNo" runat="server" ControlToValidate="txtMobile" Display="Dynamic" ErrorMessage="Mobile number is required." />
            <asp:RegularExpressionValidator ID="revMobileNo" runat="server" ControlToValidate="txtMobile" Display="None" EnableClientScript="false" ValidationExpression="[0-9]+" ErrorMessage="Mobile number takes digits only." />
            <div id="divMobileAvailMsg" runat="server" ClientIDMode="Static"><asp:Label ID="lblMobileNoAvail" runat="server" ClientIDMode="Static" /></div>
        </td>
    </tr>
</table>
<asp:CustomValidator ID="CustomValidator" runat="server" Display="None" OnServerValidate="ValidateUserDetails" />
