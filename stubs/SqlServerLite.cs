// Stand-in for SQL Server, which can't be had on these machines: an ADO.NET provider that hands
// every command on to SQLite (Mono.Data.Sqlite) and does only what SQL Server would do differently:
// "SELECT TOP n ..." becomes "SELECT ... LIMIT n", a parameter named "x" is found as "@x",
// and T-SQL's CONCAT is given to SQLite.
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

public sealed class SqlServerLiteFactory : DbProviderFactory
{
    public static readonly SqlServerLiteFactory Instance = new SqlServerLiteFactory();

    static SqlServerLiteFactory()
    {
        // SQL Server's CONCAT needs 2 to 254 arguments; this one takes any number, even none.
        SqliteFunction.RegisterFunction(typeof(SqlServerLiteConcat));
    }

    public override DbConnection CreateConnection()
    {
        return new SqliteConnection();
    }

    public override DbCommand CreateCommand()
    {
        return new SqlServerLiteCommand();
    }

    public override DbParameter CreateParameter()
    {
        return new SqliteParameter();
    }

    public override DbDataAdapter CreateDataAdapter()
    {
        return new SqlServerLiteAdapter();
    }
}

public sealed class SqlServerLiteAdapter : DbDataAdapter
{
}

[SqliteFunction(Name = "CONCAT", Arguments = -1, FuncType = FunctionType.Scalar)]
public sealed class SqlServerLiteConcat : SqliteFunction
{
    public override object Invoke(object[] args)
    {
        StringBuilder s = new StringBuilder();
        foreach (object arg in args)
        {
            s.Append(arg is DBNull ? "" : Convert.ToString(arg));
        }
        return s.ToString();
    }
}

public sealed class SqlServerLiteCommand : DbCommand
{
    static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
    readonly SqliteCommand inner = new SqliteCommand();

    public override string CommandText
    {
        get { return inner.CommandText; }
        // Only a leading "TOP n" is rewritten; TOP (n) or TOP in a subquery reach SQLite
        // unchanged, though SQL Server accepts them.
        set { inner.CommandText = value == null ? null : Top.Replace(value, "SELECT $2 LIMIT $1"); }
    }

    public override int CommandTimeout
    {
        get { return inner.CommandTimeout; }
        set { inner.CommandTimeout = value; }
    }

    public override CommandType CommandType
    {
        get { return inner.CommandType; }
        set { inner.CommandType = value; }
    }

    public override bool DesignTimeVisible
    {
        get { return inner.DesignTimeVisible; }
        set { inner.DesignTimeVisible = value; }
    }

    public override UpdateRowSource UpdatedRowSource
    {
        get { return inner.UpdatedRowSource; }
        set { inner.UpdatedRowSource = value; }
    }

    protected override DbConnection DbConnection
    {
        get { return inner.Connection; }
        set { inner.Connection = (SqliteConnection)value; }
    }

    /// <summary>
    /// The parameters, each named with "@" from here on: ASP.NET names them without it for any
    /// provider but SQL Server's, and the code looks them up as SQL Server names them.
    /// </summary>
    protected override DbParameterCollection DbParameterCollection
    {
        get
        {
            foreach (SqliteParameter parameter in inner.Parameters)
            {
                if (!parameter.ParameterName.StartsWith("@"))
                    parameter.ParameterName = "@" + parameter.ParameterName;
            }
            return inner.Parameters;
        }
    }

    protected override DbTransaction DbTransaction
    {
        get { return inner.Transaction; }
        set { inner.Transaction = (SqliteTransaction)value; }
    }

    public override void Cancel()
    {
        inner.Cancel();
    }

    public override void Prepare()
    {
        inner.Prepare();
    }

    protected override DbParameter CreateDbParameter()
    {
        return inner.CreateParameter();
    }

    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
    {
        return inner.ExecuteReader(behavior);
    }

    public override int ExecuteNonQuery()
    {
        return inner.ExecuteNonQuery();
    }

    public override object ExecuteScalar()
    {
        return inner.ExecuteScalar();
    }
}
