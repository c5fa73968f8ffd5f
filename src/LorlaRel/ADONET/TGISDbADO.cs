using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;

using System.Data;
using System.Data.Common;

using LorlaRel.ADONET;

#region T_SharedConnections
namespace LorlaRel.ADONET
{
  /// <summary>
  /// Shared ADONET connection list
  /// </summary>
  public class T_SharedConnections : ArrayList
  {
    /// <summary>
    /// Last error message
    /// </summary>
    public String LastErrorMessage;

    /// <summary>
    /// Construct an SharedConnection object. Create a ADO.NET connection or reuse if it is already opened
    /// </summary>
    /// <param name="connectString">connection connectString</param>
    /// <param name="provider">connection provider</param>
    /// <returns>new DbConnection object</returns>
    public DbConnection OpenADONET( String _connectString, String _provider )
    {
      int i ;
      T_SharedConnection C;
      String sName ;
      bool bFound ;
      String sConnectstring;
      DbConnection oADONET = null;

      // The trimmed, upper-cased string is only the sharing key, so strings that differ in case or
      // in leading or trailing spaces and nulls share one connection. The connection itself is
      // built from the untrimmed string.
      sConnectstring = ( _connectString ).Trim( new char[] { '\0', ' ' } ) ;

      // Lookup, reference count and insertion happen under one lock, so two threads opening the
      // same string cannot both create an entry.
      Monitor.Enter( this );
      try
      {
        sName  = sConnectstring.ToUpper() ;
        bFound = false ;

        // The first entry whose key matches is reused and its count is raised. bFound is set when
        // such an entry is found, and no new connection is opened then.
        for( i = 0;  i <= ( Count - 1 ); i++ ) 
        {
          C = this[i] as T_SharedConnection ;
          if ( C.sName == sName ) 
          {
            C.iRef = C.iRef + 1;
            bFound = true ;
            oADONET = C.oADONET;
            break;
          }
        }
        if ( !bFound )
        {
          C = new T_SharedConnection( );
          C.sName  = sName ;
          C.iRef   = 1 ;
          // The entry is added only after Open succeeds. A failed open leaves the list unchanged,
          // returns null and keeps the exception text in LastErrorMessage.
          try
          {
            // create ado.net
            C.oADONET = createADONET( _provider, _connectString ) ;
            // A null from createADONET fails here as an exception and is reported like any other
            // open failure.
            C.oADONET.Open() ;
            oADONET = C.oADONET ;
            Add( C ) ;
          }
          catch( Exception e )
          {
            LastErrorMessage = e.Message ;
            oADONET = null ;
            if ( C.oADONET != null )
              C.oADONET.Dispose();
            C = null;
          }
        }
      }
      finally
      {
        // The lock is released on every path, including an exception that is not caught above.
        Monitor.Exit( this ) ;
      }
      return oADONET ;
    }

    /// <summary>
    /// Close a ADO.NET connection. Free memory if reference counter reach zero
    /// </summary>
    /// <param name="connection"></param>
    public void CloseADONET( DbConnection _connection )
    {
      Monitor.Enter( this ) ;
      try
      {
        // A null connection is ignored. The return still passes through the finally block, so the
        // lock is released.
        if ( _connection == null )
          return ;

        T_SharedConnection C ;
        for( int j = 0;  j <= ( Count - 1 ); j++ ) 
        {
          C = this[j] as T_SharedConnection ;
          // Entries match by reference, so only a connection returned by OpenADONET is counted
          // down. Any other connection is left alone.
          if( C.oADONET == _connection )
          {
            C.iRef = C.iRef - 1;

            // The connection is closed and dropped only when the last holder releases it. Earlier
            // calls just lower the count.
            if( C.iRef <= 0 )
            {
              C.oADONET.Close();

              // Removing during the loop is only possible because the loop ends right after.
              this.RemoveAt( j ) ;
            }
            break;
          }
        }
      }
      finally
      {
        Monitor.Exit( this ) ;
      }
    }

    /// <summary>
    /// Construct a list containing the elements of a collection
    /// </summary>
    /// <param name="c">collection to copy</param>
    public T_SharedConnections( ICollection c ) : base( c )
    {
    }

    /// <summary>
    /// Construct an empty list with an initial capacity
    /// </summary>
    /// <param name="capacity">initial capacity</param>
    public T_SharedConnections( int capacity ) : base( capacity )
    {
    }

    /// <summary>
    /// Construct an empty list
    /// </summary>
    public T_SharedConnections()
    {
    }

    /// <summary>
    /// Create a new ADONET instance
    /// </summary>
    /// <param name="_provider">provider name</param>
    /// <param name="_connectString">connection string</param>
    /// <returns>DbConnection instance</returns>
    private DbConnection createADONET( String _provider, String _connectString )
    {
      DbProviderFactory factory;
      DbConnection result = null ;

      // GetFactory throws for a provider name that is not registered. OpenADONET turns that into
      // LastErrorMessage.
      factory = DbProviderFactories.GetFactory( _provider );
      if ( factory != null )
      {
        result = factory.CreateConnection() ;
      }
      if ( result != null )
      {
        result.ConnectionString = _connectString ;
      }
      return result;
    }
  }
}
#endregion T_SharedConnection

