/*
 * Filters info search results by visibility, using the session user read in Page_Load. Unlike the
 * FAQ and KB lists, only the handler flag widens the filter to values 1 and 2, so an administrator
 * without it sees only 2.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class ucSearchInfoResultGrid : PagePartBase
{
    dsUser userInfo;
    protected void Page_Load(object sender, EventArgs e)
    {
        userInfo = Session["UserInfo"] as dsUser;
    }
    protected void sqlSearchInfo_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {
        if (userInfo != null && userInfo.UserHandler)
        {
            sqlSearchInfo.FilterExpression = "Infovisibility in (1,2)";
        }
        else
        {
            sqlSearchInfo.FilterExpression = "Infovisibility=2";
        }
    }
}
