/*
 * Walks one handle through its whole life against PostgreSQL: it registers the Npgsql provider,
 * initializes and connects the handle, creates a table, fills it through a prepared insert on
 * cursor 0, then reads it back through a query on the same cursor. The query prints field info and
 * each row, with the geometry column read as raw bytes. It then checks that a failing query
 * reports an error, and cleans up. Every call goes through Check, which reads the message from the
 * shared static handle and ends the process on the first unexpected code.
 */
using System;
using System.Data.Common;
using System.Text;
using LorlaRel.ADONET;
using W = jalviRo.TGIS_AdoNetWrapper;

// A host's use of the library against PostgreSQL: run it through tools/with-postgres.
static class Program
{
  /// <summary>
  /// Static so that Check can ask this handle for its last message without taking it as an
  /// argument.
  /// </summary>
  static TGISDbAdoNet handle;

  // Prints the handle's last message and exits 1 when a call gives a code the flow does not expect.
  static void Check(int code, int expected = __Global.ADONET_OK)
  {
    // Most calls expect ADONET_OK; the missing-table query passes ADONET_ERROR so that its failure
    // counts as success.
    if (code == expected)
      return;
    string error = null;
    W.adonet_errmsg(handle, ref error);
    Console.WriteLine("error " + code + ": " + error);
    // Exits at once, so a failure skips the drop, disconnect and finalize at the end of Main.
    Environment.Exit(1);
  }

  static void Main()
  {
    // The host's part: its provider, registered under the name it passes to adonet_sql_connect.
    AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
    // The name "Npgsql" must match the provider name that adonet_sql_connect is given below.
    DbProviderFactories.RegisterFactory("Npgsql", Npgsql.NpgsqlFactory.Instance);
    // Null when the variable is unset; the connect call then fails and Check reports it.
    string connection = Environment.GetEnvironmentVariable("ADONET_CONNECTION");

    Check(W.adonet_initialize(ref handle));
    double version = 0;
    Check(W.adonet_version(ref version));
    Console.WriteLine("version " + version);
    Check(W.adonet_sql_connect(handle, connection, "Npgsql"));

    Check(W.adonet_sql_exec(handle,
      "CREATE TABLE shapes (id integer, name text, height double precision, date timestamp, shape bytea)"));
    // Without the Image geometry type, adonet_sql_query_value_blob gives 2 and a size of 0 (see
    // TableTests), so it is set before any geometry is read.
    Check(W.adonet_set_geometry_type(handle, T_SubDataType.gisSubDataTypeImage));
    Check(W.adonet_sql_table_prepare(handle, 0,
      "INSERT INTO shapes (id, name, height, date, shape) VALUES (@id, @name, @height, @date, @shape)"));
    // Each parameter name must match an @name in the prepared INSERT; only the string parameter
    // gets a size, here 40.
    Check(W.adonet_sql_table_create_param(handle, 0, "id", T_DataType.gisDataTypeInteger, T_SubDataType.gisSubDataTypeUnknown, 0));
    Check(W.adonet_sql_table_create_param(handle, 0, "name", T_DataType.gisDataTypeString, T_SubDataType.gisSubDataTypeUnknown, 40));
    Check(W.adonet_sql_table_create_param(handle, 0, "height", T_DataType.gisDataTypeFloat, T_SubDataType.gisSubDataTypeUnknown, 0));
    Check(W.adonet_sql_table_create_param(handle, 0, "date", T_DataType.gisDataTypeDateTime, T_SubDataType.gisSubDataTypeUnknown, 0));
    Check(W.adonet_sql_table_create_param(handle, 0, "shape", T_DataType.gisDataTypeGIS, T_SubDataType.gisSubDataTypeImage, 0));
    for (int id = 1; id <= 2; id++)
    {
      Check(W.adonet_sql_table_set_param_int(handle, 0, "id", id));
      // Strings go in as UTF-8 bytes, so "Säntis" keeps its umlaut.
      Check(W.adonet_sql_table_set_param_string(handle, 0, "name", Encoding.UTF8.GetBytes(id == 1 ? "Tour Eiffel" : "Säntis")));
      Check(W.adonet_sql_table_set_param_double(handle, 0, "height", id == 1 ? 330.0 : 2502.5));
      // Dates go in as a day-count double: TableTests reads 45000.5 back as 2023-03-15 12:00, so
      // id 1 stores 2023-03-16 12:00 and id 2 stores 2023-03-17 12:00.
      Check(W.adonet_sql_table_set_param_double(handle, 0, "date", 45000.5 + id));
      // Zero-filled bytes, 8 for id 1 and 16 for id 2, so the printed shape sizes show which row
      // is which.
      Check(W.adonet_sql_table_set_param_geometry(handle, 0, "shape", new byte[8 * id]));
      // Runs the insert with the values set so far; the next pass overwrites them for the next
      // row.
      Check(W.adonet_sql_table_post(handle, 0));
    }
    Check(W.adonet_sql_table_close(handle, 0));

    Check(W.adonet_sql_query_open(handle, "SELECT id, name, height, date, shape FROM shapes ORDER BY id", 0));
    int count = 0;
    Check(W.adonet_sql_query_fields_count(handle, ref count, 0));
    for (int i = 0; i < count; i++)
    {
      string name = null;
      T_DataType type = T_DataType.gisDataTypeUnknown;
      int size = 0, prec = 0, scale = 0;
      Check(W.adonet_sql_query_field_info(handle, i, ref name, ref type, ref size, ref prec, ref scale, 0));
      Console.WriteLine("field " + i + ": " + name + " " + type + " size " + size + " precision " + prec + " scale " + scale);
    }
    int eof = 0;
    // Tests eof before the first row and again after each move_next, so an empty result prints no
    // rows.
    for (Check(W.adonet_sql_query_eof(handle, ref eof, 0)); eof == 0; Check(W.adonet_sql_query_eof(handle, ref eof, 0)))
    {
      var row = new StringBuilder("row:");
      // Stops one short of count because the last column, shape, is read as a blob below rather
      // than as a plain value.
      for (int i = 0; i < count - 1; i++)
      {
        object val = null;
        Check(W.adonet_sql_query_value_by_id(handle, i, ref val, 0));
        row.Append(' ').Append(val);
      }
      int shapeSize = 0;
      IntPtr shape = IntPtr.Zero;
      // Gives the blob as a pointer and a byte count, not as an array.
      Check(W.adonet_sql_query_value_blob(handle, "shape", ref shapeSize, ref shape, 0));
      Console.WriteLine(row.Append(" shape of " + shapeSize + " bytes"));
      Check(W.adonet_sql_query_move_next(handle, 0));
    }
    Check(W.adonet_sql_query_close(handle, 0));

    // The failed open leaves its message on the handle, which adonet_errmsg then returns.
    Check(W.adonet_sql_query_open(handle, "SELECT * FROM no_such_table", 0), __Global.ADONET_ERROR);
    string message = null;
    Check(W.adonet_errmsg(handle, ref message));
    Console.WriteLine("missing table: " + message);

    // The table goes first, while the connection is still open; finalize comes last.
    Check(W.adonet_sql_exec(handle, "DROP TABLE shapes"));
    Check(W.adonet_sql_disconnect(handle));
    Check(W.adonet_finalize(handle));
  }
}