namespace LorlaRel.ADONET
{
  /// <summary>
  /// SharedConnection instance
  /// </summary>
  internal class T_SharedConnection
  {
    /// <summary>
    /// sName
    /// </summary>
    protected internal String   sName;

    /// <summary>
    /// iRef
    /// </summary>
    protected internal int      iRef   ;

    /// <summary>
    /// DbConnection
    /// </summary>
    protected internal DbConnection oADONET ;

  }
}

#region TGISDbAdoNet
namespace LorlaRel.ADONET
{
  /// <summary>
  /// ADO.NET integration class.
  /// </summary>
  public class TGISDbAdoNet : System.IDisposable
  {
    /// <summary>
    /// DbCursor
    /// </summary>
    public struct T_CursorDbAdoNet
    {
      /// <summary>
      ///  FCurInUse
      /// </summary>
      public bool FCurInUse ;

      /// <summary>
      ///  FSqlCommand
      /// </summary>
      public DbCommand FSqlCommand ;

      /// <summary>
      ///  FSqlDataReader
      /// </summary>
      public DbDataReader FSqlDataReader ;

      /// <summary>
      ///  FSqlSchemaTable
      /// </summary>
      public DataTable   FSqlSchemaTable ;

      /// <summary>
      ///  FSqlDataReaderEof
      /// </summary>
      public bool        FSqlDataReaderEof ;

      /// <summary>
      ///  FSqlGeometryFieldId
      /// </summary>
      public int         FSqlGeometryFieldId ;
    }

    private DbConnection    FSqlConnection  ;
    private DbTransaction   FSqlTransaction ;
    /// <summary>
    /// Prepared write commands live in three fixed slots, so command ids must be 0 to 2.
    /// </summary>
    private DbCommand[]     FSqlCommands    = new DbCommand[3];

    /// <summary>
    /// The cursors are structs and are always changed in place through the array index. Copying one
    /// to a local and changing that would not reach the array.
    /// </summary>
    private T_CursorDbAdoNet[] FCursorDB ;

    private String       FErrorMessage ;
    private T_SubDataType  FSqlGeometryType ;
    /// <summary>
    /// One unmanaged buffer is shared by all cursors. It is replaced on every geometry read and
    /// freed in Dispose.
    /// </summary>
    private IntPtr       FGeometryBuffer ;

    /// <summary>
    /// Construct a TGISDbAdoNet object
    /// </summary>
    public TGISDbAdoNet()
    {
      FSqlGeometryType = T_SubDataType.gisSubDataTypeUnknown ;
      FErrorMessage    = "" ;

      FGeometryBuffer = IntPtr.Zero ;
      FSqlConnection  = null ;
      // Cursor 0 exists from construction, so a single-cursor caller never needs cursorOpen.
      this.cursorOpen( 0 ) ;
    }

    /// <summary>
    /// Destroy a TGISDbAdoNet object
    /// </summary>
    public void  Dispose()
    {
      // Only the geometry buffer is released here. The shared connection is given back through
      // sqlDisconnect.
      if( FGeometryBuffer != IntPtr.Zero )
      {
        Marshal.FreeHGlobal( FGeometryBuffer ) ;
        FGeometryBuffer = IntPtr.Zero ;
      }
    }

    /// <summary>
    /// Return a text describing last error occured
    /// </summary>
    /// <param name="_error">last error</param>
    public void getLastErrorMsg( ref String _error )
    {
      _error = FErrorMessage ;
    }

    /// <summary>
    /// Open a new cursor
    /// </summary>
    /// <param name="_cursor">new cursor ID : should intially contain current number of cursor ( 0 at first )</param>
    public void cursorOpen( int _cursor )
    {
      // Resizing to _cursor + 1 keeps existing cursors when _cursor is the current count. A
      // smaller value would cut off the cursors above it.
      Array.Resize<T_CursorDbAdoNet>( ref FCursorDB, _cursor + 1 ) ;
      FCursorDB[_cursor].FCurInUse = true ;
      FCursorDB[_cursor].FSqlCommand = null;
    }

