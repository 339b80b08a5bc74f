/*
 * Saves an uploaded file for a case and records it. The file is stored under the upload path with
 * a new GUID in its name. A document row, a "CSE" link row to the case's unique id and a case
 * event are then inserted, each after its values are put in session keys. Finally the parent
 * control rebinds.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class ucUploadFile : PagePartBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        dsLanguage.Translate(this, Session["DuoSTATIONLangID"].ToString());
    }
    protected void btnUpload_Click(object sender, EventArgs e)
    {  
       string id = Guid.NewGuid().ToString();

       System.Data.DataView caseData;

       // An empty file name means nothing was chosen, so nothing is saved or recorded.
       if (FileUpload1.FileName == "")
           return;

       // The id follows every dot, so "a.b.pdf" with id g is saved as "a.g.b.g.pdf", and a name
       // without a dot gets no id.
       String FullFileName = Util.GetFileUploadPath() + FileUpload1.FileName.Replace(".", "." + id + ".");
       FileUpload1.SaveAs(FullFileName);

       Session["NewDocumentId"] = id;
       Session["NewDocumentName"] = FileUpload1.FileName;
       Session["NewDocumentPath"] = FileUpload1.FileName;
       sqlDocuments.Insert();

       Session["DocLinkDocumentId"] = id;
       Session["DocLinkLinkType"] = "CSE";
       caseData = (System.Data.DataView)sqlGetCase.Select(DataSourceSelectArguments.Empty);
       // Only the first case row is used; with no row this throws.
       Session["DocLinkLinkId"] = caseData[0]["CaseUniqueId"].ToString() ;
       sqlDocLinks.Insert();

       Session["UniversalTime"] = DateTime.Now.ToUniversalTime();
       Session["NewCaseEventText"] = "Fil: " + FileUpload1.FileName + " lades till ärendet";

       sqlGetCaseEvents.Insert();
       this.Parent.DataBind();
    }
}
