using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Novell.Directory.Ldap;
using System.Collections.Specialized;
using System.DirectoryServices;

public partial class ucLoginPart : PagePartBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        dsLanguage.Translate(this, Session["DuoSTATIONLangID"].ToString());

        // The login panel shows only to visitors who are not authenticated.
        panLogin.Visible = !(this.Page.User.Identity.IsAuthenticated);
        txtUserName.Focus();

        if (this.Page.User.Identity.IsAuthenticated)
        {
            divLoggedInInfo.Style["display"] = "";
            try
            {
                    // Shows "Full Name (login)" only when the two differ. Any exception signs the
                    // user out, for example when UserInfo is missing from session while the forms
                    // cookie is still valid.
                    if ((Session["UserInfo"] as dsUser).UserFullName != (Session["UserInfo"] as dsUser).UserLoginName)
                    {
                        lblLoggedInUser.Text = (Session["UserInfo"] as dsUser).UserFullName + " (" + (Session["UserInfo"] as dsUser).UserLoginName + ")";
                    }
                    else
                    {
                        lblLoggedInUser.Text = (Session["UserInfo"] as dsUser).UserFullName;
                    }
                imgUserInfo.PostBackUrl = "~/UserInfo.aspx?UserID=" + (Session["UserInfo"] as dsUser).UserLoginName;
            }
            catch (Exception) 
            {
                FormsAuthentication.SignOut();
            }
            txtUserName.Focus();
        }
        else
            divLoggedInInfo.Style["display"] = "none";
    }

    protected void AuthenticateUser()
    {
        bool authenticated = false;
        string[] nameParts;
        System.Data.DataView groups;

        DataView groupList;
        string groupType;

        // For "corp\jdoe" the group is "corp" and the login is "jdoe". A backslash takes
        // precedence when both separators appear, and parts after the second are dropped.
        if (txtUserName.Text.Contains("\\") || txtUserName.Text.Contains("/"))
        {
            if (txtUserName.Text.Contains("\\"))
            {
                nameParts = txtUserName.Text.Split('\\');
            }
            else
            {
                nameParts = txtUserName.Text.Split('/');
            }

            Session["UserGroupName"] = nameParts[0];
            Session["UserLoginName"] = nameParts[1];
        }
        else
        {
            Session["UserLoginName"] = txtUserName.Text;
            groups = (System.Data.DataView)sqlUser.Select(DataSourceSelectArguments.Empty);
            // More than one row means the login name exists in several groups, so the group prefix
            // is required, and abandoning the session clears the partial state. With exactly one
            // row its group is used; with none, UserGroupName is not set here.
            if (groups.Table.Rows.Count > 1)
            {
                lblLoginFailiure.Visible = false;
                lblDomainNeeded.Visible = true;
                Session.Abandon();
                return;
            }
            else if (groups.Table.Rows.Count > 0)
            {
                Session["UserGroupName"] = groups.Table.Rows[0]["UserGroupName"].ToString();
            }

        }

        // The first column of the first row is the auth type. No row leaves it empty, which
        // selects the stored-password check, and an unrecognised type leaves the user
        // unauthenticated.
        groupList = (System.Data.DataView)sqlGetUserAuthType.Select(DataSourceSelectArguments.Empty);
        groupType = "";

        if (groupList != null)
            if (groupList.Count > 0)
                groupType = groupList[0][0].ToString();

        switch (groupType)
        {
            case "":
                authenticated = AuthenticateDS(txtUserName.Text, txtPassword.Text);
                break;
            case "AD":
                // AuthenticateAD ignores its arguments and reads group and login name from
                // session, while AuthenticateNDS gets the login name without the group.
                authenticated = AuthenticateAD(txtUserName.Text, txtPassword.Text);
                break;
            case "NDS":
                authenticated = AuthenticateNDS(Session["UserLoginName"].ToString(), txtPassword.Text);
                break;
        }

        if (authenticated)
        {
            dsUser user;
            string userName;

            // With a group, the user row comes from the group-qualified query and the ticket name
            // is "group\login", e.g. "corp\jdoe".
            if (Session["UserGroupName"].ToString() != "")
            {
                userName = Session["UserGroupName"].ToString() + "\\" + Session["UserLoginName"].ToString();
                user = dsUser.Parse(((System.Data.DataView)sqlGroupUser.Select(DataSourceSelectArguments.Empty)).Table.Rows[0]);
            }

            else
            {
                userName = Session["UserLoginName"].ToString();
                user = dsUser.Parse(((System.Data.DataView)sqlUser.Select(DataSourceSelectArguments.Empty)).Table.Rows[0]);
            }


            Session["UserInfo"] = user;
            panLogin.Visible = false;

            // The ticket is valid for ten days and Util.UseLoginCookies decides persistence. Only
            // a persistent ticket gives the cookie an expiry; otherwise the browser drops the
            // cookie when it closes.
            FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(
                1,
                userName,                       //user id
                DateTime.Now,                       //creation
                DateTime.Now.AddDays(10),            //Expiration
                Util.UseLoginCookies(),                        //Persistent
                "",                                 //User data
                FormsAuthentication.FormsCookiePath);//Cookie path

            //Encypt the ticket
            string encryptedTicket = FormsAuthentication.Encrypt(ticket);

            //Create a cookie
            HttpCookie authCookie = new HttpCookie(FormsAuthentication.FormsCookieName, encryptedTicket);

            if (ticket.IsPersistent)
            {
                authCookie.Expires = ticket.Expiration;
            }

            Response.Cookies.Add(authCookie);

            Response.Redirect("Start.aspx");

        }
        else
        {
            lblLoginFailiure.Visible = true;
            lblDomainNeeded.Visible = false;
            Session.Abandon();
        }
    }

    /// <summary>
    /// Compares the typed password exactly, case included, with UserAuthPassword of the first row;
    /// no rows means false. The row comes from the group-qualified query when a group is in
    /// session, and the Username argument is not used.
    /// </summary>
    protected bool AuthenticateDS(string Username, string Password)
    {
        System.Data.DataView users;

        if (Session["UserGroupName"] != null
            && Session["UserGroupName"].ToString() != "")
            users = (System.Data.DataView)sqlGroupUser.Select(DataSourceSelectArguments.Empty);
        else
            users = (System.Data.DataView)sqlUser.Select(DataSourceSelectArguments.Empty);

        if (users.Table.Rows.Count > 0)
            if (users.Table.Rows[0]["UserAuthPassword"].ToString() == Password)
                return true;

        return false;
    }

    /// <summary>
    /// Escapes the characters that carry meaning in LDAP filters as a backslash plus hex code, so
    /// "a*(b)" becomes "a\2a\28b\29". The backslash is replaced first so that later escapes are not
    /// escaped again, and null passes through.
    /// </summary>
    private static string EscapeLdapFilterValue(string value)
    {
        if (value == null)
            return value;

        return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
    }

    /// <summary>
    /// Binds anonymously to the LDAP host configured for the user's group and finds inetOrgPerson
    /// entries whose cn, or failing that uid, equals the login name. It then compares the password
    /// with each entry's userPassword until one matches.
    /// </summary>
    protected bool AuthenticateNDS(string Username, string Password)
    {
        LdapSearchResults loginResults;
        LdapAttribute attribute;
        LdapEntry nextEntry;

        NameValueCollection config;

        bool authenticated = false;
        string groupName;
        string ldapHost;

        string filter;
        int ldapPort = LdapConnection.DEFAULT_PORT;
        string loginDN;

        // Creating an LdapConnection instance 
        LdapConnection ldapConn = new LdapConnection();

        try
        {
            //Connect function will create a socket connection to the server 
            groupName = Session["UserGroupName"].ToString();
            // With no group nothing is tried. Any exception, including a missing settings section
            // or host, is swallowed below and the result stays false.
            if (groupName != "")
            {
                config = (NameValueCollection)ConfigurationManager.GetSection("DuoSTATIONSettings/ldapSettings");
                ldapHost = config[groupName];
                if (ldapHost != "")
                {
                    ldapConn.Connect(ldapHost, ldapPort);

                    //Bind function with null user dn and password value will perform anonymous bind 
                    ldapConn.Bind(null, null);

                    filter =
                        "(&(cn=" + EscapeLdapFilterValue(Username) + ")(objectClass=inetOrgPerson))";

                    loginResults = ldapConn.Search("", LdapConnection.SCOPE_SUB,
                        filter, null, false);

                    if (!loginResults.hasMore())//If logon name isn't found, test for <username>
                    {
                        filter =
                            "(&(uid=" + EscapeLdapFilterValue(Username) + ")(objectClass=inetOrgPerson))";

                        loginResults = ldapConn.Search("", LdapConnection.SCOPE_SUB,
                            filter, null, false);
                    }

                    if (loginResults.hasMore())
                    {
                        while (loginResults.hasMore() && !authenticated)
                        {
                            nextEntry = loginResults.next();
                            loginDN = nextEntry.DN;

                            attribute = new LdapAttribute("userPassword", Password);
                            authenticated = ldapConn.Compare(loginDN, attribute);
                        }
                    }
                    else
                    {
                        // Thrown only to reach the catch below, so an unknown name yields false.
                        throw new Exception("Unknown user name");
                    }
                }
            }
        }
        catch (LdapException)
        {
        }
        catch (Exception)
        {
        }
        finally
        {
            ldapConn.Disconnect();
        }

        return authenticated;
    }

    protected bool AuthenticateAD(string Username, string Password)
    {
        try
        {
            string dn = Session["UserGroupName"].ToString();
            string cn = Session["UserLoginName"].ToString();
            string host;

            // An empty group fails at once; a missing one throws and is caught, also giving false.
            if (dn == "")
                return false;
            
            host = "LDAP://" + dn;
            DirectoryEntry de = new DirectoryEntry(host);
            de.Username = dn + "\\" + cn;
            de.Password = Password;
            object o = de.NativeObject;
            de.Close();

            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        AuthenticateUser();
    }
}