    /// <summary>
    /// Close a cursor
    /// </summary>
    /// <param name="_cursor">cursor ID</param>
    public void cursorClose( int _cursor )
    {
      int i;

      this.sqlQueryClose( _cursor ) ;

      // The cursor is marked free first so the trimming loop below can drop it.
      FCursorDB[_cursor].FCurInUse = false ;

      if( FCursorDB[_cursor].FSqlCommand != null )
      {
        FCursorDB[_cursor].FSqlCommand.Dispose();
        FCursorDB[_cursor].FSqlCommand = null;
      }

      // Unused cursors are cut only from the end, stopping at the first one in use. With cursors
      // 0, 1 and 2, closing 1 keeps the length at 3. Closing 2 afterwards drops both, leaving
      // length 1.
      for( i = ( FCursorDB == null ? 0 : FCursorDB.Length ) - 1 ;  i >= 0;  i-- )
      {
        if (!FCursorDB[i].FCurInUse)
        {
          if (FCursorDB[i].FSqlCommand != null)
          {
            FCursorDB[i].FSqlCommand.Dispose();
            FCursorDB[i].FSqlCommand = null;
          }
          Array.Resize<T_CursorDbAdoNet>(ref FCursorDB, i);
        }
        else break;
      }
    }

    /// <summary>
    /// Return the value of the id of the last open cursor.
    /// </summary>
    /// <returns>Last open cursor</returns>
    public int getLastCursor()
    {
      // This gives -1 once every cursor, including 0, has been closed.
      return ( FCursorDB == null ? 0 : FCursorDB.Length ) - 1 ;
    }

    /// <summary>
    /// Connect to an ADO.NET database
    /// </summary>
    /// <param name="_connectStr">Connection connectString</param>
    /// <param name="_provider">Connection provider</param>
    /// <returns>0:Ok  1:Not possible to connect to DB server</returns>
    public int sqlConnect( String _connectStr, String _provider )
    {
      int result = __Global.ADONET_ERROR;
      // Any share held from an earlier connect is given back before the new one is taken.
      this.sqlDisconnect();
      FSqlConnection = __Global.ADONETSharedConnections().OpenADONET( _connectStr, _provider ) ;
      FErrorMessage  = __Global.ADONETSharedConnections().LastErrorMessage ;
      // Success needs both a connection and an Open state. On failure the message copied from the
      // shared list explains why.
      if ( ( FSqlConnection != null ) && ( FSqlConnection.State == ConnectionState.Open ) ) result = __Global.ADONET_OK;
      return result;
    }

    /// <summary>
    /// Disconnect from an DB database
    /// </summary>
    public void sqlDisconnect()
    {
      __Global.ADONETSharedConnections().CloseADONET( FSqlConnection );
      FSqlConnection = null ;
    }

    /// <summary>
    /// Start a new transaciton on the database
    /// </summary>
    public void sqlTransactStart()
    {
      // Only commands run after this call are bound to the transaction, because sqlQueryOpen,
      // sqlExec and sqlTablePost set it on each command.
      FSqlTransaction = FSqlConnection.BeginTransaction( System.Data.IsolationLevel.ReadCommitted ) ;
    }

    /// <summary>
    /// Transaction commit to database
    /// </summary>
    public void sqlTransactCommit()
    {
      if ( FSqlTransaction != null )
      {
        FSqlTransaction.Commit() ;
        FSqlTransaction = null ;
      }
    }

    /// <summary>
    /// Transaction rollback
    /// </summary>
    public void sqlTransactRollback()
    {
      if ( FSqlTransaction != null )
      {
        FSqlTransaction.Rollback() ;
        FSqlTransaction = null ;
      }
    }

    /// <summary>
    /// Open a new SQL query.
    /// </summary>
    /// <param name="_query">SQL statement</param>
    /// <param name="_cursor">SQL cursor containing the resulting connection</param>
    /// <returns>0:Ok 1:Error : the query failed</returns>
    public int sqlQueryOpen( String _query, int _cursor )
    {
      int result = __Global.ADONET_ERROR;
      try
      {
        // The cursor's previous reader and command are released first, so one cursor never holds
        // two live readers.
        this.sqlQueryClose( _cursor );

        FCursorDB[_cursor].FSqlCommand              = FSqlConnection.CreateCommand();
        FCursorDB[_cursor].FSqlCommand.CommandType  = CommandType.Text ;
        FCursorDB[_cursor].FSqlCommand.CommandText  = _query ;
        FCursorDB[_cursor].FSqlCommand.Transaction  = FSqlTransaction ;

        // A shared connection closed elsewhere is reopened before the query runs.
        if( FCursorDB[_cursor].FSqlCommand.Connection.State != ConnectionState.Open )
          FSqlConnection.Open();
        
        // The query runs here and the cursor is left on the first row, or at end for an empty
        // result. Any failure returns 1 with the message kept.
        this.sqlQueryMoveFirst( _cursor );
          
        result = __Global.ADONET_OK;
      }
      catch( Exception e )
      {
        FErrorMessage = e.Message ;
      }
      return result ;
    }

