/*
 * Shows search results of several types in one data list. Load caches the session user, and the
 * Selecting handler sets @userid and a role-based visibility filter. Each bound row gets a click
 * script to the page for its type plus an icon. Case rows also get a formatted number and a status
 * icon.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class ucSearchResultGrid : PagePartBase
{
    dsUser userInfo;

    protected void Page_Load(object sender, EventArgs e)
    {
        userInfo = Session["UserInfo"] as dsUser;
    }
    protected void sqlSearch_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {
        if (Session["UserLoginName"] == null)
        {
            e.Command.Parameters["@userid"].Value = "";
        }
        else
        {
            e.Command.Parameters["@userid"].Value = Session["UserLoginName"];
        }

        if (userInfo != null)
        {
            if (userInfo.UserHandler || userInfo.UserAdministrator)
            {
                sqlSearch.FilterExpression = "visibility in (1,2)";
            }
            else
            {
                sqlSearch.FilterExpression = "visibility=2";
            }
        }
        else
        {
            sqlSearch.FilterExpression = "visibility=2";
        }
    }
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        // Types compare case-insensitively, and a type matching none of the four gets no link or
        // icon.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            if (((System.Data.DataRowView)(e.Item.DataItem))["type"].ToString().ToUpper() == "INFO")
            {

                HtmlGenericControl divItem = (HtmlGenericControl)e.Item.FindControl("divItem");
                // Keys carry a type letter that is stripped for the link: "I" for info, FAQ and KB
                // rows and "C" for cases, so key "I42" opens Info.aspx?infoId=42. Replace removes
                // every such letter, not only the prefix.
                divItem.Attributes.Add("onClick", "window.location.href='Info.aspx?infoId=" + DataList1.DataKeys[e.Item.ItemIndex].ToString().Replace("I","") + "&ref=" + AsRefferer + "'");
                ((Image)e.Item.FindControl("imgCaseStatus")).ImageUrl = Util.GetImageUrl("ImgInfo", Page);

            }
            if (((System.Data.DataRowView)(e.Item.DataItem))["type"].ToString().ToUpper() == "FAQ")
            {
                HtmlGenericControl divItem = (HtmlGenericControl)e.Item.FindControl("divItem");
                divItem.Attributes.Add("onClick", "window.location.href='FAQ.aspx?InfoId=" + DataList1.DataKeys[e.Item.ItemIndex].ToString().Replace("I", "") + "&ref=" + AsRefferer + "'");
                ((Image)e.Item.FindControl("imgCaseStatus")).ImageUrl = Util.GetImageUrl("ImgFAQ", Page);
            }

            if (((System.Data.DataRowView)(e.Item.DataItem))["type"].ToString().ToUpper() == "KB")
            {
                HtmlGenericControl divItem = (HtmlGenericControl)e.Item.FindControl("divItem");
                divItem.Attributes.Add("onClick", "window.location.href='KB.aspx?InfoId=" + DataList1.DataKeys[e.Item.ItemIndex].ToString().Replace("I", "") + "&ref=" + AsRefferer + "'");
                ((Image)e.Item.FindControl("imgCaseStatus")).ImageUrl = Util.GetImageUrl("ImgKB", Page);
            }

            if (((System.Data.DataRowView)(e.Item.DataItem))["type"].ToString().ToUpper() == "CASE")
            {
                HtmlGenericControl divItem = (HtmlGenericControl)e.Item.FindControl("divItem");
                divItem.Attributes.Add("onClick", "window.location.href='Case.aspx?Id=" + DataList1.DataKeys[e.Item.ItemIndex].ToString().Replace("C", "") + "&ref=" + AsRefferer + "'");
                ((Label)e.Item.FindControl("titleLabel")).Text = "#" + string.Format("{0:000000}", Convert.ToInt32(((Label)e.Item.FindControl("titleLabel")).Text));
                ((Image)e.Item.FindControl("imgCaseStatus")).ImageUrl
                    = Util.GetImageUrl("Img" + (CaseStatus)Convert.ToInt32(((System.Data.DataRowView)(e.Item.DataItem))["CaseStatus"]), Page);
            }
        }
    }
    protected void sqlSearch_Selected(object sender, SqlDataSourceStatusEventArgs e)
    {
    }
}
