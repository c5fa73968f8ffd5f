/*
 * Checks handle-level calls that need no query: initialize and finalize, the versions of both
 * wrappers, and where adonet_errmsg takes its text. It also checks how handles with matching
 * connection strings share a single entry in __Global.ADONETSharedConnections.
 */
using System;
using Xunit;
using LorlaRel.ADONET;
using W = jalviRo.TGIS_AdoNetWrapper;

namespace Tests
{
  public class HandleTests
  {
    [Fact]
    public void InitializeGivesHandleWithCursorZeroAndFinalizeDisposesIt()
    {
      TGISDbAdoNet handle = null;
      Assert.Equal(0, W.adonet_initialize(ref handle));
      Assert.NotNull(handle);
      // Preset to -5 so the assertion proves the call wrote 0.
      int last = -5;
      Assert.Equal(0, W.adonet_get_last_cursor(handle, ref last));
      Assert.Equal(0, last);
      Assert.Equal(0, W.adonet_finalize(handle));
      // Finalizing a null handle still gives 0.
      Assert.Equal(0, W.adonet_finalize(null));
    }

    [Fact]
    public void VersionOfBothWrappers()
    {
      double version = 0;
      Assert.Equal(0, W.adonet_version(ref version));
      Assert.Equal(8.0, version);
      version = 0;
      // Microsoft.SqlServer.Types is referenced, so the older wrapper finds it.
      Assert.Equal(0, jalviRo.TGIS_ADONETWrapper.adonet_version(ref version));
      Assert.Equal(6.0, version);
    }

    [Fact]
    public void ErrmsgGivesHandleMessageElseFError()
    {
      TGISDbAdoNet handle = null;
      W.adonet_initialize(ref handle);
      // The failure is stored on the handle, and its message names the unknown provider.
      Assert.Equal(1, W.adonet_sql_connect(handle, Host.ConnectionString, "NoSuchProvider"));
      string error = null;
      Assert.Equal(0, W.adonet_errmsg(handle, ref error));
      Assert.Contains("NoSuchProvider", error);

      // A wrapper-level failure sets FError, which a null handle or one without a message gives.
      Assert.Equal(1, W.adonet_cursor_open(null, 0));
      Assert.Equal(0, W.adonet_errmsg(null, ref error));
      Assert.Equal("Error in adonet_cursor_open method", error);
      TGISDbAdoNet fresh = null;
      W.adonet_initialize(ref fresh);
      error = null;
      // A fresh handle that has no message of its own gives the FError from the earlier call on
      // the null handle, so FError outlives that call and is not tied to any handle.
      W.adonet_errmsg(fresh, ref error);
      Assert.Equal("Error in adonet_cursor_open method", error);
      W.adonet_finalize(fresh);
      W.adonet_finalize(handle);
    }

    [Fact]
    public void ConnectionStringsDifferingInCaseAndBlanksShareOneConnection()
    {
      string connection = Host.ConnectionString + ";Application Name=shared";
      // Counts are taken relative to this value, so connections left by other tests do not matter.
      int before = __Global.ADONETSharedConnections().Count;
      var first = new Host(connection + "  ");
      var second = new Host("  " + connection.ToUpper());
      // The trailing blanks and upper case do not matter: both hosts add a single shared entry.
      Assert.Equal(before + 1, __Global.ADONETSharedConnections().Count);

      // A handle that disconnects twice gives back its share once.
      W.adonet_sql_disconnect(first.Handle);
      // Dispose disconnects a second time; the entry stays because the second host still holds its
      // share.
      first.Dispose();
      Assert.Equal(before + 1, __Global.ADONETSharedConnections().Count);
      second.Open("SELECT 1 AS one");
      Assert.Equal(1, second.Value("one"));
      W.adonet_sql_query_close(second.Handle, 0);

      second.Dispose();
      // Releasing the last share removes the entry.
      Assert.Equal(before, __Global.ADONETSharedConnections().Count);
    }
  }
}
