/*
 * Code-behind for a user control whose load handler does no work.
 */
using System;

public partial class ucCaseDocuments : System.Web.UI.UserControl
{

    protected void Page_Load(object sender, EventArgs e)
    {
    }

}