    /// <summary>
    /// Close a query
    /// </summary>
    /// <param name="_cursor">SQL cursor</param>
    public void sqlQueryClose( int _cursor )
    {
      // End-of-rows is set before anything is released, so field reads on a closed cursor give
      // null.
      FCursorDB[_cursor].FSqlDataReaderEof = true ;
      if( FCursorDB[_cursor].FSqlDataReader != null )
      {
        FCursorDB[_cursor].FSqlDataReader.Close() ;
        FCursorDB[_cursor].FSqlDataReader.Dispose();
        FCursorDB[_cursor].FSqlDataReader = null;
      }

      if( FCursorDB[_cursor].FSqlCommand != null )
      {
        FCursorDB[_cursor].FSqlCommand.Dispose();
        FCursorDB[_cursor].FSqlCommand = null;
      }
      // The cached schema belongs to the closed query and is cleared so the next query reads its
      // own.
      FCursorDB[_cursor].FSqlSchemaTable = null ;
      FCursorDB[_cursor].FSqlGeometryFieldId = 0 ;
    }

    /// <summary>
    /// Process the first record of the SQL query
    /// </summary>
    /// <param name="_cursor">SQL cursor</param>
    public void sqlQueryMoveFirst( int _cursor )
    {

      // The query runs only when there is no reader yet. A second call on an open query does not
      // rewind it.
      if( FCursorDB[_cursor].FSqlDataReader == null )
      {  
        FCursorDB[_cursor].FSqlDataReader = FCursorDB[_cursor].FSqlCommand.ExecuteReader() ;
        this.sqlQueryMoveNext( _cursor );
      }
    }

    /// <summary>
    /// Process the next record of the SQL query
    /// </summary>
    /// <param name="_cursor">SQL cursor</param>
    public void sqlQueryMoveNext( int _cursor )
    {
      try
      {
        if( FCursorDB[_cursor].FSqlDataReader != null )
        {
          // Read returns false past the last row, which sets end-of-rows.
          FCursorDB[_cursor].FSqlDataReaderEof =
            !( FCursorDB[_cursor].FSqlDataReader.Read());
        }
        else
        {
          FCursorDB[_cursor].FSqlDataReaderEof = true ;
        }
      }
      catch (Exception e)
      {
        // Unlike the field readers, a read error is recorded and then thrown on to the caller.
        FErrorMessage = e.Message;
        throw;
      }
    }

    /// <summary>
    /// Is the end of SQL query
    /// </summary>
    /// <param name="_eof">0:NO   1:YES  1:ERROR</param>
    /// <param name="_cursor">SQL cursor</param>
    public void sqlQueryEof( ref int _eof, int _cursor )
    {
      // A cursor with no reader also counts as at end.
      if( FCursorDB[_cursor].FSqlDataReaderEof || ( FCursorDB[_cursor].FSqlDataReader == null ) )
      {
        _eof = 1 ;
      }
      else
      {
        _eof = 0 ;
      }
    }

    /// <summary>
    /// Get a field value of the current row.
    /// </summary>
    /// <param name="_name">Field name</param>
    /// <param name="_val">field value</param>
    /// <param name="_cursor">SQL cursor</param>
    public void sqlQueryGetField( String _name, ref object _val, int _cursor )
    {
      try
      {
        // A database NULL comes back as DBNull.Value. A plain null means end of rows or an error.
        if (!FCursorDB[_cursor].FSqlDataReaderEof)
        {
          _val = FCursorDB[_cursor].FSqlDataReader[_name];
        }
        else
        {
          _val = null;
        }
      }
      catch (Exception e)
      {
        _val = null;
        FErrorMessage = e.Message;
      }
    }

    /// <summary>
    /// Get a field value of the current row.
    /// </summary>
    /// <param name="_id">Field ID</param>
    /// <param name="_val">Field value</param>
    /// <param name="_cursor">SQL cursor</param>
    public void sqlQueryGetField( int _id, ref object _val, int _cursor )
    {
      try
      {
        if (!FCursorDB[_cursor].FSqlDataReaderEof)
        {
          _val = FCursorDB[_cursor].FSqlDataReader[_id];
        }
        else
        {
          _val = null;
        }
      }
      catch (Exception e)
      {
        _val = null;
        FErrorMessage = e.Message;
      }
    }

    /// <summary>
    /// Return the ID of a field in the current row from its name
    /// </summary>
    /// <param name="_name">Field name</param>
    /// <param name="_id">Field ID</param>
    /// <param name="_cursor">SQL cursor</param>
    public void sqlQueryGetFieldId( String _name, ref int _id, int _cursor )
    {
      try
      {
        int i ;
        if( FCursorDB[_cursor].FSqlDataReader != null )
        {
          // The schema table is fetched once per query and reused until sqlQueryClose.
          if( FCursorDB[_cursor].FSqlSchemaTable == null )
            FCursorDB[_cursor].FSqlSchemaTable =
              FCursorDB[_cursor].FSqlDataReader.GetSchemaTable() ;
          _id = -1 ;
          for( i = 0; i < FCursorDB[_cursor].FSqlDataReader.FieldCount; i++ )
          {
            // Names match without regard to case and the first match wins. -1 means no match.
            if( string.Compare( FCursorDB[_cursor].FSqlSchemaTable.Rows[i]["ColumnName"].ToString(), _name, true ) == 0 )
            {
              _id = i ;
              break ;
            }
          }
        }
        else
        {
          _id = -1 ;
        }
      }
      catch (Exception e)
      {
        _id = -1 ;
        FErrorMessage = e.Message;
      }
    }

