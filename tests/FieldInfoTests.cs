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
      using var host = new Host();
      host.Open("SELECT decode('0102', 'hex') AS shape");
      string name = null;
      T_DataType type = T_DataType.gisDataTypeUnknown;
      int size = 0, prec = 0, scale = 0;
      Assert.Equal(0, W.adonet_sql_query_field_info(host.Handle, 0, ref name, ref type, ref size, ref prec, ref scale, 0));
      Assert.Equal("shape", name);
      Assert.Equal(T_DataType.gisDataTypeBlob, type);
      W.adonet_sql_query_close(host.Handle, 0);
    }
  }
}
