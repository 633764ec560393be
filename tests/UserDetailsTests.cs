/*
 * Drives the running site over HTTP and checks the user details control: the master lists and how
 * they filter each other, the availability link and handler, the gathering of pattern errors on
 * submit, the settings of mode NUR, and a user loaded on the test host page. Each test reads a
 * page, posts its hidden fields back with changed inputs through the shared Site fixture, and
 * matches the returned HTML. The expected lists and messages depend on the site's data files.
 */
using System.Linq;
using Xunit;

/// <summary>
/// Shares one Site, and so one running server, with the rest of the "site" collection, whose tests
/// xUnit runs one after another.
/// </summary>
[Collection("site")]
public class UserDetailsTests
{
    /// <summary>
    /// Posted field names are the controls' unique IDs, so ucUserDetails$txtUserId reaches
    /// txtUserId inside the control.
    /// </summary>
    const string UC = "ucUserDetails$";
    const string NUR = "Default.aspx?mode=NUR";
    readonly Site site;

    public UserDetailsTests(Site site)
    {
        this.site = site;
    }

    /// <summary>
    /// __EVENTTARGET names the list as the source of the postback, and the list's own field carries
    /// the new value, so the page handles it as that list's change.
    /// </summary>
    string ChangeList(string html, string list, string value)
    {
        return site.PostBack(NUR, html, "__EVENTTARGET", UC + list, UC + list, value);
    }

    [Fact]
    public void FirstLoadListsTheMasterDataUnderThePlaceholders()
    {
        string html = site.Get(NUR);
        // The -1 placeholder comes first, then every unfiltered row; the cities are grouped by
        // state, not sorted.
        Assert.Equal(new[] { "-1", "IN", "LK", "SG" }, Site.Options(html, "ddlCountry"));
        Assert.Equal(new[] { "-1", "KA", "MH", "TN", "WP" }, Site.Options(html, "ddlState"));
        Assert.Equal(new[] { "-1", "BLR", "MYS", "BOM", "PNQ", "MAA", "CMB" }, Site.Options(html, "ddlCity"));
        Assert.Contains("<option value=\"-1\">-- Select Country --</option>", html);
        Assert.Contains("<option value=\"-1\">-- Select State --</option>", html);
        Assert.Contains("<option value=\"-1\">-- Select City --</option>", html);
    }

    [Fact]
    public void CountryAndStateChangesFilterTheLists()
    {
        string page = site.Get(NUR);
        Assert.Equal(new[] { "-1", "KA", "MH", "TN" }, Site.Options(ChangeList(page, "ddlCountry", "IN"), "ddlState"));

        string html = ChangeList(page, "ddlCountry", "LK");
        Assert.Equal(new[] { "-1", "WP" }, Site.Options(html, "ddlState"));
        // A country that has states leaves the state list enabled and renders no box for typing
        // another state.
        Assert.DoesNotContain("disabled", Site.Tag(html, "ddlState"));
        Assert.DoesNotContain("txtOtherState", html);

        html = ChangeList(page, "ddlCountry", "SG");
        // SG has no states, so both lists hold only the placeholder and are disabled, and
        // free-text boxes for state and city appear.
        Assert.Equal(new[] { "-1" }, Site.Options(html, "ddlState"));
        Assert.Equal(new[] { "-1" }, Site.Options(html, "ddlCity"));
        Assert.Contains("disabled=\"disabled\"", Site.Tag(html, "ddlState"));
        Assert.Contains("disabled=\"disabled\"", Site.Tag(html, "ddlCity"));
        Assert.NotEmpty(Site.Tag(html, "txtOtherState"));
        Assert.NotEmpty(Site.Tag(html, "txtOtherCity"));

        // This posts from the SG answer, not the first page, to check that going back to the
        // placeholder restores the full lists and removes the text boxes.
        html = ChangeList(html, "ddlCountry", "-1");
        Assert.Equal(Site.Options(page, "ddlState"), Site.Options(html, "ddlState"));
        Assert.Equal(Site.Options(page, "ddlCity"), Site.Options(html, "ddlCity"));
        Assert.DoesNotContain("disabled", Site.Tag(html, "ddlCity"));
        Assert.DoesNotContain("txtOtherCity", html);

        // A state change filters the cities: MH gives BOM and PNQ.
        Assert.Equal(new[] { "-1", "BOM", "PNQ" }, Site.Options(ChangeList(page, "ddlState", "MH"), "ddlCity"));
    }