    /// <summary>
    /// Get a record containing a LorlaRel Geometry
    /// </summary>
    /// <param name="_name">Geometry name</param>
    /// <param name="_size">Geometry size</param>
    /// <param name="_val">Geometry value</param>
    /// <param name="_cursor">SQL cursor</param>
    /// <returns>0- OK, 1 - Error, 2 - Warning </returns>
    public int sqlQueryGetGeometry( String _name, ref int _size, ref IntPtr _val, int _cursor)
    {
      int result = __Global.ADONET_OK ;

      // A stored id of 0 means not looked up yet, so a geometry column at position 0 is looked up
      // again on every call. A failed lookup stores -1, which is not retried.
      if( FCursorDB[_cursor].FSqlGeometryFieldId == 0 )
      {
        sqlQueryGetFieldId( _name, ref FCursorDB[_cursor].FSqlGeometryFieldId, _cursor );
      }

      // Each call frees the previous buffer, so a pointer returned earlier, from any cursor,
      // becomes invalid on the next call.
      if( FGeometryBuffer != IntPtr.Zero )
      {
        Marshal.FreeHGlobal( FGeometryBuffer ) ;
        FGeometryBuffer = IntPtr.Zero;
      }
      byte[] buffer;
      switch (FSqlGeometryType)
      {
        case T_SubDataType.gisSubDataTypeSqlGeometry:
        case T_SubDataType.gisSubDataTypeSqlGeography:
          // These sub-types require the SqlClient provider. With any other reader this cast throws
          // out of the method uncaught.
          buffer = ((System.Data.SqlClient.SqlDataReader)FCursorDB[_cursor].FSqlDataReader).GetSqlBytes(FCursorDB[_cursor].FSqlGeometryFieldId).Buffer;
          break;
        case T_SubDataType.gisSubDataTypeImage:
          // A value that is not a byte array, including DBNull, gives a zero size and a zero
          // pointer.
          object val = null;
          sqlQueryGetField(FCursorDB[_cursor].FSqlGeometryFieldId, ref val, _cursor);
          buffer = val as byte[]; 
          break;
        // Without setGeometryType nothing is read, and the result is the warning code 2.
        default:
          _val = IntPtr.Zero;
          _size = 0;
          result = __Global.ADONET_WARNING;
          FErrorMessage = "Warning : SqlGeometryType is Unknown";
          return result;
      }

      // The bytes are copied into unmanaged memory that this object owns. The caller must not free
      // it.
      if( buffer != null )
      {
        _size   = buffer.Length ;
        FGeometryBuffer = Marshal.AllocHGlobal( _size );
        Marshal.Copy( buffer, 0, FGeometryBuffer, _size );
        _val   = FGeometryBuffer ;
      }
      else
      {
        _val   = IntPtr.Zero ;
        _size  = 0;
        FGeometryBuffer = IntPtr.Zero ;
      }
      return result;
    }

    /// <summary>
    /// Return the number of fields in the current row
    /// </summary>
    /// <param name="_count">number of fields</param>
    /// <param name="_cursor">SQL cursor</param>
    public void sqlQueryGetFieldsCount( ref int _count, int _cursor )
    {
      if( FCursorDB[_cursor].FSqlDataReader != null )
      {
        _count = FCursorDB[_cursor].FSqlDataReader.FieldCount ;
      }
      else
      {
        _count = 0 ;
      }
    }

