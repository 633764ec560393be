/// <summary>
/// The date picker: a text box for the date.
/// </summary>
public partial class DateTimePickerUC : System.Web.UI.UserControl
{
    protected global::System.Web.UI.WebControls.TextBox txtDate;

    public string Text
    {
        get { return txtDate.Text; }
        set { txtDate.Text = value; }
    }
}
