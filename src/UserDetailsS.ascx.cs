using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FT.GenericBL;
using FT.UserBL;
using FT;

public partial class UserControls_UserDetailsS : System.Web.UI.UserControl
{
    # region "Web form Controls"

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtUserId;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.LinkButton lnkCheckAvailability;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblUserID;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tdCheckAvail;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtFirstName;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtLastName;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::DateTimePickerUC txtDOB;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trDOB;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAddress1;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trAddress;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAddress2;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAddress3;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlCountry;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trCountry;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlState;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtOtherState;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlCity;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtOtherCity;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.UpdatePanel upStateCity;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtEmail;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtMobile;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMobileNoAvail;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMobileAvailMsg;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvUserId;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revUserId;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvFName;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revFName;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCountry;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEmail;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revEmail;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMobileNo;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.RegularExpressionValidator revMobileNo;

    /// <summary>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </summary>
    protected global::System.Web.UI.WebControls.CustomValidator CustomValidator;

    # endregion

    # region "Web form methods/event handlers"

    /// <summary>
    /// Page Load event handler. Populaated the State, Country, City dropdowns.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (this.IsPostBack == false)
        {
             // Outside "NUR" mode this stays the mobile length limit. In "NUR" mode the configured
             // length below overrides it.
             txtMobile.MaxLength = 10;

            // The country, state and city lists are filled only on the first load. On postbacks
            // they come back from view state, so the selections made by the user are kept.
            PopulateDropdownList(ddlCountry, CacheManager.GetCountryMasterForVTSFromCache(), "sCountryDesc", "sCountryCode", null);
            ListItem defaultitemCountryType = new ListItem();
            defaultitemCountryType.Value = "-1";
            defaultitemCountryType.Text = "-- Select Country --";
            // The placeholder uses value "-1". The country and state change handlers test for or
            // rely on this value.
            ddlCountry.Items.Insert(0, defaultitemCountryType);

            PopulateDropdownList(ddlState, CacheManager.GetStateMasterForVTSFromCache(), "sStateDesc", "sStateCode", null);
            ListItem defaultitemStateType = new ListItem();
            defaultitemStateType.Value = "-1";
            defaultitemStateType.Text = "-- Select State --";
            ddlState.Items.Insert(0, defaultitemStateType);

            PopulateDropdownList(ddlCity, CacheManager.GetCityMasterForVTSFromCache(), "sCityDesc", "sCityCode", null);
            ListItem defaultitemCityType = new ListItem();
            defaultitemCityType.Value = "-1";
            defaultitemCityType.Text = "-- Select City --";
            ddlCity.Items.Insert(0, defaultitemCityType);

            txtUserId.Focus();
        }

