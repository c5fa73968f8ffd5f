/*
 * Checks the prepared-statement path: prepare an INSERT on a cursor, declare each parameter with
 * its type, set values with the matching setter, post, and close. Each test then reads the stored
 * row back through a query on cursor 0. Between them they cover every setter, how empty strings
 * and nulls are stored, how the prepared flag changes, and reading geometry, which depends on the
 * handle's geometry type.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;
using LorlaRel.ADONET;
using W = jalviRo.TGIS_AdoNetWrapper;

namespace Tests
{
  public class TableTests
  {
    /// <summary>
    /// Declares a parameter with size 0; the subtype matters only for geometry.
    /// </summary>
    static void Param(Host host, int id, string name, T_DataType type, T_SubDataType subtype = T_SubDataType.gisSubDataTypeUnknown)
    {
      Assert.Equal(0, W.adonet_sql_table_create_param(host.Handle, id, name, type, subtype, 0));
    }

    [Fact]
    public void PreparedInsertStoresEachParameterType()
    {
      using var host = new Host { Table = "tab_t" };
      host.Exec("CREATE TABLE tab_t (i integer, s text, l bigint, h double precision, d timestamp, b bytea, v bigint)");
      // Uses cursor 2, so the prepared insert does not collide with the query opened later on
      // cursor 0.
      Assert.Equal(0, W.adonet_sql_table_prepare(host.Handle, 2,
        "INSERT INTO tab_t VALUES (@i, @s, @l, @h, @d, @b, @v)"));
      var handle = host.Handle;
      Param(host, 2, "i", T_DataType.gisDataTypeInteger);
      Param(host, 2, "s", T_DataType.gisDataTypeString);
      Param(host, 2, "l", T_DataType.gisDataTypeLargeInt);
      Param(host, 2, "h", T_DataType.gisDataTypeFloat);
      Param(host, 2, "d", T_DataType.gisDataTypeDateTime);
      Param(host, 2, "b", T_DataType.gisDataTypeBlob);
      // v is declared like l, but it is set below through the generic value setter.
      Param(host, 2, "v", T_DataType.gisDataTypeLargeInt);
      Assert.Equal(0, W.adonet_sql_table_set_param_int(handle, 2, "i", 42));
      Assert.Equal(0, W.adonet_sql_table_set_param_string(handle, 2, "s", Encoding.UTF8.GetBytes("Zürich")));
      Assert.Equal(0, W.adonet_sql_table_set_param_int64(handle, 2, "l", 9000000000L));
      Assert.Equal(0, W.adonet_sql_table_set_param_double(handle, 2, "h", 1.25));
      // A DateTime parameter still takes a day-count double: 45000.5 reads back as 2023-03-15
      // 12:00, the .5 giving noon.
      Assert.Equal(0, W.adonet_sql_table_set_param_double(handle, 2, "d", 45000.5));
      Assert.Equal(0, W.adonet_sql_table_set_param_blob(handle, 2, "b", new byte[] { 1, 2, 3 }));
      // The generic setter takes a boxed long and stores it into the bigint column.
      Assert.Equal(0, W.adonet_sql_table_set_param_value(handle, 2, "v", 7L));
      // If the post fails, the handle's message becomes the assertion text.
      Assert.True(W.adonet_sql_table_post(handle, 2) == 0, host.Error);
      Assert.Equal(0, W.adonet_sql_table_close(handle, 2));

      host.Open("SELECT * FROM tab_t");
      Assert.Equal(42, host.Value("i"));
      Assert.Equal("Zürich", host.Value("s"));
      // Read back with no cast: bigint gives a long, integer gives an int.
      Assert.Equal(9000000000L, host.Value("l"));
      Assert.Equal(1.25, host.Value("h"));
      Assert.Equal(new DateTime(2023, 3, 15, 12, 0, 0), host.Value("d"));
      Assert.Equal(new byte[] { 1, 2, 3 }, host.Value("b"));
      Assert.Equal(7L, host.Value("v"));
      W.adonet_sql_query_close(handle, 0);
    }

    [Fact]
    public void EmptyStringAndNullParametersStoreNullAndPreparedFollowsPrepareAndClose()
    {
      using var host = new Host { Table = "tab_n" };
      host.Exec("CREATE TABLE tab_n (s text, i integer)");
      int prepared = -1;
      // Before any prepare, the flag is 0.
      W.adonet_sql_table_prepared(host.Handle, 0, ref prepared);
      Assert.Equal(0, prepared);
      W.adonet_sql_table_prepare(host.Handle, 0, "INSERT INTO tab_n VALUES (@s, @i)");
      W.adonet_sql_table_prepared(host.Handle, 0, ref prepared);
      Assert.Equal(1, prepared);
      Param(host, 0, "s", T_DataType.gisDataTypeString);
      Param(host, 0, "i", T_DataType.gisDataTypeInteger);
      // An empty byte array is stored as NULL, not as an empty string.
      W.adonet_sql_table_set_param_string(host.Handle, 0, "s", new byte[0]);
      W.adonet_sql_table_set_param_int(host.Handle, 0, "i", 5);
      // Setting null replaces the 5 set just before it.
      Assert.Equal(0, W.adonet_sql_table_set_param_null(host.Handle, 0, "i"));
      Assert.True(W.adonet_sql_table_post(host.Handle, 0) == 0, host.Error);
      W.adonet_sql_table_close(host.Handle, 0);
      // Closing the table resets the prepared flag to 0.
      W.adonet_sql_table_prepared(host.Handle, 0, ref prepared);
      Assert.Equal(0, prepared);

      host.Open("SELECT s, i FROM tab_n");
      Assert.Equal(DBNull.Value, host.Value("s"));
      Assert.Equal(DBNull.Value, host.Value("i"));
      W.adonet_sql_query_close(host.Handle, 0);
    }

    [Fact]
    public void GeometryBytesReadBackOnlyWithImageType()
    {
      using var host = new Host { Table = "tab_g" };
      byte[] shape = { 1, 0, 0, 0, 9, 8, 7 };
      host.Exec("CREATE TABLE tab_g (id integer, shape bytea)");
      W.adonet_sql_table_prepare(host.Handle, 0, "INSERT INTO tab_g VALUES (1, @shape)");
      Param(host, 0, "shape", T_DataType.gisDataTypeGIS, T_SubDataType.gisSubDataTypeImage);
      // The geometry bytes go into the bytea column unchanged.
      Assert.Equal(0, W.adonet_sql_table_set_param_geometry(host.Handle, 0, "shape", shape));
      Assert.True(W.adonet_sql_table_post(host.Handle, 0) == 0, host.Error);
      W.adonet_sql_table_close(host.Handle, 0);

      host.Open("SELECT id, shape FROM tab_g");
      int size = -1;
      IntPtr val = IntPtr.Zero;
      // The handle's geometry type is not set yet, so the blob read gives 2 with size 0.
      Assert.Equal(2, W.adonet_sql_query_value_blob(host.Handle, "shape", ref size, ref val, 0));
      Assert.Equal(0, size);

      // Once the type is Image, the same read gives 0 and the stored bytes.
      Assert.Equal(0, W.adonet_set_geometry_type(host.Handle, T_SubDataType.gisSubDataTypeImage));
      Assert.Equal(0, W.adonet_sql_query_value_blob(host.Handle, "shape", ref size, ref val, 0));
      var read = new byte[size];
      // The result is a pointer, so the bytes are copied out before they are compared.
      Marshal.Copy(val, read, 0, size);
      Assert.Equal(shape, read);

      // The next query on the cursor has the geometry column at another position.
      host.Open("SELECT shape FROM tab_g");
      Assert.Equal(0, W.adonet_sql_query_value_blob(host.Handle, "shape", ref size, ref val, 0));
      Assert.Equal(shape.Length, size);
      W.adonet_sql_query_close(host.Handle, 0);
    }
  }
}
