// Stand-in for SQL Server, which can't be had on these machines: an ADO.NET provider that hands
// every command on to SQLite (Mono.Data.Sqlite) and does only what SQL Server would do differently:
// "SELECT TOP n ..." becomes "SELECT ... LIMIT n", a parameter named "x" is also found as "@x",
// and T-SQL's CONCAT is given to SQLite.
using System;
using System.Collections;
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
        SqliteFunction.RegisterFunction(typeof(SqlServerLiteConcat));
    }

    public override DbConnection CreateConnection()
    {
        return new SqlServerLiteConnection();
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

public sealed class SqlServerLiteConnection : DbConnection
{
    internal readonly SqliteConnection Inner = new SqliteConnection();

    public override string ConnectionString
    {
        get { return Inner.ConnectionString; }
        set { Inner.ConnectionString = value; }
    }

    public override string Database { get { return Inner.Database; } }
    public override string DataSource { get { return Inner.DataSource; } }
    public override string ServerVersion { get { return Inner.ServerVersion; } }
    public override ConnectionState State { get { return Inner.State; } }

    public override void Open()
    {
        Inner.Open();
    }

    public override void Close()
    {
        Inner.Close();
    }

    public override void ChangeDatabase(string databaseName)
    {
        Inner.ChangeDatabase(databaseName);
    }

    protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
    {
        return Inner.BeginTransaction(isolationLevel);
    }

    protected override DbCommand CreateDbCommand()
    {
        SqlServerLiteCommand command = new SqlServerLiteCommand();
        command.Connection = this;
        return command;
    }
}

public sealed class SqlServerLiteCommand : DbCommand
{
    static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
    readonly SqliteCommand inner = new SqliteCommand();
    readonly SqlServerLiteParameters parameters;
    SqlServerLiteConnection connection;

    public SqlServerLiteCommand()
    {
        parameters = new SqlServerLiteParameters(inner.Parameters);
    }

    public override string CommandText
    {
        get { return inner.CommandText; }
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
        get { return connection; }
        set
        {
            connection = (SqlServerLiteConnection)value;
            inner.Connection = connection == null ? null : connection.Inner;
        }
    }

    protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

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

public sealed class SqlServerLiteParameters : DbParameterCollection
{
    readonly SqliteParameterCollection inner;

    public SqlServerLiteParameters(SqliteParameterCollection inner)
    {
        this.inner = inner;
    }

    public override int Count { get { return inner.Count; } }
    public override object SyncRoot { get { return inner.SyncRoot; } }

    public override int Add(object value)
    {
        return inner.Add(value);
    }

    public override void AddRange(Array values)
    {
        inner.AddRange(values);
    }

    public override void Clear()
    {
        inner.Clear();
    }

    public override bool Contains(object value)
    {
        return inner.Contains(value);
    }

    public override bool Contains(string value)
    {
        return IndexOf(value) >= 0;
    }

    public override void CopyTo(Array array, int index)
    {
        inner.CopyTo(array, index);
    }

    public override IEnumerator GetEnumerator()
    {
        return inner.GetEnumerator();
    }

    public override int IndexOf(object value)
    {
        return inner.IndexOf(value);
    }

    public override int IndexOf(string parameterName)
    {
        int index = inner.IndexOf(parameterName);
        if (index < 0 && parameterName.StartsWith("@"))
        {
            index = inner.IndexOf(parameterName.Substring(1));
        }
        return index;
    }

    public override void Insert(int index, object value)
    {
        inner.Insert(index, value);
    }

    public override void Remove(object value)
    {
        inner.Remove(value);
    }

    public override void RemoveAt(int index)
    {
        inner.RemoveAt(index);
    }

    public override void RemoveAt(string parameterName)
    {
        inner.RemoveAt(IndexOf(parameterName));
    }

    protected override DbParameter GetParameter(int index)
    {
        return inner[index];
    }

    protected override DbParameter GetParameter(string parameterName)
    {
        return inner[IndexOf(parameterName)];
    }

    protected override void SetParameter(int index, DbParameter value)
    {
        inner[index] = (SqliteParameter)value;
    }

    protected override void SetParameter(string parameterName, DbParameter value)
    {
        inner[IndexOf(parameterName)] = (SqliteParameter)value;
    }
}
