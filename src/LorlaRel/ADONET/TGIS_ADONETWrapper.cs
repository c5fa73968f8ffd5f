using System;
using System.Reflection;

namespace LorlaRel.ADONET
{
  /// <summary>
  ///   Ado.NET for LorlaRel Developer Kernel.
  /// </summary>
  public static class TGIS_ADONETWrapper
  {
    /// <summary>
    ///   Initialize library.
    /// </summary>
    /// <return>
    ///   Handle to db object.
    /// </return>
    public static TGISDbAdoNet _initialize(

    )
    {
      // Each call makes a separate database object, and each one needs its own _finalize.
      TGISDbAdoNet res; 

      res = new TGISDbAdoNet(
      );

      // Keeps the new instance reachable up to this point so it cannot be collected before it is
      // handed back to the caller.
      GC.KeepAlive(res);

      return res;
    }

    /// <summary>
    ///   Finalize library.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    public static void _finalize(
      TGISDbAdoNet _handle
    )
    {
      // A null handle is accepted and ignored, so finalizing twice or finalizing a failed
      // initialize does not throw.
      if( _handle != null )
      {
        // Disposal runs only when the type implements IDisposable; otherwise finalizing does
        // nothing beyond the null check.
        if( _handle is IDisposable )
          ((IDisposable)_handle).Dispose();
        // Clears only the local parameter; the caller's reference is left as is and must not be
        // used after this call.
        _handle = null;
      }
    }

    /// <summary>
    ///   Get wapper version.
    /// </summary>
    /// <return>
    ///   Return current version. If version &lt;= 0 problem occurred.
    /// </return>
    public static double _getVersion( 

    )
    {
      Assembly MyAssembly;
      double res ;
      // 1.0 is the version reported whenever the spatial types assembly is present.
      res = 1.0d ;
      try
      {
        // Only tests that the spatial types assembly can be found; nothing from it is used here. A
        // missing assembly gives null or throws, and both cases turn the result to -1.
        MyAssembly = Assembly.LoadWithPartialName("Microsoft.SqlServer.Types");
        if( MyAssembly == null )
          res = -1.0d;
      }
      catch
      {
        // Any failure while loading is reported as the negative version rather than thrown, so
        // callers can test for a value of 0 or less.
        res = -1.0d;
      }

      return res;
    }

    /// <summary>
    ///   Get last error.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_error">
    ///   get error message
    /// </param>
    public static void _getLastErrorMsg(
      TGISDbAdoNet _handle,
      ref string   _error  
    )
    {
      // Every entry point below passes the handle straight through with no null check, so a null
      // handle gives a NullReferenceException.
      _handle.getLastErrorMsg(
        ref _error
      );
    }

    /// <summary>
    ///   Open cursor.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_cursor">
    ///   cursor
    /// </param>
    public static void _cursorOpen(
      TGISDbAdoNet _handle,
      int          _cursor  
    )
    {
      // Cursors are plain integers chosen by the caller, so the same number must be used for open,
      // query, move and close on one result set.
      _handle.cursorOpen(
        _cursor
      );
    }

    /// <summary>
    ///   Close cursor.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_cursor">
    ///   cursor
    /// </param>
    public static void _cursorClose(
      TGISDbAdoNet _handle,
      int          _cursor  
    )
    {
      _handle.cursorClose(
        _cursor
      );
    }

    /// <summary>
    ///   Connect with database.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_connectStr">
    ///   connection string
    /// </param>
    /// <return>
    ///   0 if ok
    /// </return>
    /// <remarks>
    ///   On error use sqlGetLastErrorMsg for details.
    /// </remarks>
    public static int _sqlConnect(
      TGISDbAdoNet _handle    ,
      string       _connectStr
    )
    {
      // Returns 0 on success; any other value means the connection failed, and details are read
      // with _getLastErrorMsg.
      return _handle.sqlConnect(
        _connectStr
      );
    }

