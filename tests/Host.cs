using System;
using System.Data.Common;
using LorlaRel.ADONET;
using Xunit;
using W = jalviRo.TGIS_AdoNetWrapper;

// Handles with the same connection string share one connection, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
  /// <summary>
  /// Plays the host's part: registers Npgsql under "Npgsql" and connects a new handle to the
  /// server that tools/with-postgres started. Disposing it disconnects and finalizes the handle.
  /// </summary>
  public sealed class Host : IDisposable
  {
    public TGISDbAdoNet Handle;
    /// <summary>A table the test creates, dropped on Dispose.</summary>
    public string Table;

    static Host()
    {
      AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
      DbProviderFactories.RegisterFactory("Npgsql", Npgsql.NpgsqlFactory.Instance);
    }

    public static string ConnectionString
    {
      get
      {
        string s = Environment.GetEnvironmentVariable("ADONET_CONNECTION");
        Assert.False(string.IsNullOrEmpty(s), "ADONET_CONNECTION is not set: run the tests through tools/with-postgres");
        return s;
      }
    }

    public Host() : this(ConnectionString) { }

    public Host(string connectionString)
    {
      Assert.Equal(0, W.adonet_initialize(ref Handle));
      Assert.Equal(0, W.adonet_sql_connect(Handle, connectionString, "Npgsql"));
    }

    public void Dispose()
    {
      if (Table != null)
        W.adonet_sql_exec(Handle, "DROP TABLE IF EXISTS " + Table);
      W.adonet_sql_disconnect(Handle);
      W.adonet_finalize(Handle);
    }

    public void Exec(string sql)
    {
      Assert.True(W.adonet_sql_exec(Handle, sql) == 0, Error);
    }

    public void Open(string sql, int cursor = 0)
    {
      Assert.True(W.adonet_sql_query_open(Handle, sql, cursor) == 0, Error);
    }

    public object Value(string name, int cursor = 0)
    {
      object val = null;
      Assert.Equal(0, W.adonet_sql_query_value(Handle, name, ref val, cursor));
      return val;
    }

    public string Error
    {
      get
      {
        string error = null;
        W.adonet_errmsg(Handle, ref error);
        return error;
      }
    }
  }
}
