/*
 * Lists info items, and each row opens Info.aspx with its key and the referrer value. Load may
 * swap the query for a newest-first top-N version and caches the session user. The Selecting
 * handler then filters the fetched rows: handlers and administrators see visibility 1 and 2, and
 * everyone else sees only 2.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ucInfoList : PagePartBase
{
    private dsUser userInfo;
    private int rowCount;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (rowCount != 0)
        {
            // A nonzero RowCount replaces the whole command with the newest dated type-0 items of
            // visibility 1 or 2. TOP runs before the role filter, so with RowCount 5 and three of
            // those rows at visibility 1, a plain user sees two.
            sqlInfo.SelectCommand = "SELECT TOP " + rowCount + " InfoID, InfoType, InfoTitle, InfoText, InfoTime, InfoVisibility, InfoUniqueID FROM Info WHERE (NOT InfoTime IS NULL)  AND  (InfoType = 0) AND (InfoVisibility IN (1, 2)) ORDER BY InfoTime DESC";
        }

        dsLanguage.Translate(this, Session["DuoSTATIONLangID"].ToString());

        userInfo = Session["UserInfo"] as dsUser;
    }
    protected void sqlInfo_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {
        if (userInfo != null)
        {
            if (userInfo.UserHandler || userInfo.UserAdministrator)
            {
                sqlInfo.FilterExpression = "Infovisibility in (1,2)";
            }
            else
            {
                sqlInfo.FilterExpression = "Infovisibility=2";
            }
        }
        else
        {
            sqlInfo.FilterExpression = "Infovisibility=2";
        }
    }
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            HtmlGenericControl divItem = (HtmlGenericControl)e.Item.FindControl("spanItem");
            divItem.Attributes.Add("onClick", "window.location.href='Info.aspx?infoId=" + DataList1.DataKeys[e.Item.ItemIndex] + "&ref=" + AsRefferer + "'");
        }
    }

    public int RowCount
    {
        get { return rowCount; }
        set { rowCount = value; }
    }
}
