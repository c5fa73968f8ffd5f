namespace LorlaRel.ADONET
{
    using System.Runtime.InteropServices;

    /// <summary>
    ///   3D Point structure.
    ///   For internal use only.
    /// </summary> 
    [StructLayout(LayoutKind.Sequential)]
    internal struct T_Point3D
    {
        /// <summary>
        ///  X coordinate.
        /// </summary>
        internal double X;
        /// <summary>
        /// Y coordinate.
        /// </summary>
        internal double Y;
        /// <summary>
        ///  Z coordinate.
        /// </summary>
        internal double Z;
        /// <summary>
        /// M value.
        /// </summary>
        internal double M;
    }
}
