namespace jalviRo
{
    using System;
    using System.Linq;
    using System.Reflection;
    using jalviRo.Properties;

    /// <summary>
    /// LorlaRel ADONet marshalling wrapper.
    /// </summary>
    public static class TGIS_ADONETWrapper
    {
        /// <summary>
        /// Initialize ADONet layer.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_initialize
                          (
                            ref LorlaRel.ADONET.TGISDbAdoNet _handle
                          )
        {
            // Every wrapper here reports through an integer code instead of letting an exception
            // cross the boundary, so a caller must check the return value and then read the
            // message with adonet_errmsg.
            int result = LorlaRel.ADONET.__Global.ADONET_OK;

            try
            {
                // The new instance is written to the caller's reference only when construction
                // succeeds; on failure the caller's reference keeps whatever it held before.
                _handle = new LorlaRel.ADONET.TGISDbAdoNet();
                // Keeps the new instance reachable until this point, so it cannot be collected
                // before the reference goes back to the caller.
                GC.KeepAlive(_handle);
            }
            catch (Exception)
            {
                // Any exception from construction maps to code 1 and a fixed message; the
                // exception text itself is dropped.
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                // FError is one static field shared by every handle and thread, so a later failure
                // anywhere overwrites this message.
                FError = "Error in adonet_initialize method";
            }

            return result;
        }

        /// <summary>
        /// Destroy ADONet layer.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_finalize
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle
                          )
        {
            // Finalizing a null handle is not an error: nothing is disposed, and 0 is returned.
            int result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                if (_handle != null)
                {
                    _handle.Dispose();
                }

                // This clears only the parameter copy; the caller's variable still refers to the
                // disposed instance and must not be used again.
                _handle = null;
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_finalize method";
            }

