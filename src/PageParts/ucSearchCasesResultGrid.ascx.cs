/*
 * Case search grid for signed-in users only. Load copies the login name into the UserName session
 * key, or hides the grid and shows a notice. For anonymous visitors the Selecting handler's
 * always-false filter "1=2" leaves no rows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ucSearchCasesResultGrid : PagePartBase
{
    dsUser userInfo;

    protected void Page_Load(object sender, EventArgs e)
    {
        userInfo = Session["UserInfo"] as dsUser;
        if (userInfo != null)
        {
            Session["UserName"] = userInfo.UserLoginName;
        }
        else
        {
            GridView1.Visible = false;
            divNotLoggedInMessage.Visible = true;
        }

    }
    protected void sqlSearchCases_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {
        if (userInfo == null)
        {
            sqlSearchCases.FilterExpression = "1=2";
        }
    }
}
