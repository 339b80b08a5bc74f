/*
 * Search box that sends the typed text, URL-encoded, plus the referrer value to Search.aspx. Load
 * translates the control and focuses the box only for a signed-in user.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class ucSearchPart : PagePartBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        dsLanguage.Translate(this, Session["DuoSTATIONLangID"].ToString());

        if(Session["UserInfo"] != null)
        {
            txtSearch.Focus();
        }
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        Response.Redirect("Search.aspx?SearchStr=" + HttpUtility.UrlEncode(txtSearch.Text) + "&ref=" + AsRefferer);
    }
}