        // This block runs on every request, postbacks included, so the client-side handlers and
        // length limits are set again each time the page is built.
        if (Request.QueryString["mode"] == "NUR")
        {
            lnkCheckAvailability.Visible = false;
            lblUserID.Visible = true;
            // The user ID is checked on blur in this mode, which is why the availability link is
            // hidden above.
            txtUserId.Attributes.Add("onblur", "javascript:return CheckUserIdAvail();");

            txtUserId.Attributes.Add("onkeypress", "javascript:return ValidatKeyPress(event, C_V_ALPHANUM, false);");
            txtFirstName.MaxLength = 20;
            txtLastName.MaxLength = 19;
            txtEmail.MaxLength = 40;
            # region trAddress section and trDOB
            // making trAddress and trDOB sections hidden based on key VTS_DOB_ADDRESS
            if (FT.GenericBL.ConfigManager.VTS_DOB_ADDRESS == "ON")
            {
                trAddress.Visible = true; trDOB.Visible = true;
                txtAddress1.MaxLength = 80;
                txtAddress1.Attributes.Add("onkeypress", "javascript:return AlphaNumericForAddress(event);");
                txtAddress1.Attributes.Add("onkeyDown", "javascript:return checkTextAreaMaxLength(this, event, '80');");
            }
            else if (FT.GenericBL.ConfigManager.VTS_DOB_ADDRESS == "OFF" )
            { trAddress.Visible = false; trDOB.Visible = false; }
            # endregion
            // These settings replace the fixed mobile length of 10 set on first load, and the user
            // ID length comes from configuration.
            txtUserId.MaxLength = FT.GenericBL.ConfigManager.VTS_USERID_MAX_LENGTH;
            txtMobile.MaxLength = FT.GenericBL.ConfigManager.MOBILE_NO_LENGTH;
            txtMobile.Attributes.Add("onkeypress", "javascript:return NumericOnly(event);");
            txtMobile.Attributes.Add("onblur", "javascript:return CheckMobileNoAvail();");
            trCountry.Visible = true;
        }
    }

    /// <summary>
    /// If user click on Check User Id Availablity link, call Bl method to check avialiablity of user id
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lnkCheckAvailability_Click(object sender, EventArgs e)
    {
        try
        {
            GenericResponse objCheckAvailabilityResponse = new GenericResponse();
            // A new label is created on every click and added to the cell at run time. Because it
            // is not recreated on later postbacks, the message disappears on the next round trip.
            Label lblAvailability = new Label();

            if (string.IsNullOrEmpty(txtUserId.Text.Trim()))
            {
                lblAvailability.Text = MsgManager.GetMsgCodeValue("WAVTS3");
                lblAvailability.Style.Add("color", "#c60303");
            }
            else
            {
                // The ID is upper-cased before the check, so "abc" and "ABC" are treated as the
                // same ID.
                objCheckAvailabilityResponse = User.CheckNewUserRegsIdAvailability(txtUserId.Text.ToUpper().Trim());

                // The response is expected to carry at least one message. The text comes from the
                // business layer whether the ID is free or taken.
                lblAvailability.Text = objCheckAvailabilityResponse.Messages[0];

                // A false status is shown in red and a true status in blue. The else-if is only
                // reached when the status is true.
                if (objCheckAvailabilityResponse.ResponseStatus == false)
                {
                    lblAvailability.Style.Add("color", "#c60303");
                }
                else if (objCheckAvailabilityResponse.ResponseStatus == true)
                {
                    lblAvailability.Style.Add("color", "#064aae");
                }
            }

            tdCheckAvail.Controls.Add(lblAvailability);
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("UserControls_UserDetails.ascx", "lnkCheckAvailability_Click", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }

    }

    # region ValidateUserDetails

    /// <summary>
    /// Called from the custom validator.
    /// To stop execution of individual validators with descriptions, custom validator is used.
    /// Get the all the individual control validators and prepare a consolidated list of error messages 
    /// to display on the form.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    protected void ValidateUserDetails(object sender, System.Web.UI.WebControls.ServerValidateEventArgs args)
    {
        try
        {
            string message = "";

            // Only the pattern validators are collected here. Required-field failures are not
            // added to this message.
            if (!revFName.IsValid)
            {
                // Each error is prefixed with "<br/><li>". For example, a bad name and a bad email
                // give "<br/><li>name error<br/><li>email error".
                message += "<br/><li>" + revFName.ErrorMessage;
            }
            if (!revEmail.IsValid)
            {
                message += "<br/><li>" + revEmail.ErrorMessage;
            }
            if (!revMobileNo.IsValid)
            {
                message += "<br/><li>" + revMobileNo.ErrorMessage;
            }

            if (message.Length > 0)
            {
                // Setting IsValid to false marks the page invalid and shows the combined message
                // once, instead of each validator's own text.
                args.IsValid = false;
                BasePage.ShowCustomizedErrorMessage(message, this.Page, this.GetType());
            }
            else
            {
                args.IsValid = true;
            }
        }
        catch (Exception err)
        {
            ErrorLog.WriteLog("UserDetailsUC.ascx.cx", "ValidateUserDetails", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, err);
        }
    }

    # endregion

    /// <summary>
    /// LoadUser method loads the User selected in the control.
    /// </summary>
    /// <param name="objUser"></param>
    public void LoadUser(User objUser)
    {
        txtUserId.Visible = false;
        lnkCheckAvailability.Visible = false;
        tdCheckAvail.Visible = false;
        rfvUserId.Enabled = false;
        revUserId.Enabled = false;
        lblUserID.Visible = true;
        lblUserID.Text = objUser.UserId;

        txtFirstName.Text = objUser.FirstName;
        txtLastName.Text = objUser.LastName;

        txtDOB.Text = objUser.DateOfBirth;
        txtAddress1.Text = objUser.AddressLine1;

        // The stored city and state codes must already be items in these lists, otherwise setting
        // SelectedValue throws. The city is set before the state, and the country is not set here.
        ddlCity.SelectedValue = objUser.City;
        ddlState.SelectedValue = objUser.State;
        // Email and mobile are stored compressed and are expanded with UnCompress before display.
        txtEmail.Text = FT.GenericBL.GenericMethods.UnCompress(objUser.EMailId);
        txtMobile.Text = FT.GenericBL.GenericMethods.UnCompress(objUser.MobileNo);
    }

    /// <summary>
    /// Method to populate the dropdowns with data from the datatable
    /// </summary>
    /// <param name="dtSource"></param>
    /// <param name="strTextFieldName"></param>
    /// <param name="strValueFieldName"></param>
    /// <param name="ddlTarget"></param>
    /// <param name="liFirstItem"></param>

    # region Dropdown.

    private void PopulateDropdownList(DropDownList ddlTarget,
                                        System.Data.DataTable dtSource,
                                        String strTextFieldName,
                                        String strValueFieldName,
                                        ListItem liFirstItem)
    {
        try
        {
            // The target list is bound straight from the data table columns named by the caller.
            // If liFirstItem is null, no leading item is added, and every caller here inserts its
            // own placeholder afterwards.
            ddlTarget.DataSource = dtSource;
            ddlTarget.DataTextField = strTextFieldName;
            ddlTarget.DataValueField = strValueFieldName;
            ddlTarget.DataBind();

            if (liFirstItem != null)
            {
                ddlTarget.Items.Insert(0, liFirstItem);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("UserDetailsUC.aspx.cs", "PopulateDropdownList", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    # endregion

    #endregion
    /// <summary>
    /// Returns the raw picker text, so the caller has to parse and validate it.
    /// </summary>
    public string getDob()
    {
        return txtDOB.Text;
    }
    public void clearDob()
    {
        txtDOB.Text = string.Empty;
    }
    protected void ddlState_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // The selected state code filters the cities. The "-1" placeholder is passed on as-is.
            string str_State = ddlState.SelectedValue;
            // The city list is emptied before rebinding, so cities from the previous state do not
            // remain.
            ddlCity.Items.Clear();
            PopulateDropdownList(ddlCity, CacheManager.GetCityMasterForVTSFromCache(str_State), "sCityDesc", "sCityCode", null);
            ListItem defaultitemCityType = new ListItem();
            defaultitemCityType.Value = "-1";
            defaultitemCityType.Text = "-- Select City --";
            ddlCity.Items.Insert(0, defaultitemCityType);
        }
        catch (Exception err)
        {
            ErrorLog.WriteLog("UserDetailsUC.ascx.cx", "ddlState_SelectedIndexChanged", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, err);
        }
    }
    protected void ddlCountry_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // The selected country code filters the states. "-1" means no country has been chosen.
            string str_Country = ddlCountry.SelectedValue;

            //To clear the items stored in drop downs
            ddlState.Items.Clear();


            //To populate state dropdown according to the selected country code.
            PopulateDropdownList(ddlState, CacheManager.GetStateMasterForVTSFromCache(str_Country), "sStateDesc", "sStateCode", null);
            // The placeholder goes in before the count check, so it always sits at index 0
            // with value "-1".
            ListItem defaultitemStateType = new ListItem();
            defaultitemStateType.Value = "-1";
            defaultitemStateType.Text = "-- Select State --";
            ddlState.Items.Insert(0, defaultitemStateType);
            ListItem defaultitemCityType;

            // Only the "-1" placeholder reloads the city list from the cache with that key. Any
            // real country leaves the city list alone here unless the branch below clears it.
            if (str_Country == "-1")
            {
                PopulateDropdownList(ddlCity, CacheManager.GetCityMasterForVTSFromCache(str_Country), "sCityDesc", "sCityCode", null);
                defaultitemCityType = new ListItem();
                defaultitemCityType.Value = "-1";
                defaultitemCityType.Text = "-- Select City --";
                ddlCity.Items.Insert(0, defaultitemCityType);
            }
            //To check whether the dropdown has the values.
            //If the size of it is 1, then it should contain only "-- Select State --"
            //That means the State is not available for this country
            //In this scenario, text box for Other state should appear
            //Do the same for City also.
            if (ddlState.Items.Count <= 1)
            {
                // Clearing and re-adding only the placeholder keeps the disabled city list from
                // holding cities of the previously chosen country.
                ddlCity.Items.Clear();
                defaultitemCityType = new ListItem();
                defaultitemCityType.Value = "-1";
                defaultitemCityType.Text = "-- Select City --";
                ddlCity.Items.Insert(0, defaultitemCityType);

                ddlState.Enabled = false;
                ddlCity.Enabled = false;
                txtOtherState.Visible = true;
                txtOtherCity.Visible = true;
                txtOtherState.Focus();
            }
            else
            {
                // Lists are re-enabled and the free-text boxes hidden again, so changing back from
                // a country without states restores the dropdown entry.
                ddlState.Enabled = true;
                ddlCity.Enabled = true;
                txtOtherState.Visible = false;
                txtOtherCity.Visible = false;
            }
        }
        catch (Exception err)
        {
            ErrorLog.WriteLog("UserDetailsUC.ascx.cx", "ddlCountry_SelectedIndexChanged", FT.GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, err);
        }
    }
}
