/*
 * Checks reading from queries: moving over rows until eof, reading the current row with the typed
 * and untyped value calls, finding field ids, how NULL is handled, and running queries on extra
 * cursors. Each test opens on a cursor, reads, and closes it again.
 */
using System;
using System.Collections.Generic;
using Xunit;
using LorlaRel.ADONET;
using W = jalviRo.TGIS_AdoNetWrapper;

namespace Tests
{
  public class QueryTests
  {
    [Fact]
    public void QueryStandsOnFirstRowAndWalksToEnd()
    {
      using var host = new Host();
      host.Open("SELECT n FROM generate_series(1, 3) AS n");
      // The open query already stands on the first row, and move_first returns 0 there.
      Assert.Equal(0, W.adonet_sql_query_move_first(host.Handle, 0));
      var seen = new List<object>();
      // Preset to -1 so the first eof call has to write it.
      int eof = -1;
      for (W.adonet_sql_query_eof(host.Handle, ref eof, 0); eof == 0; W.adonet_sql_query_eof(host.Handle, ref eof, 0))
      {
        seen.Add(host.Value("n"));
        Assert.Equal(0, W.adonet_sql_query_move_next(host.Handle, 0));
      }
      // The loop saw exactly three rows, as boxed ints, in series order.
      Assert.Equal(new object[] { 1, 2, 3 }, seen);
      Assert.Equal(0, W.adonet_sql_query_close(host.Handle, 0));
      eof = 0;
      // After close, eof reports 1, so a walking loop would not enter.
      W.adonet_sql_query_eof(host.Handle, ref eof, 0);
      Assert.Equal(1, eof);
    }

    [Fact]
    public void ValuesOfCurrentRow()
    {
      using var host = new Host();
      host.Open("SELECT 'abc'::text AS s, 9000000000::bigint AS l, 2.5::double precision AS d, " +
                "'2024-02-29 10:30:00'::timestamp AS t");
      object val = null;
      // The untyped read gives the column's own .NET value, here a string.
      Assert.Equal(0, W.adonet_sql_query_value_by_id(host.Handle, 0, ref val, 0));
      Assert.Equal("abc", val);
      // The string reader converts a double column to its text form, "2.5".
      Assert.Equal(0, W.adonet_sql_query_value_string(host.Handle, 2, ref val, 0));
      Assert.Equal("2.5", val);
      // The int64 reader keeps a value above the int range: 9000000000 comes back as a long.
      Assert.Equal(0, W.adonet_sql_query_value_int64(host.Handle, 1, ref val, 0));
      Assert.Equal(9000000000L, val);
      Assert.Equal(0, W.adonet_sql_query_value_double(host.Handle, 2, ref val, 0));
      Assert.Equal(2.5, val);
      Assert.Equal(0, W.adonet_sql_query_value_date(host.Handle, 3, ref val, 0));
      Assert.Equal(new DateTime(2024, 2, 29, 10, 30, 0), val);
      int id = -5;
      // Field ids count from 0, so t, the fourth column, is 3.
      Assert.Equal(0, W.adonet_sql_query_field_id(host.Handle, "t", ref id, 0));
      Assert.Equal(3, id);
      W.adonet_sql_query_close(host.Handle, 0);
    }

    [Fact]
    public void NullLeavesPresetValueAndFieldIdIgnoresCase()
    {
      using var host = new Host();
      host.Open("SELECT NULL::text AS Name");
      object val = "preset";
      // On NULL each typed reader returns 0 but leaves val alone, so "preset" survives all four
      // calls.
      Assert.Equal(0, W.adonet_sql_query_value_string(host.Handle, 0, ref val, 0));
      Assert.Equal(0, W.adonet_sql_query_value_int64(host.Handle, 0, ref val, 0));
      Assert.Equal(0, W.adonet_sql_query_value_double(host.Handle, 0, ref val, 0));
      Assert.Equal(0, W.adonet_sql_query_value_date(host.Handle, 0, ref val, 0));
      Assert.Equal("preset", val);
      // The untyped read, unlike the typed ones, gives DBNull.Value.
      Assert.Equal(DBNull.Value, host.Value("name"));

      int id = -5;
      // The lookup ignores case: "NAME" finds the column Name.
      Assert.Equal(0, W.adonet_sql_query_field_id(host.Handle, "NAME", ref id, 0));
      Assert.Equal(0, id);
      Assert.Equal(0, W.adonet_sql_query_field_id(host.Handle, "absent", ref id, 0));
      // An unknown name still returns 0 but sets the id to -1.
      Assert.Equal(-1, id);
      W.adonet_sql_query_close(host.Handle, 0);
    }

    [Fact]
    public void CursorsRunQueriesAndTrailingClosedOnesAreCut()
    {
      using var host = new Host();
      // Opens cursors 1 and 2 besides the cursor 0 that every handle starts with.
      Assert.Equal(0, W.adonet_cursor_open(host.Handle, 1));
      Assert.Equal(0, W.adonet_cursor_open(host.Handle, 2));
      int last = 0;
      W.adonet_get_last_cursor(host.Handle, ref last);
      Assert.Equal(2, last);

      host.Open("SELECT 'on one' AS c", 1);
      Assert.Equal("on one", host.Value("c", 1));
      W.adonet_sql_query_close(host.Handle, 1);
      host.Open("SELECT 'on two' AS c", 2);
      Assert.Equal("on two", host.Value("c", 2));
      W.adonet_sql_query_close(host.Handle, 2);

      // Closing cursor 1 does not change the last cursor, because cursor 2 above it is still open.
      Assert.Equal(0, W.adonet_cursor_close(host.Handle, 1));
      W.adonet_get_last_cursor(host.Handle, ref last);
      Assert.Equal(2, last);
      Assert.Equal(0, W.adonet_cursor_close(host.Handle, 2));
      W.adonet_get_last_cursor(host.Handle, ref last);
      // Closing 2 drops the last cursor to 0: cursor 1, already closed, is cut as well.
      Assert.Equal(0, last);
    }
  }
}
