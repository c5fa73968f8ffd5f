/*
 * Checks that adonet_sql_exec runs DDL and DML and that its changes can be read back through a
 * query. It also shows that empty, misspelled or unresolvable SQL gives 1, with the server's
 * message kept on the handle.
 */
using Xunit;
using W = jalviRo.TGIS_AdoNetWrapper;

namespace Tests
{
  public class ExecTests
  {
    [Fact]
    public void ExecCreatesTableAndInsertsRowThatQueryReadsBack()
    {
      using var host = new Host { Table = "exec_t" };
      Assert.Equal(0, W.adonet_sql_exec(host.Handle, "CREATE TABLE exec_t (id integer, name text)"));
      Assert.Equal(0, W.adonet_sql_exec(host.Handle, "INSERT INTO exec_t VALUES (7, 'seven')"));
      host.Open("SELECT id, name FROM exec_t");
      Assert.Equal(7, host.Value("id"));
      Assert.Equal("seven", host.Value("name"));
      W.adonet_sql_query_close(host.Handle, 0);
    }

    [Fact]
    public void EmptyCommandBadSqlAndMissingTableGiveOne()
    {
      using var host = new Host();
      // An empty command counts as a failure, not as a no-op.
      Assert.Equal(1, W.adonet_sql_exec(host.Handle, ""));
      Assert.Equal(1, W.adonet_sql_exec(host.Handle, "CREATE TABEL exec_bad (id integer)"));
      // The handle's message holds the server's own syntax error text.
      Assert.Contains("syntax error", host.Error);
      Assert.Equal(1, W.adonet_sql_query_open(host.Handle, "SELECT * FROM exec_missing", 0));
      // The query error names the missing table.
      Assert.Contains("exec_missing", host.Error);
    }
  }
}