    [Fact]
    public void CheckAvailabilityLinkAnswersInRedOrBlue()
    {
        // Without a mode the page shows the check availability link, which NUR hides.
        string page = site.Get("Default.aspx");
        // Each ID is posted from the same first page, so the answers do not affect each other; a
        // single space stands for a blank entry.
        string[] answers = new[] { " ", "admin", "newbie" }
            .Select(userId => site.PostBack("Default.aspx", page, "__EVENTTARGET", UC + "lnkCheckAvailability", UC + "txtUserId", userId)).ToArray();
        Assert.Contains("<span style=\"color:#c60303;\">Please enter a User ID.</span>", answers[0]);
        Assert.Contains("<span style=\"color:#c60303;\">This User ID is not available.</span>", answers[1]);
        Assert.Contains("<span style=\"color:#064aae;\">This User ID is available.</span>", answers[2]);
    }

    [Fact]
    public void SubmitGathersThePatternErrorsIntoOneMessage()
    {
        string page = site.Get("Default.aspx");
        // PostBack assigns fields by name, so a pair appended with Concat replaces the valid value
        // of the same field.
        string[] valid = { UC + "txtUserId", "newbie", UC + "txtFirstName", "Asha Rao", UC + "txtEmail", "asha@example.com", UC + "txtMobile", "9000000000", "btnSubmit", "Submit" };

        string html = site.PostBack("Default.aspx", page, valid.Concat(new[] { UC + "txtFirstName", "Asha1", UC + "txtEmail", "asha@", UC + "txtMobile", "90x" }).ToArray());
        Assert.Matches("'<ul>\\\\u003cbr/\\\\u003e\\\\u003cli\\\\u003eFirst name takes letters and spaces only.\\\\u003cbr/\\\\u003e\\\\u003cli\\\\u003eE-mail is not a valid address."
            + "\\\\u003cbr/\\\\u003e\\\\u003cli\\\\u003eMobile number takes digits only.</ul>'", html);

        Assert.DoesNotContain("divCustomizedErrorMessage", site.PostBack("Default.aspx", page, valid));

        // An empty e-mail gives only the required message beside the field, and no error box is
        // written.
        html = site.PostBack("Default.aspx", page, valid.Concat(new[] { UC + "txtEmail", "" }).ToArray());
        Assert.Contains(">E-mail is required.</span>", html);
        Assert.DoesNotContain("divCustomizedErrorMessage", html);
    }

    [Fact]
    public void NewUserRegistrationAppliesItsSettingsAndHandlers()
    {
        string html = site.Get(NUR);
        // In NUR the user ID is checked on blur instead of through the link.
        Assert.DoesNotContain("lnkCheckAvailability", html);
        Assert.NotEmpty(Site.Tag(html, "trCountry"));
        Assert.NotEmpty(Site.Tag(html, "trAddress"));
        Assert.NotEmpty(Site.Tag(html, "trDOB"));
        Assert.Contains("<script type=\"text/javascript\" src=\"/UserDetailsS.js\">", html);
        Assert.Contains("maxlength=\"12\"", Site.Tag(html, "txtUserId"));
        // The on-blur handlers name functions that UserDetailsS.js must define, as the last
        // assertion checks for CheckMobileNoAvail.
        Assert.Contains("onblur=\"javascript:return CheckUserIdAvail();\" onkeypress=\"javascript:return ValidatKeyPress(event, C_V_ALPHANUM, false);\"", Site.Tag(html, "txtUserId"));
        Assert.Contains("maxlength=\"20\"", Site.Tag(html, "txtFirstName"));
        Assert.Contains("maxlength=\"19\"", Site.Tag(html, "txtLastName"));
        Assert.Contains("maxlength=\"40\"", Site.Tag(html, "txtEmail"));
        Assert.Contains("maxlength=\"10\"", Site.Tag(html, "txtMobile"));
        Assert.Contains("onkeypress=\"javascript:return NumericOnly(event);\" onblur=\"javascript:return CheckMobileNoAvail();\"", Site.Tag(html, "txtMobile"));
        // The text area's limit is passed as a quoted string, rendered HTML-encoded as &#39;.
        Assert.Contains("checkTextAreaMaxLength(this, event, &#39;80&#39;)", Site.Tag(html, "txtAddress1"));
        Assert.Contains("function CheckMobileNoAvail()", site.Get("UserDetailsS.js"));
    }