    /// <summary>
    /// Return the information about a field in the current row
    /// </summary>
    /// <param name="_index">Field ID</param>
    /// <param name="_name">Field name</param>
    /// <param name="_type">Field type</param>
    /// <param name="_size">Field size</param>
    /// <param name="_prec">Field precision</param>
    /// <param name="_scale">Field scale</param>
    /// <param name="_cursor">SQL cursor</param>
    public void sqlQueryGetFieldInfo( int _index, ref String _name, ref T_DataType _type, ref int _size, ref int _prec, ref int _scale, int _cursor)
    {
      if( FCursorDB[_cursor].FSqlDataReader != null )
      {
        if( FCursorDB[_cursor].FSqlSchemaTable == null )
          FCursorDB[_cursor].FSqlSchemaTable =
            FCursorDB[_cursor].FSqlDataReader.GetSchemaTable() ;
        _name  = FCursorDB[_cursor].FSqlSchemaTable.Rows[_index]["ColumnName"].ToString() ;
        // Each of these schema values must be numeric text. An empty one makes int.Parse throw out
        // of this method.
        _size  = int.Parse( FCursorDB[_cursor].FSqlSchemaTable.Rows[_index]["ColumnSize"].ToString() ) ;
        _prec  = int.Parse( FCursorDB[_cursor].FSqlSchemaTable.Rows[_index]["NumericPrecision"].ToString() ) ;
        _scale = int.Parse( FCursorDB[_cursor].FSqlSchemaTable.Rows[_index]["NumericScale"].ToString() ) ;

        if( _scale == 255 ) _scale = 0 ;
        
        Type fieldType = FCursorDB[_cursor].FSqlDataReader.GetFieldType(_index);
        TypeCode fieldCode = Type.GetTypeCode(fieldType);
        switch (fieldCode)
        {
          case TypeCode.Char:
          case TypeCode.String:
            _type = T_DataType.gisDataTypeString; 
            break;
          case TypeCode.Byte:
          case TypeCode.Int16:
          case TypeCode.UInt16:
          case TypeCode.SByte:
            _type = T_DataType.gisDataTypeSmallInt;
            break;
          case TypeCode.Int32:
          case TypeCode.UInt32:
            _type = T_DataType.gisDataTypeInteger;
            break;
          case TypeCode.Int64:
          case TypeCode.UInt64:
            _type = T_DataType.gisDataTypeLargeInt;
            break;
          case TypeCode.Decimal:
          case TypeCode.Double:
          case TypeCode.Single:
            _type = T_DataType.gisDataTypeFloat;
            break;
          case TypeCode.Boolean:
            _type = T_DataType.gisDataTypeBoolean;
            break;
          case TypeCode.DateTime:
            _type = T_DataType.gisDataTypeDateTime;
            break;
          case TypeCode.Object:
            _type = T_DataType.gisDataTypeObject;
            break;
          default:
            _type = T_DataType.gisDataTypeUnknown;
            break;
        }
        if ((_type == T_DataType.gisDataTypeUnknown || _type == T_DataType.gisDataTypeObject) && fieldType != null)
        {
          if (fieldType.Equals(typeof(byte[])) || fieldType.Equals(typeof(System.Data.SqlTypes.SqlBinary)))
            _type = T_DataType.gisDataTypeBlob;
          else if (fieldType.Equals(typeof(System.Data.SqlTypes.SqlGuid)))
            _type = T_DataType.gisDataTypeUnknown;
          else if (fieldType.Equals(typeof(System.Data.SqlTypes.SqlBoolean)))
            _type = T_DataType.gisDataTypeBoolean;
          else if (fieldType.Equals(typeof(System.Data.SqlTypes.SqlDateTime)))
            _type = T_DataType.gisDataTypeDateTime;
          else if (fieldType.Equals(typeof(System.Data.SqlTypes.SqlDecimal)))
            _type = T_DataType.gisDataTypeInteger;
          else if (fieldType.Equals(typeof(System.Data.SqlTypes.SqlDouble)) || fieldType.Equals(typeof(System.Data.SqlTypes.SqlSingle)))
            _type = T_DataType.gisDataTypeFloat;
          else if (fieldType.Equals(typeof(System.Data.SqlTypes.SqlInt16)) || fieldType.Equals(typeof(System.Data.SqlTypes.SqlByte)))
            _type = T_DataType.gisDataTypeSmallInt;
          else if (fieldType.Equals(typeof(System.Data.SqlTypes.SqlInt32)))
            _type = T_DataType.gisDataTypeInteger;
          else if (fieldType.Equals(typeof(System.Data.SqlTypes.SqlInt64)))
            _type = T_DataType.gisDataTypeLargeInt;
          else if (fieldType.Equals(typeof(System.Data.SqlTypes.SqlMoney)))
            _type = T_DataType.gisDataTypeFloat;
          else if (fieldType.Equals(typeof(System.Data.SqlTypes.SqlString)))
            _type = T_DataType.gisDataTypeString;
        }
        // Unbounded text columns report Int32.MaxValue as their size. They are given 1999 so
        // callers get a finite width.
        if (_type == T_DataType.gisDataTypeString && _size >= Int32.MaxValue)
           _size = 1999; 
      }
    }

    /// <summary>
    /// Execute an SQL statement
    /// </summary>
    /// <param name="_command">Sql command</param>
    /// <returns>0:OK 1:Unexpected error</returns>
    public int sqlExec( String _command )
    {
      DbCommand oSqlCmd ;
      int result = __Global.ADONET_ERROR ;

      // An empty command returns 1 without setting a message.
      if( ( _command == null ) || ( _command.Length == 0 ) )
      {
        return result ;
      }
      oSqlCmd = FSqlConnection.CreateCommand();
      oSqlCmd.CommandText = _command ;
      oSqlCmd.Transaction = FSqlTransaction ;
      // The provider's default timeout is multiplied by ten, for example 30 seconds becomes 300.
      oSqlCmd.CommandTimeout *= 10 ;
      try
      {
        oSqlCmd.ExecuteNonQuery() ;
        oSqlCmd.Dispose();
        oSqlCmd = null ;
        result = __Global.ADONET_OK ;
      }
      catch (Exception e)
      {
        FErrorMessage = e.Message;
        oSqlCmd.Dispose();
      }
      return result ;
    }

