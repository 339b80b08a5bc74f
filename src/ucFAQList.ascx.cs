/*
 * Shows FAQ entries from the Info table (InfoType 1), newest first, and makes each row open
 * FAQ.aspx when clicked. Page_Load reads the session user before the data source selects. The
 * Selecting handler then picks the query from RowCount and sets a visibility filter: handlers and
 * administrators see values 1 and 2, and everyone else, including visitors with no session user,
 * sees only 2.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class ucFAQList : PagePartBase
{
    dsUser userInfo;
    private int rowCount;
    protected void Page_Load(object sender, EventArgs e)
    {
        userInfo = Session["UserInfo"] as dsUser;
    }
    protected void sqlFAQ_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {
        // Zero means no limit; for example, a RowCount of 5 gives SELECT TOP 5.
        if (rowCount == 0)
        {
            sqlFAQ.SelectCommand = "SELECT * FROM Info WHERE (InfoType=1) AND (InfoVisibility IN (1,2)) ORDER BY InfoTime DESC";
        }
        else
        {
            sqlFAQ.SelectCommand = "SELECT TOP " + rowCount.ToString() + " * FROM Info WHERE (InfoType=1) AND (InfoVisibility IN (1,2)) ORDER BY InfoTime DESC";
        }
        // The command for this select already exists when Selecting fires, so its text is replaced
        // too.
        e.Command.CommandText = sqlFAQ.SelectCommand;
        if (userInfo != null 
            && (userInfo.UserHandler || userInfo.UserAdministrator))
        {
            sqlFAQ.FilterExpression = "Infovisibility in (1,2)";
        }
        else
        {
            sqlFAQ.FilterExpression = "Infovisibility=2";
        }
    }
    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {
    }

    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        // Only data rows get the click handler, because header, footer and separator items carry
        // no spanItem; the link takes that row's key from DataKeys by item index.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            (e.Item.FindControl("spanItem") as HtmlGenericControl).Attributes.Add("onClick",
            "window.location.href='FAQ.aspx?infoId=" + DataList1.DataKeys[e.Item.ItemIndex] + "&ref=" + this.AsRefferer + "'");
        }
    }
    protected void DataList1_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    public int RowCount
    {
        get { return rowCount; }
        set { rowCount = value; }
    }
}
