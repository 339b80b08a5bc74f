/*
 * Builds the logged-in user from one data row and exposes its login name, full name and two role
 * flags as read-only properties. Parse is the only code shown that fills the fields.
 */
using System;
using System.Data;

/// <summary>
/// The logged-in user, kept in Session["UserInfo"].
/// </summary>
public class dsUser
{
    private string userLoginName;
    private string userFullName;
    private bool userHandler;
    private bool userAdministrator;

    public static dsUser Parse(DataRow row)
    {
        dsUser user = new dsUser();
        user.userLoginName = row["UserLoginName"].ToString();
        user.userFullName = row["UserFullName"].ToString();
        // Convert.ToBoolean throws on DBNull, so both flag columns must hold a value.
        user.userHandler = Convert.ToBoolean(row["UserHandler"]);
        user.userAdministrator = Convert.ToBoolean(row["UserAdministrator"]);
        return user;
    }

    public string UserLoginName
    {
        get { return userLoginName; }
    }

    public string UserFullName
    {
        get { return userFullName; }
    }

    public bool UserHandler
    {
        get { return userHandler; }
    }

    public bool UserAdministrator
    {
        get { return userAdministrator; }
    }
}
