using System;
using System.Web;
using System.Web.UI;

/// <summary>
/// Base of the page parts.
/// </summary>
public class PagePartBase : UserControl
{
    /// <summary>
    /// The current page, URL-encoded, as the parts put it after "&amp;ref=" in their links.
    /// </summary>
    public string AsRefferer
    {
        // RawUrl keeps its query, so encoding it keeps its & and = from ending the ref value.
        get { return HttpUtility.UrlEncode(Request.RawUrl); }
    }
}
