/*
 * Filters an info data source by the viewer's role and by an item type picked through the Mode
 * property. When the data source selects, handlers and administrators get visibility 1 and 2, and
 * other users and anonymous visitors get only 2. Mode "info", "faq" or "kb", in any case, adds
 * InfoType 0, 1 or 2.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class ucInfoItem : PagePartBase
{
    private string mode;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void sqlInfoItem_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {
        dsUser userInfo = Session["UserInfo"] as dsUser;

        if (userInfo != null)
        {
            if (userInfo.UserHandler || userInfo.UserAdministrator)
            { 
                sqlInfoItem.FilterExpression = "Infovisibility in (1,2)";
            }
            else
            {
                sqlInfoItem.FilterExpression = "Infovisibility=2";
            }
        }
        else
        {
            sqlInfoItem.FilterExpression = "Infovisibility=2";
        }

        // Mode must be set before binding, because a null mode throws here; an unknown mode adds
        // no type condition. A handler with mode "FAQ" gets "Infovisibility in (1,2) and
        // InfoType=1".
        if (mode.ToLower() == "info")
        {
            sqlInfoItem.FilterExpression += " and InfoType=0";
        }
        else if (mode.ToLower() == "faq")
        {
            sqlInfoItem.FilterExpression += " and InfoType=1";
        }
        else if (mode.ToLower() == "kb")
        {
            sqlInfoItem.FilterExpression += " and InfoType=2";
        }
    }


    public string Mode
    {
        get { return mode; }
        set { mode = value; }
    }

}
