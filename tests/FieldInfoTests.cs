/*
 * Checks how adonet_sql_query_field_info describes the columns of an open query: name, library
 * data type, size, precision and scale. The SQL casts fix each column's server type, so each
 * expected mapping is known.
 */
using Xunit;
using LorlaRel.ADONET;
using W = jalviRo.TGIS_AdoNetWrapper;

namespace Tests
{
  public class FieldInfoTests
  {
    [Fact]
    public void ByteaFieldIsBlob()
    {
      // No Table is set, so Dispose drops nothing; the query needs no table.
      using var host = new Host();
      host.Open("SELECT decode('0102', 'hex') AS shape");
      string name = null;
      T_DataType type = T_DataType.gisDataTypeUnknown;
      int size = 0, prec = 0, scale = 0;
      Assert.Equal(0, W.adonet_sql_query_field_info(host.Handle, 0, ref name, ref type, ref size, ref prec, ref scale, 0));
      Assert.Equal("shape", name);
      // bytea maps to Blob, not to the GIS type used when inserting geometry.
      Assert.Equal(T_DataType.gisDataTypeBlob, type);
      W.adonet_sql_query_close(host.Handle, 0);
    }

    [Fact]
    public void FieldsCountAndInfoByColumnType()
    {
      using var host = new Host();
      // Seven columns: integer, text, double, numeric(10,3), boolean, timestamp and varchar(20),
      // in that order.
      host.Open("SELECT 1::integer AS i, 'x'::text AS s, 1.5::double precision AS d, " +
                "1.25::numeric(10,3) AS n, true AS b, now()::timestamp AS t, 'y'::varchar(20) AS v");
      int count = 0;
      Assert.Equal(0, W.adonet_sql_query_fields_count(host.Handle, ref count, 0));
      Assert.Equal(7, count);
      var types = new T_DataType[count];
      var sizes = new int[count];
      int prec = 0, scale = 0;
      string name = null;
      for (int i = 0; i < count; i++)
        Assert.Equal(0, W.adonet_sql_query_field_info(host.Handle, i, ref name, ref types[i], ref sizes[i], ref prec, ref scale, 0));
      // numeric maps to Float, like double precision, and both text and varchar map to String.
      Assert.Equal(new[] { T_DataType.gisDataTypeInteger, T_DataType.gisDataTypeString, T_DataType.gisDataTypeFloat,
                           T_DataType.gisDataTypeFloat, T_DataType.gisDataTypeBoolean, T_DataType.gisDataTypeDateTime,
                           T_DataType.gisDataTypeString }, types);
      // Only varchar(20) is checked for size; it reports its declared length, 20.
      Assert.Equal(20, sizes[6]);
      // Reads column 3 again, on its own, so that name, precision and scale come from the numeric
      // column and not from the last column in the loop.
      W.adonet_sql_query_field_info(host.Handle, 3, ref name, ref types[3], ref sizes[3], ref prec, ref scale, 0);
      Assert.Equal("n", name);
      Assert.Equal(10, prec);
      Assert.Equal(3, scale);
      W.adonet_sql_query_close(host.Handle, 0);
    }
  }
}