    /// <summary>
    ///   Disconnect from database.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    public static void _sqlDisconnect(
      TGISDbAdoNet _handle
    )
    {
      _handle.sqlDisconnect(

      );
    }

    /// <summary>
    ///   Start transaction for update (not all sql servers accept it).
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    public static void _sqlTransactUpdateStart(
      TGISDbAdoNet _handle
    )
    {
      // Start and commit must be paired on the same handle; the commit call comes from
      // _sqlTransactUpdateCommit.
      _handle.sqlTransactUpdateStart(

      );
    }

    /// <summary>
    ///   Commit transaction for update (not all sql servers accept it).
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    public static void _sqlTransactUpdateCommit(
      TGISDbAdoNet _handle
    )
    {
      _handle.sqlTransactUpdateCommit(

      );
    }

    /// <summary>
    ///   Start transaction for restructuring (not all sql servers accept
    ///   it, so each operation should be executed separately).
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    public static void _sqlTransactRestructStart(
      TGISDbAdoNet _handle
    )
    {
      // Servers that reject restructuring transactions still need each restructuring step run as
      // its own command.
      _handle.sqlTransactRestructStart(

      );
    }

    /// <summary>
    ///   Commit transaction for restructuring.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    public static void _sqlTransactRestructCommit(
      TGISDbAdoNet _handle
    )
    {
      _handle.sqlTransactRestructCommit(

      );
    }

    /// <summary>
    ///   Open sql query.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_query">
    ///   SQL query
    /// </param>
    /// <param name="_cursor">
    ///   new cursor id
    /// </param>
    /// <return>
    ///   0 if ok
    /// </return>
    public static int _sqlQueryOpen(
      TGISDbAdoNet _handle,
      string       _query,
      int          _cursor
    )
    {
      // The cursor number given here names the new result set; reading fields, moving and checking
      // EOF all refer back to it.
      return _handle.sqlQueryOpen(
        _query, _cursor
      );
    }

    /// <summary>
    ///   Close sql query.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_cursor">
    ///   cursor id
    /// </param>
    public static void _sqlQueryClose(
      TGISDbAdoNet _handle,
      int          _cursor  
    )
    {
      _handle.sqlQueryClose(
        _cursor
      );
    }

    /// <summary>
    ///   Move cursor to the first position.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_cursor">
    ///   cursor id
    /// </param>
    public static void _sqlQueryMoveFirst(
      TGISDbAdoNet _handle,
      int          _cursor
    )
    {
      _handle.sqlQueryMoveFirst(
        _cursor
      );
    }

    /// <summary>
    ///   Move cursor to the next row.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_cursor">
    ///   cursor id
    /// </param>
    public static void _sqlQueryMoveNext(
      TGISDbAdoNet _handle,
      int         _cursor
    )
    {
      _handle.sqlQueryMoveNext(
        _cursor
      );
    }

    /// <summary>
    ///   Check if EOF was reached.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_cursor">
    ///   cursor id
    /// </param>
    /// <return>
    ///   true is EOF was reached
    /// </return>
    public static int _sqlQueryEof(
      TGISDbAdoNet _handle,
      int          _cursor
    )
    {
      // The result is an int, not a bool; it is passed back exactly as the db object returns it.
      return _handle.sqlQueryEof(
        _cursor
      );
    }

    /// <summary>
    ///   Get field value from SQL query.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_name">
    ///   field name
    /// </param>
    /// <param name="_cursor">
    ///   cursor id
    /// </param>
    /// <param name="_val">
    ///   requested value
    /// </param>
    public static void _sqlQueryGetField(
      TGISDbAdoNet _handle,
      string       _name,
      int          _cursor,
      ref object   _val
    )
    {
      // The value comes back as an object whose runtime type depends on the field, so the caller
      // must convert it.
      _val = _handle.sqlQueryGetField(
        _name, _cursor
      );
    }

    /// <summary>
    ///   Get field Id from SQL query (important if field name is not
    ///   unique).
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_name">
    ///   field name
    /// </param>
    /// <param name="_cursor">
    ///   cursor id
    /// </param>
    /// <returns>
    ///   field number. &lt;0 if problem
    /// </returns>
    public static int _sqlQueryGetFieldId(
      TGISDbAdoNet _handle,
      string       _name,
      int          _cursor
    )
    {
      // Returns a negative value when the field cannot be resolved; check it before passing the id
      // to _sqlQueryGetFieldById.
      return _handle.sqlQueryGetFieldId(
        _name, _cursor
      );
    }

    /// <summary>
    ///   Get field value from SQL query (useful if field names are not
    ///   unique).
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_id">
    ///   field id
    /// </param>
    /// <param name="_cursor">
    ///   cursor id
    /// </param>
    /// <param name="_val">
    ///   requested value
    /// </param>
    public static void _sqlQueryGetFieldById(
      TGISDbAdoNet _handle,
      int          _id    ,
      int          _cursor,
      ref object   _val
    )
    {
      // Reading by id picks one column when several share the same name.
      _val = _handle.sqlQueryGetFieldById(
        _id, _cursor
      );
    }

    /// <summary>
    ///   Get geometry field value from SQL query in WKB format (after
    ///   making use of this buffer use free method).
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_name">
    ///   field name
    /// </param>
    /// <param name="_cursor">
    ///   cursor id
    /// </param>
    /// <param name="_size">
    ///   requested buffer size
    /// </param>
    /// <param name="_val">
    ///   requested buffer;
    /// </param>
    public static void _sqlQueryGetGeometryWKB(
      TGISDbAdoNet _handle,
      string       _name  ,
      int          _cursor,
      ref int      _size  ,
      ref IntPtr   _val
    )
    {
      // The buffer comes back as an unmanaged pointer with its length in _size; the caller must
      // release it with the free method after use.
      _handle.sqlQueryGetGeometryWKB(
        _name, _cursor,
        ref _size, ref _val
      );
    }

    /// <summary>
    ///   Get geometry field value from SQL query in SHape format (after
    ///   making use of this buffer use free method).
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_name">
    ///   field name
    /// </param>
    /// <param name="_cursor">
    ///   cursor id
    /// </param>
    /// <param name="_size">
    ///   requested buffer size
    /// </param>
    /// <param name="_val">
    ///   requested buffer;
    /// </param>
    public static void _sqlQueryGetGeometrySHP(
      TGISDbAdoNet _handle,
      string       _name  ,
      int          _cursor,
      ref int      _size  ,
      ref byte[]   _val
    )
    {
      // Unlike the WKB variant this returns a managed byte array, with _size giving the length to
      // use.
      _handle.sqlQueryGetGeometrySHP(
        _name, _cursor,
        ref _size, ref _val
      );
    }

    /// <summary>
    ///   Get fields count from SQL query.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_cursor">
    ///   cursor id
    /// </param>
    /// <returns>
    ///   fields coint. -1 if error
    /// </returns>
    public static int _sqlQueryGetFieldsCount(
      TGISDbAdoNet _handle,
      int          _cursor
    )
    {
      // Returns -1 on error, so check before using it as a loop bound.
      return _handle.sqlQueryGetFieldsCount(
        _cursor
      );
    }

    /// <summary>
    ///   Get field information from SQL query.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_cursor">
    ///   cursor id
    /// </param>
    /// <param name="_index">
    ///   field index
    /// </param>
    /// <param name="_name">
    ///   field name
    /// </param>
    /// <param name="_type">
    ///   field type (T_SQLFIELDTYPE)
    /// </param>
    /// <param name="_size">
    ///   field size
    /// </param>
    public static void _sqlQueryGetFieldInfo(
      TGISDbAdoNet _handle,
      int          _cursor,
      int          _index ,
      ref string   _name  ,
      ref int      _type  ,
      ref int      _size
    )
    {
      // Valid indexes run from 0 up to the count returned by _sqlQueryGetFieldsCount; _type holds
      // a T_SQLFIELDTYPE value.
      _handle.sqlQueryGetFieldInfo(
        _cursor, _index,
        ref _name, ref _type, ref _size
      );
    }

    /// <summary>
    ///   Execute sql command.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_command">
    ///   command
    /// </param>
    /// <returns>
    ///   0 if ok
    /// </returns>
    public static int _sqlExec(
      TGISDbAdoNet _handle ,
      string       _command
    )
    {
      // Returns 0 on success; for other values read the message with _getLastErrorMsg.
      return _handle.sqlExec(
        _command
      );
    }

    /// <summary>
    ///   Commit both query and parameters into statement for fast
    ///   execution.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_sql">
    ///   append sql query
    /// </param>
    /// <remarks>
    ///   On error use sqlGetLastErrorMsg for details.
    /// </remarks>
    public static void _sqlUpdateAppend(
      TGISDbAdoNet _handle,
      string       _sql
    )
    {
      // The statement must be appended before its parameters are created and set, then
      // _sqlUpdatePost runs it.
      _handle.sqlUpdateAppend(
        _sql
      );
    }

    /// <summary>
    ///   Create Sql fast update parameter.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_name">
    ///   field name
    /// </param>
    /// <param name="_type">
    ///   field type (T_SQLFIELDTYPE)
    /// </param>
    /// <param name="_size">
    ///   field size
    /// </param>
    /// <remarks>
    ///   On error use sqlGetLastErrorMsg for details.
    /// </remarks>
    public static void _sqlUpdateCreateParam(
      TGISDbAdoNet _handle,
      string       _name  ,
      int          _type  ,
      int          _size  ,
      int          _prec
    )
    {
      // _prec is passed through next to size; each parameter needs to be created once here before
      // any value is set on it by name.
      _handle.sqlUpdateCreateParam(
        _name, _type, _size, _prec
      );
    }

    /// <summary>
    ///   Set Sql fast update string parameter.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_name">
    ///   field name
    /// </param>
    /// <param name="_value">
    ///   parameter value
    /// </param>
    /// <remarks>
    ///   On error use sqlGetLastErrorMsg for details.
    /// </remarks>
    public static void _sqlUpdateSetParamString(
      TGISDbAdoNet _handle,
      string       _name  ,
      string       _value
    )
    {
      // Parameters are matched by name, so this name must equal the one given to
      // _sqlUpdateCreateParam.
      _handle.sqlUpdateSetParamString(
        _name, _value
      );
    }

    /// <summary>
    ///   Set Sql fast update parameter value.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_name">
    ///   field name
    /// </param>
    /// <param name="_value">
    ///   parameter value
    /// </param>
    public static void _sqlUpdateSetParamValue(
      TGISDbAdoNet _handle,
      string       _name  ,
      object       _value
    )
    {
      // The object is forwarded unchanged; its type should suit the field type given at creation.
      _handle.sqlUpdateSetParamValue(
        _name, _value
      );
    }

    /// <summary>
    ///   Set Sql fast update geometry parameter value.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <param name="_name">
    ///   field name
    /// </param>
    /// <param name="_shapeType">
    ///   shape type
    /// </param>
    /// <param name="_partsBuf">
    ///   parts buffer
    /// </param>
    /// <param name="_pointsBuf">
    ///   points buffer
    /// </param>
    /// <param name="_pointsZBuf">
    ///   z points buffer
    /// </param>
    /// <param name="_pointsMBuf">
    ///   m points buffer
    /// </param>
    /// <param name="_srid">
    ///   block srid
    /// </param>
    public static void _sqlUpdateSetGeometry(
      TGISDbAdoNet _handle    ,
      string       _name      ,
      T_ShapeType  _shapeType ,
      object       _partsBuf  ,
      object       _pointsBuf ,
      object       _pointsZBuf,
      object       _pointsMBuf,
      int          _srid
    )
    {
      // Buffers that are not byte arrays are passed on as null by the as casts rather than raising
      // an error, so a caller passing another buffer type loses that part of the geometry.
      _handle.sqlUpdateSetGeometry(
        _name, _shapeType,
        _partsBuf   as byte[], 
        _pointsBuf  as byte[],
        _pointsZBuf as byte[],
        _pointsMBuf as byte[],
        _srid
      );
    }

    /// <summary>
    ///   Post data into fast update parameters.
    /// </summary>
    /// <param name="_handle">
    ///   handle to db object
    /// </param>
    /// <returns>
    ///   0 if ok
    /// </returns>
    /// <remarks>
    ///   On error use sqlGetLastErrorMsg for details.
    /// </remarks>
    public static int _sqlUpdatePost(
      TGISDbAdoNet _handle
    )
    {
      // Returns 0 on success; posting sends the values set since the last post.
      return _handle.sqlUpdatePost(

      );
    }
  }
}