            return result;
        }

        /// <summary>
        /// Last error message.
        /// </summary>
        public static string FError;

        /// <summary>
        /// Get ADONet version.
        /// </summary>
        /// <param name="_version">Version as a floating point number (6 = 6.0)</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// -1 if ADONet is not installed.
        /// </returns>
        public static int adonet_version
                          (
                            ref double _version
                          )
        {
            Assembly asm;
            int result;

            // Starts as ADONET_ERROR, so an exception thrown before the assignments below leaves the
            // error code in place.
            result = LorlaRel.ADONET.__Global.ADONET_ERROR;
            try
            {
                // The version reported is fixed at 6.0 and does not come from the loaded assembly;
                // only the presence check below can change the outcome.
                _version = 6.0;
                // A missing spatial types assembly gives -1 (not installed) rather than 1, so
                // callers can tell "absent" apart from "failed".
                asm = Assembly.LoadWithPartialName("Microsoft.SqlServer.Types");
                if (asm == null)
                    result = -1;
                else
                    result = LorlaRel.ADONET.__Global.ADONET_OK;
            }
            catch (Exception)
            {
                // Set again here because the try block may already have assigned 0 or -1 before
                // the exception.
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_version method";
            }

            return result;
        }

        /// <summary>
        /// Last reported error message.
        /// Can be used only after procedure fail.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_error">last error message string</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_errmsg
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            ref string _error
                          )
        {
            int result;

            // A null handle is allowed here, unlike in the other wrappers, so the global message
            // can still be read after a failed initialize.
            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                if (_handle != null)
                {
                    // The handle's own message comes first; the shared FError is only a fallback.
                    _handle.getLastErrorMsg(ref _error);

                    // An empty handle message counts the same as none, so wrapper-level failures
                    // such as the fixed strings set in the catch blocks still come through.
                    if ((_error == null) || (_error.Length == 0))
                        _error = FError;
                }
                else
                {
                    // With no handle, the only source left is the last message stored by any
                    // wrapper call.
                    _error = FError;
                }
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_errmsg method";
            }

            return result;
        }

        /// <summary>
        /// Enable specific cursor for operation. This allow to execute parallel
        /// query on different cogroups of the same datafile.
        /// Each cursor must be explicited open before used.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_cursor">cursor number to be open
        ///                       if equals 0 then open main cursor.
        /// </param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_cursor_open
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _cursor
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                // A null handle throws here and is reported as code 1, not as a separate null
                // error; the same holds for every handle-based wrapper below.
                _handle.cursorOpen(_cursor);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_cursor_open method";
            }

            return result;
        }

        /// <summary>
        /// Close specific cursor.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_cursor">cursor number to be close
        ///                    if equals 0 then close main cursor.
        /// </param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_cursor_close
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _cursor
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.cursorClose(_cursor);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_cursor_close method";
            }

            return result;
        }

        /// <summary>
        /// Initiates a ADONet connection to a database.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_connectStr">Connect ADONet string in format Server,User,Password,Database</param>
        /// <param name="_provider">Type of SQL in format : SQLServer, Oracle</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// -1 if ADONet is not installed.
        /// </returns>
        public static int adonet_sql_connect
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            String _connectStr,
                            String _provider
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                // The code returned by the handle is passed through as-is, so -1 or any other
                // value it produces reaches the caller; only an exception turns into 1.
                result = _handle.sqlConnect(_connectStr, _provider);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_connect method";
            }

            return result;
        }

        /// <summary>
        /// Disconnect from database.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_disconnect
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                // Any failure here is reported only as code 1 with a fixed message.
                _handle.sqlDisconnect();
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_disconnect method";
            }

            return result;
        }

        /// <summary>
        /// Starts a new transaction of the current connection.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_transact_start
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlTransactStart();
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_transact_start method";
            }

            return result;
        }

        /// <summary>
        /// Commits the current transaction.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_transact_commit
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlTransactCommit();
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_transact_commit method";
            }

            return result;
        }

        /// <summary>
        /// Rolls back the current transaction from a pending state.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_transact_rollback
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlTransactRollback();
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_transact_rollback method";
            }

            return result;
        }

        /// <summary>
        /// Execute a SELECT SQL query.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_query">query to be executed</param>
        /// <param name="_cursor">cursor number to be used in query execution</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// -1 if ADONet is not installed.
        /// </returns>
        public static int adonet_sql_query_open
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            String _query,
                            int _cursor
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                // Like connect, the handle's own return code is passed through and may be -1.
                result = _handle.sqlQueryOpen(_query, _cursor);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_query_open method";
            }

            return result;
        }

        /// <summary>
        /// Close query.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_cursor">cursor number to be used in query execution
        ///                        if equals 0 then close main cursor</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_query_close
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _cursor
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlQueryClose(_cursor);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_query_close method";
            }

            return result;
        }

        /// <summary>
        /// Position cursor on the first query row.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_cursor">cursor number to be used in query execution
        ///                        if equals 0 then use main cursor</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_query_move_first
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _cursor
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlQueryMoveFirst(_cursor);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_query_move_first method";
            }

            return result;
        }

        /// <summary>
        /// Position cursor on the next query row.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_cursor">cursor number to be used in query execution
        ///                        if equals 0 then use main cursor</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_query_move_next
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _cursor
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlQueryMoveNext(_cursor);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_query_move_next method";
            }

            return result;
        }

        /// <summary>
        /// Check if optained all query rows.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_eof">non-zero when hit end of all rows, otherwise 0</param>
        /// <param name="_cursor">cursor number to be used in query execution
        ///                        if equals 0 then use main cursor</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_query_eof
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            ref int _eof,
                            int _cursor
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                // _eof is filled by the handle; after a failure its value is whatever was there
                // before and should not be trusted.
                _handle.sqlQueryEof(ref _eof, _cursor);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_query_eof method";
            }

            return result;
        }

        /// <summary>
        /// Get query row value according to the row name.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_name">row name to be readed</param>
        /// <param name="_val">value read from row</param>
        /// <param name="_cursor">cursor number to be used in query execution
        ///                        if equals 0 then use main cursor</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_query_value
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            String _name,
                            ref Object _val,
                            int _cursor
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                // The raw field object is handed back without conversion, so database nulls come
                // through as they are.
                _handle.sqlQueryGetField(_name, ref _val, _cursor);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_query_value method";
            }

            return result;
        }

        /// <summary>
        /// Get query row value according to the row id.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">row id to be readed</param>
        /// <param name="_val">String value read from row</param>
        /// <param name="_cursor">cursor number to be used in query execution
        ///                        if equals 0 then use main cursor</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_query_value_string
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            ref Object _val,
                            int _cursor
                          )
        {
            // The field is read into a local first, so a conversion failure leaves the caller's
            // _val unchanged.
            Object val;
            int result;

            val = null;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlQueryGetField(_id, ref val, _cursor);

                // On a database null, _val keeps the caller's previous value and the call still
                // returns 0; callers must preset _val to detect nulls.
                if (!System.Convert.IsDBNull(val))
                    _val = System.Convert.ToString(val);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_query_value_string method";
            }

            return result;
        }

        /// <summary>
        /// Get query row value according to the row id.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">row id to be readed</param>
        /// <param name="_val">Int64 value read from row</param>
        /// <param name="_cursor">cursor number to be used in query execution
        ///                        if equals 0 then use main cursor</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_query_value_int64
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            ref Object _val,
                            int _cursor
                          )
        {
            Object val;
            int result;

            val = null;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlQueryGetField(_id, ref val, _cursor);

                // Database nulls leave _val unchanged and still return 0, as in the string
                // variant.
                if (!System.Convert.IsDBNull(val))
                    _val = System.Convert.ToInt64(val);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_query_value_int64 method";
            }

            return result;
        }

        /// <summary>
        /// Get query row value according to row id.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">row id to be readed</param>
        /// <param name="_val">Double value read from row</param>
        /// <param name="_cursor">cursor number to be used in query execution
        ///                        if equals 0 then use main cursor</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_query_value_double
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            ref Object _val,
                            int _cursor
                          )
        {
            Object val;
            int result;

            val = null;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlQueryGetField(_id, ref val, _cursor);

                // Database nulls leave _val unchanged and still return 0.
                if (!System.Convert.IsDBNull(val))
                    _val = System.Convert.ToDouble(val);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_query_value_double method";
            }

            return result;
        }

        /// <summary>
        /// Get query row value according to row id.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">row id to be readed</param>
        /// <param name="_val">date value read from row</param>
        /// <param name="_cursor">cursor number to be used in query execution
        ///                        if equals 0 then use main cursor</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_query_value_date
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            ref Object _val,
                            int _cursor
                          )
        {
            Object val;
            int result;

            val = null;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlQueryGetField(_id, ref val, _cursor);

                // Database nulls leave _val unchanged; strings are parsed with the current
                // culture.
                if (!System.Convert.IsDBNull(val))
                    _val = System.Convert.ToDateTime(val);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_query_value_date method";
            }

            return result;
        }

        /// <summary>
        /// Get query row value of geometry according to the row name.
        /// If _val is equal to null, then SHAPE value exists on qry results,
        /// otherwise, if _val = 0, it has not.
        /// If it exists then AsShape method should be use to query the data.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_name">row name to be readed</param>
        /// <param name="_size">WKB geometry size</param>
        /// <param name="_val">pointer to WKB geometry</param>
        /// <param name="_cursor">cursor number to be used in query execution
        ///                        if equals 0 then use main cursor</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_query_value_blob
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            String _name,
                            ref int _size,
                            ref IntPtr _val,
                            int _cursor
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                // _size and _val are filled by the handle; who owns the memory at _val afterwards
                // is decided there, not in this wrapper.
                _handle.sqlQueryGetGeometry(_name, ref _size, ref _val, _cursor);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_query_value_blob method";
            }

            return result;
        }

        /// <summary>
        /// Get query row value according to the row id.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">row id to be readed</param>
        /// <param name="_val">Any value read from row</param>
        /// <param name="_cursor">cursor number to be used in query execution
        ///                        if equals 0 then use main cursor</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_query_value_by_id
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            ref Object _val,
                            int _cursor
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                // Unlike the typed variants, this writes straight into the caller's _val, so a
                // partial failure inside the handle may already have changed it.
                _handle.sqlQueryGetField(_id, ref _val, _cursor);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_query_value_by_id method";
            }

            return result;
        }

        /// <summary>
        /// Get query row id according to the row name.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_name">row name to be readed</param>
        /// <param name="_id">row id</param>
        /// <param name="_cursor">cursor number to be used in query execution
        ///                        if equals 0 then use main cursor</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_query_field_id
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            String _name,
                            ref int _id,
                            int _cursor
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlQueryGetFieldId(_name, ref _id, _cursor);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_query_field_id method";
            }

            return result;
        }

        /// <summary>
        /// Get count of query rows.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_count">count of query rows</param>
        /// <param name="_cursor">cursor number to be used in query execution
        ///                        if equals 0 then use main cursor</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_query_fields_count
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            ref int _count,
                            int _cursor
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlQueryGetFieldsCount(ref _count, _cursor);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_query_fields_count method";
            }

            return result;
        }

        /// <summary>
        /// Get row info of query.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_index">row index beetween <0; count of fields-1></param>
        /// <param name="_name">row name</param>
        /// <param name="_type">row type</param>
        /// <param name="_size">row size</param>
        /// <param name="_prec">row precision</param>
        /// <param name="_scale">row scale</param>
        /// <param name="_cursor">cursor number to be used in query execution
        ///                        if equals 0 then use main cursor</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_query_field_info
                          (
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
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlQueryGetFieldInfo(_index, ref _name, ref _type, ref _size, ref _prec,
                                             ref _scale, _cursor);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_query_field_info method";
            }

            return result;
        }

        /// <summary>
        /// Execute a query without result.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_command">string query</param>
        /// <returns>
        /// 0 on success
        /// </returns>
        public static int adonet_sql_exec
                         (
                           LorlaRel.ADONET.TGISDbAdoNet _handle,
                           String _command
                         )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                // The handle's return code is passed through, so nonzero results other than 1 can
                // occur.
                result = _handle.sqlExec(_command);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_exec method";
            }

            return result;
        }

        /// <summary>
        /// Insert Table query.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">table id beetween <0 - 32></param>
        /// <param name="_query">insert query for table</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_table_prepare
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            String _query
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                // _id picks the prepared-insert slot that all later table_* calls must reuse to
                // reach this query.
                _handle.sqlTablePrepare(_id, _query);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_table_prepare method";
            }

            return result;
        }

        /// <summary>
        /// Indicator if query is prepared.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">table id beetween <0 - 32></param>
        /// <param name="_prepared">0 - if not prepared</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_table_prepared
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            ref int _prepared
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlTablePrepared(_id, ref _prepared);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_table_prepared method";
            }

            return result;
        }

        /// <summary>
        /// Close previously open prepared table.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">table id beetween <0 - 32></param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_table_close
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlTableClose(_id);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_table_close method";
            }

            return result;
        }

        /// <summary>
        /// Create table row.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">table id beetween <0 - 32></param>
        /// <param name="_name">table row name</param>
        /// <param name="_type">table row type</param>
        /// <param name="_subtype">table row subtype</param>
        /// <param name="_size">subtype size</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_table_create_param
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            String _name,
                            LorlaRel.ADONET.T_DataType _type,
                            LorlaRel.ADONET.T_SubDataType _subtype,
                            Int32 _size
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlTableCreateParam(_id, _name, _type, _subtype, _size);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_table_create_param method";
            }

            return result;
        }

        /// <summary>
        /// Parameter row with string.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">table id beetween <0 - 32></param>
        /// <param name="_name">table param name</param>
        /// <param name="_value">table param value as string</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_table_set_param_string
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            String _name,
                            Object _value
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlTableSetParamString(_id, _name, _value);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_table_set_param_string method";
            }

            return result;
        }

        /// <summary>
        /// Set param value to NULL.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">table id beetween <0 - 32></param>
        /// <param name="_name">table param name</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_table_set_param_null
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            String _name
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                // Passing null stands for a database NULL here; how that null is mapped to the
                // parameter is left to the handle.
                _handle.sqlTableSetParamValue(_id, _name, null);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_table_set_param_null method";
            }

            return result;
        }

        /// <summary>
        /// Set param value as Int32.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">table id beetween <0 - 32></param>
        /// <param name="_name">table param name</param>
        /// <param name="_value">table param value as Int32</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_table_set_param_int
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            String _name,
                            Int32 _value
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlTableSetParamValue(_id, _name, _value);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_table_set_param_int method";
            }

            return result;
        }

        /// <summary>
        /// Set param value as Int64.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">table id beetween <0 - 32></param>
        /// <param name="_name">table param name</param>
        /// <param name="_value">table param value as Int64</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_table_set_param_int64
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            String _name,
                            Int64 _value
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlTableSetParamValue(_id, _name, _value);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_table_set_param_int64 method";
            }

            return result;
        }

        /// <summary>
        /// Set param value as DateTimeTime etc...
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">table id beetween <0 - 32></param>
        /// <param name="_name">table param name</param>
        /// <param name="_value">table param value as DateTime etc...</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_table_set_param_double
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            String _name,
                            double _value
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlTableSetParamValue(_id, _name, _value);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_table_set_param_double method";
            }

            return result;
        }

        /// <summary>
        /// Set param value as Object.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">table id beetween <0 - 32></param>
        /// <param name="_name">table param name</param>
        /// <param name="_value">table param value as Object</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_table_set_param_value
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            String _name,
                            Object _value
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlTableSetParamValue(_id, _name, _value);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_table_set_param_value method";
            }

            return result;
        }

        /// <summary>
        /// Set param value as array of bytes.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">table id beetween <0 - 32></param>
        /// <param name="_name">table param name</param>
        /// <param name="_value">array of bytes to set into GIS_BLOB  parameter</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// </returns>
        public static int adonet_sql_table_set_param_blob
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            String _name,
                            Object _value
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                _handle.sqlTableSetParamValue(_id, _name, _value);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_table_set_param_blob method";
            }

            return result;
        }

        /// <summary>
        /// Set geometry param value.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">table id beetween <0 - 32></param>
        /// <param name="_name">table param name</param>
        /// <param name="_buffer">buffer to be set</param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// -1 if ADONet is not installed.
        /// </returns>
        public static int adonet_sql_table_set_param_geometry
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id,
                            String _name,
                            Object _buffer
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                // The handle's code passes through, including -1 when the geometry support is not
                // available.
                result = _handle.sqlTableSetGeometry(_id, _name, _buffer);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_table_set_param_geometry method";
            }

            return result;
        }

        /// <summary>
        /// Save values.
        /// </summary>
        /// <param name="_handle">Opaque handle to ADONet class</param>
        /// <param name="_id">table id beetween <0 - 32></param>
        /// <returns>
        /// 0 on success
        /// 1 on error
        /// -1 if ADONet is not installed.
        /// </returns>
        public static int adonet_sql_table_post
                          (
                            LorlaRel.ADONET.TGISDbAdoNet _handle,
                            int _id
                          )
        {
            int result;

            result = LorlaRel.ADONET.__Global.ADONET_OK;
            try
            {
                // The handle's code passes through; all parameters for slot _id should be set
                // before posting.
                result = _handle.sqlTablePost(_id);
            }
            catch (Exception)
            {
                result = LorlaRel.ADONET.__Global.ADONET_ERROR;
                FError = "Error in adonet_sql_table_post method";
            }

            return result;
        }
    }
}
