using System;
using System.IO;
using System.Web;
using System.Web.UI;

/// <summary>
/// The site's page base class.
/// </summary>
public class BasePage : Page
{
    /// <summary>
    /// Renders without indenting tabs: under Mono they would go into a multi-line text box's text and grow on every postback.
    /// </summary>
    protected override HtmlTextWriter CreateHtmlTextWriter(TextWriter tw)
    {
        return new HtmlTextWriter(tw, string.Empty);
    }

    /// <summary>
    /// Shows an HTML message (its items are list items) at the top of the page, in full and partial postbacks alike.
    /// </summary>
    public static void ShowCustomizedErrorMessage(string message, Page page, Type type)
    {
        string script = "var divMessage = document.getElementById('divCustomizedErrorMessage') || document.body.insertBefore(document.createElement('div'), document.body.firstChild);"
            + "divMessage.id = 'divCustomizedErrorMessage'; divMessage.style.color = '#c60303';"
            + "divMessage.innerHTML = '<ul>" + HttpUtility.JavaScriptStringEncode(message) + "</ul>';";
        ScriptManager.RegisterStartupScript(page, type, "CustomizedErrorMessage", script, true);
    }
}
