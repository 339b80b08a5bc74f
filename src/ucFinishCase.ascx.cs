/*
 * Resolves a case: the solution text and the Resolve status go into session, the sqlCase update
 * runs, and then the browser goes back to the case page named by the caseid query value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class ucFinishCase : PagePartBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        dsLanguage.Translate(this, Session["DuoSTATIONLangID"].ToString());
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        Session["CaseSolution"] = (FormView1.FindControl("txtCaseSolution") as TextBox).Text;
        Session["NewCaseStatus"] = CaseStatus.Resolve;
        sqlCase.Update();
        Response.Redirect("Case.aspx?Id=" + Request.QueryString["caseid"]);
    }
}
