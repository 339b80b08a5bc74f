/*
 * Reads an HTML file named by the CustomHeaderHtmlFile app setting, relative to the application's
 * physical folder, and writes its text unchanged into the custominfo element. Any exception puts a
 * message naming the configured file there instead, for example a missing setting, a missing file
 * or a missing session language id.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Text;

public partial class ucCustomInfoPart : PagePartBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {

            dsLanguage.Translate(this, Session["DuoSTATIONLangID"].ToString());

            string fileName = Path.Combine(this.Request.PhysicalApplicationPath,
                ConfigurationManager.AppSettings["CustomHeaderHtmlFile"]);

            // StreamReader still honours a byte-order mark; Encoding.Default, the system ANSI code
            // page, applies only when the file has none.
            StreamReader r = new StreamReader(fileName, Encoding.Default);
            string s = r.ReadToEnd();
            r.Close();
            HtmlGenericControl custominfo = (HtmlGenericControl)this.FindControl("custominfo");
            custominfo.InnerHtml = s;
        }
        catch (Exception)
        {
            HtmlGenericControl custominfo = (HtmlGenericControl)this.FindControl("custominfo");
            custominfo.InnerHtml = ConfigurationManager.AppSettings["CustomHeaderHtmlFile"] + " could not be read";
        }

    }
}
