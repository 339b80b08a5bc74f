/*
 * Shows the signed-in user's cases in a data list, optionally capped at a number of rows, and each
 * row opens its case when clicked. Load translates the control and rewrites the query when a cap
 * is set. It stops with a message when no user is in session. Otherwise it binds the list, which
 * triggers the Selecting handler that fills @userid from the cached user. The case-list link shows
 * only when rows came back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ucCasesList : PagePartBase
{
    private dsUser userInfo;
    private int numberOfCasesToShow;


    protected void Page_Load(object sender, EventArgs e)
    {
        dsLanguage.Translate(this, Session["DuoSTATIONLangID"].ToString());

        if (NumberOfCasesToShow > 0)
            sqlCases.SelectCommand = sqlCases.SelectCommand.ToLower().Replace("select", "select top " + NumberOfCasesToShow);

        userInfo = Session["UserInfo"] as dsUser;
        if (userInfo == null)
        {
            lblInfo.Text = "Du måste logga in för att se ärenden";
            lblInfo.Visible = true;
            linkNewCase.Visible = false;
            linkCases.Visible = false;
            return;
        }

        DataList1.DataBind();
        if (DataList1.Items.Count == 0)
        {
            lblInfo.Text = "Det finns inga ärenden att visa";
            lblInfo.Visible = true;
            linkCases.Visible = false;
        }
        else
        {
            linkCases.Visible = true;
        }

        linkNewCase.Visible = true;
    }

    public int NumberOfCasesToShow
    {
        get { return numberOfCasesToShow; }
        set { numberOfCasesToShow = value; }
    }

    protected void sqlCases_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {
        if (userInfo != null)
        {
            e.Command.Parameters["@userid"].Value = userInfo.UserLoginName;
        }
    }

    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            HtmlGenericControl divItem = (HtmlGenericControl)e.Item.FindControl("spanItem");
            divItem.Attributes.Add("onClick", "window.location.href='Case.aspx?Id=" + DataList1.DataKeys[e.Item.ItemIndex] + "&ref=" + AsRefferer + "'");
        }
    }
}
