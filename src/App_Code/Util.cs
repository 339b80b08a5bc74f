using System;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.UI;

/// <summary>
/// Settings and paths that the parts share.
/// </summary>
public class Util
{
    /// <summary>
    /// The folder that uploaded files are saved in, ending with a separator.
    /// </summary>
    public static string GetFileUploadPath()
    {
        // The separator on the end lets callers append a file name directly.
        return HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["FileUploadPath"]) + Path.DirectorySeparatorChar;
    }

    public static bool UseLoginCookies()
    {
        // A missing setting gives false; any text other than true or false, in any case, throws.
        return Convert.ToBoolean(ConfigurationManager.AppSettings["UseLoginCookies"]);
    }

    /// <summary>
    /// The URL of the image of that name, resolved for the page.
    /// </summary>
    public static string GetImageUrl(string name, Page page)
    {
        return page.ResolveUrl("~/Images/" + name + ".gif");
    }
}