    /// <summary>
    /// Prepare a SQL command to be executed
    /// </summary>
    /// <param name="_id">new SQL command ID : should intially contain current number of SQL commands ( 0 at first )</param>
    /// <param name="_query">SQL statement</param>
    public void sqlTablePrepare( int _id, String _query )
    {
      // An existing command in the slot is reused with its parameters cleared, so preparing again
      // replaces the query.
      if (FSqlCommands[_id] == null)
      {
        FSqlCommands[_id] = FSqlConnection.CreateCommand();
        FSqlCommands[_id].Parameters.Clear();
        FSqlCommands[_id].CommandType = CommandType.Text;
        FSqlCommands[_id].CommandText = _query;
      }
      else
      {
        FSqlCommands[_id].Parameters.Clear() ;
        FSqlCommands[_id].CommandType = CommandType.Text ;
        FSqlCommands[_id].CommandText = _query ;
      }
    }

    /// <summary>
    /// Test if a SQL command has been prepared
    /// </summary>
    /// <param name="_id">SQL command ID</param>
    /// <param name="_prepared">0:NO 1:YES</param>
    public void sqlTablePrepared( int _id, ref int _prepared )
    {
      if( FSqlCommands[_id] != null )
      {
        _prepared = 1 ;
      }
      else
      {
        _prepared = 0 ;
      }
    }

    /// <summary>
    /// Close a SQL command
    /// </summary>
    /// <param name="_id">SQL command ID</param>
    public void sqlTableClose( int _id )
    {
      if( FSqlCommands[_id] != null )
      {
        FSqlCommands[_id].Dispose();
        FSqlCommands[_id] = null;
      }
    }

    /// <summary>
    /// Add a new parameter to query column name
    /// </summary>
    /// <param name="_id">SQP command ID</param>
    /// <param name="_name">Parameter name</param>
    /// <param name="_type">Parameter type</param>
    /// <param name="_subtype">Parameter subtype</param>
    /// <param name="_size">Parameter size</param>
    public void sqlTableCreateParam( int _id, String _name, T_DataType _type, T_SubDataType _subtype, int _size )
    {
      if (FSqlCommands[_id] == null)
        return;

      DbParameter parameter = FSqlCommands[_id].CreateParameter();
      String TypeName;

      // Each field type maps to a generic DbType. Types not listed leave the provider's default.
      switch (_type)
      {
        case T_DataType.gisDataTypeString:
          parameter.DbType = DbType.String;
          break;
        case T_DataType.gisDataTypeSmallInt:
          parameter.DbType = DbType.Int16;
          break;
        case T_DataType.gisDataTypeInteger:
          parameter.DbType = DbType.Int32;
          break;
        case T_DataType.gisDataTypeLargeInt:
          parameter.DbType = DbType.Decimal;
          break;
        case T_DataType.gisDataTypeFloat:
          parameter.DbType = DbType.Double;
          break;
        case T_DataType.gisDataTypeBoolean:
          parameter.DbType = DbType.Boolean;
          break;
        case T_DataType.gisDataTypeDateTime:
          parameter.DbType = DbType.DateTime;
          break;
        case T_DataType.gisDataTypeGIS:
          // The user-defined type name applies only to SqlClient parameters. Other providers get
          // the parameter with no type set.
          switch (_subtype)                                     
          {
            case T_SubDataType.gisSubDataTypeSqlGeography:
              if (parameter is System.Data.SqlClient.SqlParameter)
                (parameter as System.Data.SqlClient.SqlParameter).UdtTypeName = "geography";
              break;
            case T_SubDataType.gisSubDataTypeSqlGeometry:
              if (parameter is System.Data.SqlClient.SqlParameter)
                (parameter as System.Data.SqlClient.SqlParameter).UdtTypeName = "geometry";
              break;
          }
          break;
        case T_DataType.gisDataTypeMemo:
          parameter.DbType = DbType.String;
          if (parameter is System.Data.SqlClient.SqlParameter)
            (parameter as System.Data.SqlClient.SqlParameter).SqlDbType = SqlDbType.Text;
          break;
        case T_DataType.gisDataTypeBlob:
          parameter.DbType = DbType.Binary;
          Type type = parameter.GetType();
          if (type != null)
          {
            TypeName = type.ToString();

            // Provider parameter types are matched by name and set by reflection, so this library
            // needs no reference to those providers.
            switch (TypeName)
            {
              case "System.Data.SqlServerCe.SqlCeParameter":
                 System.Reflection.PropertyInfo sqlDbTypeProperty = type.GetProperty("SqlDbType");
                  if (sqlDbTypeProperty != null)
                            sqlDbTypeProperty.SetValue(parameter, SqlDbType.Image, null);
                  break;
              case "System.Data.OracleClient.OracleParameter":
                System.Reflection.PropertyInfo oracleTypeProperty = type.GetProperty("OracleType");
                if (oracleTypeProperty != null)
                {
                  type = oracleTypeProperty.PropertyType;
                  oracleTypeProperty.SetValue(parameter, Enum.Parse(type, "Blob"), null);
                }
                break;
              }
          }
          break;
        case T_DataType.gisDataTypeUnknown:
        default:
          break;
      }
      parameter.ParameterName = _name;
      // Every new parameter starts as DBNull, so one never set sends NULL.
      parameter.Value = System.DBNull.Value ;
      FSqlCommands[_id].Parameters.Add(parameter);
    }

