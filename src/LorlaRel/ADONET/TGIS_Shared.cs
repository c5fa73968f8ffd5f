using System;

namespace LorlaRel.ADONET
{
  /// <summary>
  ///   Constants.
  /// </summary>
  public static class __Global
  {
    /// <summary>
    ///   No error.
    /// </summary>
    public const int ADONET_OK = 0;
    /// <summary>
    ///   Error.
    /// </summary>
    public const int ADONET_ERROR = 1;
    /// <summary>
    ///   Warning.
    /// </summary>
    public const int ADONET_WARNING = 2;

    /// <summary>
    ///  Global variable. Handle to shared connection record.
    /// </summary>
    internal static T_SharedConnections SharedConnections = null;

    /// <summary>
    ///   Creates shared arrays and datasets.
    /// </summary>
    public static T_SharedConnections ADONETSharedConnections()
    {
      // Lazy creation without a lock. Two threads arriving at once can each create an instance,
      // and one of them is then replaced, so make the first call before any concurrent use.
      if (__Global.SharedConnections == null)
        __Global.SharedConnections = new T_SharedConnections();

      // The same instance is returned on every later call, so every caller shares the connection
      // record.
      return SharedConnections;
    }

  }//Global

  /// <summary>
  /// A process-wide byte buffer with no initializer. It stays null until some code assigns it.
  /// </summary>
  internal static class TBytes
  {
      /// <summary>
      /// This is shared mutable state with no synchronization around it.
      /// </summary>
      public static byte[] e;
  } //TBytes

  /// <summary>
  ///   <para>
  ///     Supported field type mapping.
  ///   </para>
  /// </summary>
  public enum T_DataType
  {
    /// <summary>
    ///   Unknown field type.
    /// </summary>
    gisDataTypeUnknown,
    /// <summary>
    ///   String field type.
    /// </summary>
    gisDataTypeString,
    /// <summary>
    ///   Boolean field type.
    /// </summary>
    gisDataTypeBoolean,
    /// <summary>
    ///   16 bit integer field type.
    /// </summary>
    gisDataTypeSmallInt,
    /// <summary>
    ///   32 bit integer field type.
    /// </summary>
    gisDataTypeInteger,
    /// <summary>
    ///   64 bit integer field type.
    /// </summary>
    gisDataTypeLargeInt,
    /// <summary>
    ///   Floating point field type.
    /// </summary>
    gisDataTypeFloat,
    /// <summary>
    ///   Date field type.
    /// </summary>
    gisDataTypeDateTime,
    /// <summary>
    ///   Memo field type.
    /// </summary>
    gisDataTypeMemo,
    /// <summary>
    ///   Blob field type.
    /// </summary>
    gisDataTypeBlob,
    /// <summary>
    ///   General object type.
    /// </summary>
    gisDataTypeObject,
    /// <summary>
    ///   GIS geometry field type.
    /// </summary>
    gisDataTypeGIS
  }

  /// <summary>
  ///   <para>
  ///     Sub-type for File Geodatabase and Spatial Databases field type.
  ///   </para>
  /// </summary>
  public enum T_SubDataType
  {
    /// <summary>
    ///   Unknown.
    /// </summary>
    gisSubDataTypeUnknown,
    /// <summary>
    ///   Native geometry.
    /// </summary>
    gisSubDataTypeNative,
    /// <summary>
    ///   Oracle Locator/Spatial sto format.
    /// </summary>
    gisSubDataTypeSdoGeometry,
    /// <summary>
    ///   MS SQL geo format.
    /// </summary>
    gisSubDataTypeSqlGeometry,
    /// <summary>
    ///   MS SQL for geography format.
    /// </summary>
    gisSubDataTypeSqlGeography,
    /// <summary>
    ///   Geometry stored as plain bytes in a binary field.
    /// </summary>
    gisSubDataTypeImage
  }


}//TGIS
