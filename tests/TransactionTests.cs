/*
 * Checks that rows posted through a prepared insert follow the transaction: a rollback removes
 * them and a commit keeps them. The same prepared statement and parameter value are posted once
 * inside each transaction.
 */
using Xunit;
using LorlaRel.ADONET;
using W = jalviRo.TGIS_AdoNetWrapper;

namespace Tests
{
  public class TransactionTests
  {
    /// <summary>
    /// Uses cursor 0 and closes it, so the prepared insert stays usable between counts.
    /// </summary>
    static object Count(Host host)
    {
      host.Open("SELECT count(*) AS n FROM tr_t");
      object n = host.Value("n");
      W.adonet_sql_query_close(host.Handle, 0);
      return n;
    }

    [Fact]
    public void RollbackDropsPostedRowAndCommitKeepsIt()
    {
      using var host = new Host { Table = "tr_t" };
      host.Exec("CREATE TABLE tr_t (id integer)");
      Assert.Equal(0, W.adonet_sql_table_prepare(host.Handle, 0, "INSERT INTO tr_t VALUES (@id)"));
      Assert.Equal(0, W.adonet_sql_table_create_param(host.Handle, 0, "id", T_DataType.gisDataTypeInteger, T_SubDataType.gisSubDataTypeUnknown, 0));
      Assert.Equal(0, W.adonet_sql_table_set_param_int(host.Handle, 0, "id", 1));

      Assert.Equal(0, W.adonet_sql_transact_start(host.Handle));
      Assert.Equal(0, W.adonet_sql_table_post(host.Handle, 0));
      Assert.Equal(0, W.adonet_sql_transact_rollback(host.Handle));
      // count(*) gives a bigint, so the expected value is the long 0L.
      Assert.Equal(0L, Count(host));

      Assert.Equal(0, W.adonet_sql_transact_start(host.Handle));
      Assert.Equal(0, W.adonet_sql_table_post(host.Handle, 0));
      Assert.Equal(0, W.adonet_sql_transact_commit(host.Handle));
      // Only the committed post remains, so the count is 1, not 2.
      Assert.Equal(1L, Count(host));
      W.adonet_sql_table_close(host.Handle, 0);
    }
  }
}
