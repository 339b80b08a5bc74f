/*
 * Shows knowledge-base entries and makes each row open KB.aspx when clicked. Each load translates
 * the control into the session language and reads the session user. The Selecting handler uses
 * that user to set which visibility values pass the filter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class ucKBList : PagePartBase
{
    dsUser userInfo;
    private int test;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The session must already hold a language id, since ToString on a missing entry throws.
        dsLanguage.Translate(this, Session["DuoSTATIONLangID"].ToString());
        userInfo = Session["UserInfo"] as dsUser;
    }
    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {
    }

    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        // Only data rows hold a spanItem; the row's key comes from DataKeys at the item's index.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            (e.Item.FindControl("spanItem") as HtmlGenericControl).Attributes.Add("onClick",
            "window.location.href='KB.aspx?infoId=" + DataList1.DataKeys[e.Item.ItemIndex] + "&ref=" + this.AsRefferer + "'");
        }
    }
    protected void DataList1_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    public int Test
    {
        get { return test; }
        set { test = value; }
    }
    protected void sqlKB_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {
        // Handlers and administrators see visibility 1 and 2; anyone else, including a visitor
        // with no session user, sees only 2.
        if (userInfo != null 
            && (userInfo.UserHandler || userInfo.UserAdministrator))
        {
            sqlKB.FilterExpression = "Infovisibility in (1,2)";
        }
        else
        {
            sqlKB.FilterExpression = "Infovisibility=2";
        }
    }
}
