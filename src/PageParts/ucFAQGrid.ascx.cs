/*
 * Lists FAQ entries filtered by the viewer's role, and each row opens FAQ.aspx with its key and
 * the referrer value. Load caches the session user so that the Selecting handler can choose the
 * filter when the list binds later. Handlers see visibility 1 and 2, and everyone else, including
 * anonymous visitors, sees only 2.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ucFAQGrid : PagePartBase
{
    private dsUser userInfo;


    private int test;

    protected void Page_Load(object sender, EventArgs e)
    {

        dsLanguage.Translate(this, Session["DuoSTATIONLangID"].ToString());
        userInfo = Session["UserInfo"] as dsUser;
    }
    protected void sqlFAQ_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {
        if (userInfo != null && userInfo.UserHandler)
        {
            // A filter expression narrows the rows already fetched, so the query itself stays
            // unchanged.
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
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            HtmlGenericControl divItem = (HtmlGenericControl)e.Item.FindControl("spanItem");
            divItem.Attributes.Add("onClick", "window.location.href='FAQ.aspx?infoId=" + DataList1.DataKeys[e.Item.ItemIndex] + "&ref=" + AsRefferer + "'");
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
}