    /// <summary>
    /// String conversion:Convert a column value form SIQLite-LorlaRel to a column value aceptable to SQL Server format
    /// </summary>
    /// <param name="_id">SQP command ID</param>
    /// <param name="_name">Parameter name</param>
    /// <param name="_value">Value to convert</param>
    public void sqlTableSetParamString( int _id, String _name, object _value )
    {
      if( ( _name == null ) || ( _name.Length == 0 ) || ( FSqlCommands[_id] == null ) )
      {
        return ;
      }

      // Only a byte array is accepted, decoded as UTF-8. Anything else, or an empty array, sends
      // NULL instead of an empty string.
      if( !( _value is Byte[] ) || ( ( (Byte[]) _value ).Length == 0 ) )
        FSqlCommands[_id].Parameters[_name].Value = System.DBNull.Value ;
      else
        FSqlCommands[_id].Parameters[_name].Value = System.Text.Encoding.UTF8.GetString( _value as Byte[] );
    }

    /// <summary>
    /// Map a value to a column 
    /// </summary>
    /// <param name="_id">SQP command ID</param>
    /// <param name="_name">Parameter name</param>
    /// <param name="_value">Value to convert</param>
    public void sqlTableSetParamValue( int _id, String _name, object _value )
    {
      if (FSqlCommands[_id] == null)
        return;

      try
      { 
        // A double given to a DateTime parameter is read as an OLE Automation date, where 1.0 is
        // one day and 0.5 is twelve hours.
        if (_value == null)
            FSqlCommands[_id].Parameters[_name].Value = System.DBNull.Value;
        else if ((FSqlCommands[_id].Parameters[_name].DbType == System.Data.DbType.DateTime) && (_value is double))
            FSqlCommands[_id].Parameters[_name].Value = DateTime.FromOADate((double)_value);
        else
            FSqlCommands[_id].Parameters[_name].Value = _value;
      }
      catch (Exception e)
      {
        FErrorMessage = e.Message;
      }
    }

    /// <summary>
    /// Encode a LorlaRel shape to a format aceptable by  SQL Server format
    /// </summary>
    /// <param name="_id">SQP command ID</param>
    /// <param name="_name">Shape name</param>
    /// <param name="_buffer">Shape buffer</param>
    public int sqlTableSetGeometry( int _id, String _name, object _buffer )
    {
      int result = __Global.ADONET_ERROR;
      if (FSqlCommands[_id] == null)
        return result;

      try
      {
        // Size follows the byte array length, for example 0 for anything that is not a byte array.
        FSqlCommands[_id].Parameters[_name].Size = (_buffer is Byte[] == false ? 0 : ((Byte[])_buffer).Length);
 
        FSqlCommands[_id].Parameters[_name].Value = _buffer ;
        result = __Global.ADONET_OK;
      }
      catch( Exception e )
      {
        FErrorMessage = e.Message ;
        if ( FSqlCommands[_id].Parameters.Contains( _name ) )
          FSqlCommands[_id].Parameters[_name].Value = System.DBNull.Value ;
      }
      return result;
    }

    /// <summary>
    /// Execute the current sql command. The extected query should not return any row.
    /// </summary>
    /// <param name="_id">SQP command ID</param>
    public int sqlTablePost( int _id )
    {
      int result = __Global.ADONET_ERROR;
      if ( FSqlCommands[_id] != null )
      {
        try
        {
          // A closed shared connection is reopened before the command runs. Parameter values stay
          // set after posting.
          if ( FSqlCommands[_id].Connection.State != ConnectionState.Open )
            FSqlConnection.Open();
          FSqlCommands[_id].Transaction = FSqlTransaction ;
          FSqlCommands[_id].ExecuteNonQuery();
          result = __Global.ADONET_OK;
        }
        catch( Exception e )
        {
          FErrorMessage = e.Message;
        }
       }
       return result;
    }

    /// <summary>
    /// Set GIS geometry type
    /// </summary>
    /// <param name="_type">GIS type</param>
    /// <returns>0 - OK, 1 - Error</returns>
    public int setGeometryType(T_SubDataType _type)
    {
      int result = __Global.ADONET_OK;
      // The type applies to geometry reads on every cursor of this object. The result is always 0.
      FSqlGeometryType = _type;
      return result;
    }
  }
}
#endregion TGISDbAdoNet
