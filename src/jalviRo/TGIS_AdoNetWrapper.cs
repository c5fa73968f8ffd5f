/*
 * Exposes a flat set of static entry points over one TGISDbAdoNet instance, each of which returns
 * an int status instead of letting an exception escape. Every method follows the same shape: it
 * starts from ADONET_OK (0), forwards its arguments to the matching handle method, and on any
 * exception returns ADONET_ERROR (1) and stores a fixed message naming itself in the shared FError
 * field. Some methods pass through the handle method's own int result, and the others report OK
 * whenever no exception occurs. Cursor and query calls are keyed by an int cursor number, table
 * and parameter calls by an int _id, and the caller creates the handle with adonet_initialize and
 * releases it with adonet_finalize.
 */
using System;
using LorlaRel.ADONET;

namespace jalviRo
{
 public static class TGIS_AdoNetWrapper
 {
   /// <summary>
   /// Last wrapper-level error text, shared by every handle and thread because it is a static
   /// field; each catch block overwrites it, and no success path clears it, so it keeps the most
   /// recent failure until the next one.
   /// </summary>
   public static String FError;

   /// <summary>
   /// Creates a new handle and returns it through the ref parameter; if the constructor throws, the
   /// caller's variable is left as it was and ADONET_ERROR is returned.
   /// </summary>
   public static int adonet_initialize(
     ref LorlaRel.ADONET.TGISDbAdoNet _handle
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
        _handle = new LorlaRel.ADONET.TGISDbAdoNet();
        // GC.KeepAlive keeps the new object reachable at least up to this call.
        GC.KeepAlive(_handle);
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_initialize method";
     }
     return result;
   }

