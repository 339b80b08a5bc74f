using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// Translates the texts of a part from the Translation table.
/// </summary>
public class dsLanguage
{
    /// <summary>
    /// Replaces the text of the part's labels, buttons and links with the text that the
    /// Translation table holds for that language and that text.
    /// </summary>
    public static void Translate(Control control, string langID)
    {
        ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["DuoSTATION"];
        SqlDataSource sqlTranslation = new SqlDataSource(settings.ProviderName, settings.ConnectionString,
            "SELECT TextOriginal, TextTranslated FROM Translation WHERE LangID=@LangID");
        sqlTranslation.SelectParameters.Add("LangID", langID);

        Dictionary<string, string> texts = new Dictionary<string, string>();
        foreach (DataRowView row in (DataView)sqlTranslation.Select(DataSourceSelectArguments.Empty))
        {
            // A later row with the same TextOriginal replaces the earlier one.
            texts[row["TextOriginal"].ToString()] = row["TextTranslated"].ToString();
        }
        // With no rows for the language, the part keeps its own texts.
        if (texts.Count > 0)
        {
            Translate(control, texts);
        }
    }

    /// <summary>
    /// Walks the control tree depth-first, so children of a translated control are visited too.
    /// </summary>
    private static void Translate(Control control, Dictionary<string, string> texts)
    {
        string text;
        foreach (Control child in control.Controls)
        {
            // Only a text that is exactly a key is replaced; textboxes and other control types are
            // never touched.
            if (child is Label && texts.TryGetValue(((Label)child).Text, out text))
                ((Label)child).Text = text;
            else if (child is Button && texts.TryGetValue(((Button)child).Text, out text))
                ((Button)child).Text = text;
            else if (child is LinkButton && texts.TryGetValue(((LinkButton)child).Text, out text))
                ((LinkButton)child).Text = text;
            else if (child is HyperLink && texts.TryGetValue(((HyperLink)child).Text, out text))
                ((HyperLink)child).Text = text;

            // Lists and their items are naming containers: going into them would bind a list
            // before its part has read the user that the list's Selecting handler needs.
            if (!(child is INamingContainer))
                Translate(child, texts);
        }
    }
}