    [Fact]
    public void AvailabilityHandlerAnswersForUserIdsAndMobileNumbers()
    {
        // %20admin decodes to " admin", which the handler trims and upper-cases, so it still
        // matches a registered ID.
        Assert.Equal("{\"ResponseStatus\":false,\"Messages\":[\"This User ID is not available.\"]}", site.Get("Availability.ashx?userId=%20admin"));
        Assert.Equal("{\"ResponseStatus\":true,\"Messages\":[\"This User ID is available.\"]}", site.Get("Availability.ashx?userId=newbie"));
        // An empty ID gives false and the prompt message without any lookup.
        Assert.Equal("{\"ResponseStatus\":false,\"Messages\":[\"Please enter a User ID.\"]}", site.Get("Availability.ashx?userId="));
        Assert.Equal("{\"ResponseStatus\":false,\"Messages\":[\"This mobile number is already registered.\"]}", site.Get("Availability.ashx?mobileNo=9876543210"));
        Assert.Equal("{\"ResponseStatus\":true,\"Messages\":[\"This mobile number is available.\"]}", site.Get("Availability.ashx?mobileNo=9000000000"));
    }

    [Fact]
    public void LoadUserShowsTheUserAndTheDateOfBirthIsReadAndCleared()
    {
        // Site copies this host page in; a loaded user shows the ID as a label, with neither an ID
        // box nor the availability link.
        string page = site.Get("LoadUserHost.aspx");
        Assert.Contains("<span id=\"lblUserID\">ASHA01</span>", page);
        Assert.Empty(Site.Tag(page, "txtUserId"));
        Assert.DoesNotContain("lnkCheckAvailability", page);
        Assert.Contains("value=\"Asha\"", Site.Tag(page, "txtFirstName"));
        Assert.Contains("value=\"Rao\"", Site.Tag(page, "txtLastName"));
        Assert.Contains("value=\"21/04/1990\"", Site.Tag(page, "txtDate"));
        // ASP.NET writes a newline after the textarea's opening tag, before its text.
        Assert.Contains(">\r\n12 MG Road</textarea>", page);
        Assert.Contains("<option selected=\"selected\" value=\"MH\">", page);
        Assert.Contains("<option selected=\"selected\" value=\"PNQ\">", page);
        // E-mail and mobile number are shown expanded, not in their stored compressed form.
        Assert.Contains("value=\"asha@example.com\"", Site.Tag(page, "txtEmail"));
        Assert.Contains("value=\"9988776655\"", Site.Tag(page, "txtMobile"));

        // The date box is the txtDate inside txtDOB, so its posted name nests both IDs.
        string html = site.PostBack("LoadUserHost.aspx", page, UC + "txtDOB$txtDate", "01/01/2000", "btnGetDob", "Get DOB");
        Assert.Contains("<span id=\"lblDob\">01/01/2000</span>", html);
        // Posting from the previous answer keeps its view state, and after Clear DOB the date box
        // renders with no value.
        html = site.PostBack("LoadUserHost.aspx", html, UC + "txtDOB$txtDate", "01/01/2000", "btnClearDob", "Clear DOB");
        Assert.DoesNotContain("value=", Site.Tag(html, "txtDate"));
    }
}