   /// <summary>
   /// Disposes the handle; any exception thrown by Dispose is caught and reported as ADONET_ERROR
   /// with FError set.
   /// </summary>
   public static int adonet_finalize(
     LorlaRel.ADONET.TGISDbAdoNet _handle
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
        // Finalizing null is a no-op that returns 0.
        if( _handle != null ) _handle.Dispose();
        _handle = null;
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_finalize method";
     }
     return result;
   }

   /// <summary>
   /// Reports the wrapper version through the ref parameter as the constant 8.0.
   /// </summary>
   public static int adonet_version(
     ref double _version
   )
   {
     // Unlike the other wrappers, the status starts as ADONET_ERROR and becomes ADONET_OK only
     // after the version has been written.
     int result = LorlaRel.ADONET.__Global.ADONET_ERROR;
     try
     {
       _version = 8.0;
       result = LorlaRel.ADONET.__Global.ADONET_OK;
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_version method";
     }
     return result;
   }

   /// <summary>
   /// Fills _error with the best available message and returns ADONET_OK even when no message
   /// exists.
   /// </summary>
   public static int adonet_errmsg(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     ref String _error
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       // The handle's own last error takes priority, because it usually describes a failure inside
       // the handle rather than in this wrapper.
       if( _handle != null ) {
          _handle.getLastErrorMsg(
           ref _error
          );
          // If the handle has nothing to report (null or ""), the wrapper-level FError is used
          // instead; for example, after adonet_sql_exec threw, this yields "Error in
          // adonet_sql_exec method".
          if( (_error == null ) || (_error.Length == 0 ))
            _error = FError;
       } else {
           // With no handle, only FError can be returned, which may still be null if no wrapper
           // call has failed yet.
           _error = FError;
       }
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_errmsg method";
     }
     return result;
   }

   /// <summary>
   /// Opens the cursor slot numbered _cursor on the handle; a null handle throws
   /// NullReferenceException here, which the catch turns into ADONET_ERROR, and every later wrapper
   /// behaves the same way.
   /// </summary>
   public static int adonet_cursor_open(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _cursor
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.cursorOpen(
         _cursor
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_cursor_open method";
     }
     return result;
   }

   public static int adonet_cursor_close(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _cursor
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.cursorClose(
         _cursor
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_cursor_close method";
     }
     return result;
   }

   /// <summary>
   /// Writes the handle's last cursor number to _res; if the call throws, _res keeps its previous
   /// value.
   /// </summary>
   public static int adonet_get_last_cursor(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     ref int _res
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _res = _handle.getLastCursor();
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_get_last_cursor method";
     }
     return result;
   }

   /// <summary>
   /// Connects with a connection string and provider name; the int returned by sqlConnect becomes
   /// this method's status.
   /// </summary>
   public static int adonet_sql_connect(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     String _connectStr,
     String _provider
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       // The handle's own status is returned as is, so a failed connect can come back as a
       // non-zero code without an exception and without any change to FError.
       result = _handle.sqlConnect(
         _connectStr,
         _provider
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_connect method";
     }
     return result;
   }

   /// <summary>
   /// Disconnects; the handle's result, if any, is not inspected, so ADONET_OK means only that no
   /// exception occurred.
   /// </summary>
   public static int adonet_sql_disconnect(
     LorlaRel.ADONET.TGISDbAdoNet _handle
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlDisconnect();
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_disconnect method";
     }
     return result;
   }

   /// <summary>
   /// Starts, commits or rolls back a transaction through the next three wrappers, each reporting
   /// only whether the handle call threw.
   /// </summary>
   public static int adonet_sql_transact_start(
     LorlaRel.ADONET.TGISDbAdoNet _handle
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlTransactStart();
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_transact_start method";
     }
     return result;
   }

   public static int adonet_sql_transact_commit(
     LorlaRel.ADONET.TGISDbAdoNet _handle
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlTransactCommit();
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_transact_commit method";
     }
     return result;
   }

   public static int adonet_sql_transact_rollback(
     LorlaRel.ADONET.TGISDbAdoNet _handle
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlTransactRollback();
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_transact_rollback method";
     }
     return result;
   }

   /// <summary>
   /// Runs a query into the cursor slot _cursor, which the fetch, eof and value wrappers then read
   /// using the same number.
   /// </summary>
   public static int adonet_sql_query_open(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     String _query,
     int _cursor
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       // The status comes from sqlQueryOpen, not from the default ADONET_OK.
       result = _handle.sqlQueryOpen(
         _query,
         _cursor
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_query_open method";
     }
     return result;
   }

   /// <summary>
   /// Closes the query held by cursor _cursor; the cursor slot itself is released by
   /// adonet_cursor_close.
   /// </summary>
   public static int adonet_sql_query_close(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _cursor
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlQueryClose(
         _cursor
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_query_close method";
     }
     return result;
   }

   /// <summary>
   /// Moves the cursor _cursor to its first row, and the next wrapper moves it one row forward;
   /// neither reports end of data, which is read with adonet_sql_query_eof.
   /// </summary>
   public static int adonet_sql_query_move_first(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _cursor
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlQueryMoveFirst(
         _cursor
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_query_move_first method";
     }
     return result;
   }

   public static int adonet_sql_query_move_next(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _cursor
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlQueryMoveNext(
         _cursor
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_query_move_next method";
     }
     return result;
   }

   /// <summary>
   /// The handle writes its end-of-data flag into _eof as an int; on exception _eof keeps whatever
   /// value the caller passed in.
   /// </summary>
   public static int adonet_sql_query_eof(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     ref int _eof,
     int _cursor
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlQueryEof(
        ref _eof,
        _cursor
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_query_eof method";
     }
     return result;
   }

   /// <summary>
   /// Reads the current row's field by name into _val with no conversion, so the value arrives
   /// exactly as the handle returns it.
   /// </summary>
   public static int adonet_sql_query_value(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     String _name,
     ref object _val,
     int _cursor
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlQueryGetField(
         _name,
         ref _val,
         _cursor
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_query_value method";
     }
     return result;
   }

   /// <summary>
   /// Reads a field by column index and hands it back converted to a string; the int64, double and
   /// date wrappers below follow the same steps with a different Convert call.
   /// </summary>
   public static int adonet_sql_query_value_string(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     ref object _val,
     int _cursor
   )
   {
     // The raw value lands in a local first, so that a DBNull result never overwrites the caller's
     // _val.
     object val = null;
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlQueryGetField(
         _id,
         ref val,
         _cursor
       );
       // For DBNull the caller's _val stays unchanged and the status is still ADONET_OK, so the
       // caller cannot tell a null field from a successful read by the return code alone; a plain
       // null (not DBNull) would instead become an empty string through Convert.ToString.
       if(!Convert.IsDBNull(val))

         _val = Convert.ToString(val);

     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_query_value_string method";
     }
     return result;
   }

   /// <summary>
   /// Converts the field with Convert.ToInt64, which rounds fractional values to even, so 2.5 gives
   /// 2 and 3.5 gives 4, while text that does not parse or a value outside the Int64 range throws
   /// and yields ADONET_ERROR.
   /// </summary>
   public static int adonet_sql_query_value_int64(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     ref object _val,
     int _cursor
   )
   {
     object val = null;
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlQueryGetField(
         _id,
         ref val,
         _cursor
       );
       // The same DBNull rule applies: the caller's _val is kept, and only real values are boxed
       // as Int64 into it.
       if(!Convert.IsDBNull(val))

         _val = Convert.ToInt64(val);

     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_query_value_int64 method";
     }
     return result;
   }

   public static int adonet_sql_query_value_double(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     ref object _val,
     int _cursor
   )
   {
     object val = null;
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlQueryGetField(
         _id,
         ref val,
         _cursor
       );
       // DBNull leaves _val as the caller supplied it.
       if(!Convert.IsDBNull(val))
        _val = Convert.ToDouble(val);
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_query_value_double method";
     }
     return result;
   }

   /// <summary>
   /// Converts the field with Convert.ToDateTime; a non-date value that cannot be converted throws
   /// and is reported as ADONET_ERROR.
   /// </summary>
   public static int adonet_sql_query_value_date(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     ref object _val,
     int _cursor
   )
   {
     object val = null;
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlQueryGetField(
         _id,
         ref val,
         _cursor
       );
       // DBNull leaves _val unchanged here as well.
       if (!Convert.IsDBNull(val))
        _val = Convert.ToDateTime(val);
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_query_value_date method";
     }
     return result;
   }

   /// <summary>
   /// Reads a geometry or binary field by name as a byte count in _size and a pointer in _val, both
   /// filled by the handle.
   /// </summary>
   public static int adonet_sql_query_value_blob(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     String _name,
     ref int _size,
     ref IntPtr _val,
     int _cursor
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       // The status is the one returned by sqlQueryGetGeometry, so a non-zero code can come back
       // without an exception.
       result = _handle.sqlQueryGetGeometry(
         _name,
         ref _size,
         ref _val,
         _cursor
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_query_value_blob method";
     }
     return result;
   }

   /// <summary>
   /// Same as adonet_sql_query_value but addresses the field by column index, with no DBNull
   /// handling or conversion.
   /// </summary>
   public static int adonet_sql_query_value_by_id(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     ref object _val,
     int _cursor
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlQueryGetField(
         _id,
         ref _val,
         _cursor
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_query_value_by_id method";
     }
     return result;
   }

   /// <summary>
   /// Looks up the column index for a field name; that index is what the by-id and typed value
   /// wrappers take as _id.
   /// </summary>
   public static int adonet_sql_query_field_id(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     String _name,
     ref int _id,
     int _cursor
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlQueryGetFieldId(
         _name,
         ref _id,
         _cursor
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_query_field_id method";
     }
     return result;
   }

   /// <summary>
   /// Writes the number of fields in the cursor's result into _count.
   /// </summary>
   public static int adonet_sql_query_fields_count(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     ref int _count,
     int _cursor
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlQueryGetFieldsCount(
         ref _count,
         _cursor
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_query_fields_count method";
     }
     return result;
   }

   /// <summary>
   /// Returns the name, T_DataType, size, precision and scale of the field at _index through the
   /// ref parameters; on exception they keep their prior values.
   /// </summary>
   public static int adonet_sql_query_field_info(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _index,
     ref String _name,
     ref LorlaRel.ADONET.T_DataType _type,
     ref int _size,
     ref int _prec,
     ref int _scale,
     int _cursor
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlQueryGetFieldInfo(
         _index,
         ref _name,
         ref _type,
         ref _size,
         ref _prec,
         ref _scale,
         _cursor
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_query_field_info method";
     }
     return result;
   }

   /// <summary>
   /// Executes a statement that returns no cursor, passing through the handle's status.
   /// </summary>
   public static int adonet_sql_exec(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     String _command
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       // The status is whatever sqlExec returns, so 0 only means OK if the handle uses the same
       // codes.
       result = _handle.sqlExec(
         _command
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_exec method";
     }
     return result;
   }

   /// <summary>
   /// Prepares the table slot _id with _query; the parameter, post and close wrappers below address
   /// that slot through the same _id.
   /// </summary>
   public static int adonet_sql_table_prepare(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     String _query
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlTablePrepare(
         _id,
         _query
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_table_prepare method";
     }
     return result;
   }

   /// <summary>
   /// The handle writes into _prepared whether slot _id is ready, as an int flag.
   /// </summary>
   public static int adonet_sql_table_prepared(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     ref int _prepared
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlTablePrepared(
         _id,
         ref _prepared
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_table_prepared method";
     }
     return result;
   }

   /// <summary>
   /// Closes the table slot _id.
   /// </summary>
   public static int adonet_sql_table_close(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlTableClose(
         _id
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_table_close method";
     }
     return result;
   }

   /// <summary>
   /// Declares a named parameter on slot _id with its T_DataType, a T_SubDataType for geometry
   /// storage (for example gisSubDataTypeSqlGeography) and a size.
   /// </summary>
   public static int adonet_sql_table_create_param(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     String _name,
     LorlaRel.ADONET.T_DataType _type,
     LorlaRel.ADONET.T_SubDataType _subtype,
     int _size
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlTableCreateParam(
         _id,
         _name,
         _type,
         _subtype,
         _size
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_table_create_param method";
     }
     return result;
   }

   /// <summary>
   /// Strings go through sqlTableSetParamString, a separate path from the sqlTableSetParamValue
   /// used by the other setters.
   /// </summary>
   public static int adonet_sql_table_set_param_string(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     String _name,
     object _value
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlTableSetParamString(
         _id,
         _name,
         _value
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_table_set_param_string method";
     }
     return result;
   }

   /// <summary>
   /// Passes a plain null as the value; what the handle stores for it is decided by
   /// sqlTableSetParamValue.
   /// </summary>
   public static int adonet_sql_table_set_param_null(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     String _name
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       // A null object here is distinct from DBNull.Value, which a caller could pass through
       // adonet_sql_table_set_param_value instead.
       _handle.sqlTableSetParamValue(
         _id,
         _name,
         null
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_table_set_param_null method";
     }
     return result;
   }

   /// <summary>
   /// Boxes the int and forwards it; the int64 and double setters below differ only in the boxed
   /// type (Int32, Int64, Double) and the error message.
   /// </summary>
   public static int adonet_sql_table_set_param_int(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     String _name,
     int _value
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlTableSetParamValue(
         _id,
         _name,
         _value
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_table_set_param_int method";
     }
     return result;
   }

   /// <summary>
   /// A long is boxed as Int64, so sqlTableSetParamValue sees a different runtime type than for the
   /// int setter even when the number is small.
   /// </summary>
   public static int adonet_sql_table_set_param_int64(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     String _name,
     long _value
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlTableSetParamValue(
         _id,
         _name,
         _value
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_table_set_param_int64 method";
     }
     return result;
   }

   /// <summary>
   /// A double is boxed as Double before being forwarded.
   /// </summary>
   public static int adonet_sql_table_set_param_double(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     String _name,
     double _value
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlTableSetParamValue(
         _id,
         _name,
         _value
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_table_set_param_double method";
     }
     return result;
   }

   /// <summary>
   /// Forwards any object unchanged, leaving type handling entirely to the handle.
   /// </summary>
   public static int adonet_sql_table_set_param_value(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     String _name,
     object _value
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlTableSetParamValue(
         _id,
         _name,
         _value
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_table_set_param_value method";
     }
     return result;
   }

   /// <summary>
   /// Makes the same sqlTableSetParamValue call as adonet_sql_table_set_param_value; only the
   /// FError text differs.
   /// </summary>
   public static int adonet_sql_table_set_param_blob(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     String _name,
     object _value
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       _handle.sqlTableSetParamValue(
         _id,
         _name,
         _value
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_table_set_param_blob method";
     }
     return result;
   }

   /// <summary>
   /// Geometry goes through sqlTableSetGeometry, whose status is returned, so the buffer's format
   /// handling stays in the handle.
   /// </summary>
   public static int adonet_sql_table_set_param_geometry(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id,
     String _name,
     object _buffer
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       result = _handle.sqlTableSetGeometry(
         _id,
         _name,
         _buffer
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_table_set_param_geometry method";
     }
     return result;
   }

   /// <summary>
   /// Posts the parameter values set on slot _id, returning the handle's status.
   /// </summary>
   public static int adonet_sql_table_post(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     int _id
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       // The result of sqlTablePost replaces the default ADONET_OK, so a rejected post is reported
       // even without an exception.
       result = _handle.sqlTablePost(
         _id
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_sql_table_post method";
     }
     return result;
   }

   /// <summary>
   /// Sets the T_SubDataType that the handle uses for geometry, returning the handle's status.
   /// </summary>
   public static int adonet_set_geometry_type(
     LorlaRel.ADONET.TGISDbAdoNet _handle,
     LorlaRel.ADONET.T_SubDataType _type
   )
   {
     int result = LorlaRel.ADONET.__Global.ADONET_OK;
     try
     {
       // The status from setGeometryType is returned unchanged.
       result = _handle.setGeometryType(
         _type
       );
     }
     catch (System.Exception)
     {
       result = LorlaRel.ADONET.__Global.ADONET_ERROR;
       FError = "Error in adonet_set_geometry_type method";
     }
     return result;
   }
 }
}
