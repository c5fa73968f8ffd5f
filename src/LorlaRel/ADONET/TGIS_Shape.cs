namespace LorlaRel.ADONET
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Shape Type property of Layer contains enumeration TGIS_ShapeType.
    /// See Shape Type in the GIS Internals manual.
    /// </summary>
    [Flags]
    public enum T_ShapeType :
        Int32
    {
        /// <summary>
        /// Unknown shape type.
        /// </summary>
        gisShapeTypeUnknown  = 0x00000001,

        /// <summary>
        /// Deleted shpae type.
        /// </summary>
        gisShapeTypeDeleted  = 0x00000002,

        /// <summary>
        /// 2-D points shape type.
        /// </summary>
        gisShapeTypePoint    = 0x00000004,

        /// <summary>
        /// 2-D multipoints shape type.
        /// </summary>
        gisShapeTypeMultiPoint = 0x00000008,

        /// <summary>
        /// 2-D arcs (linestrings) shape type.
        /// </summary>
        gisShapeTypeArc      = 0x00000010,

        /// <summary>
        /// 2-D polygons shape type.
        /// </summary>
        gisShapeTypePolygon  = 0x00000020,

        /// <summary>
        /// 2-D complex shapefile (arbitrary combination of arcs and polygons)
        /// shape type.
        /// </summary>
        gisShapeTypeComplex  = 0x00000040,

        /// <summary>
        /// 3-D complex shapefile (arbitrary combination of arcs and polygons).
        /// </summary>
        gisShapeTypeMultiPatch = 0x00000080,

        /// <summary>
        /// Null shape type. 
        /// </summary>
        gisShapeTypeNull     = 0x00000100
    }

    /// <summary>
    ///   WKB wrapper implementation. 
    ///   For internal use only.
    /// </summary> 
    internal sealed class TGIS_Shape
    {
        /// <summary>
        /// Returns Parts data.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Usage", 
                         "CA2201:DoNotRaiseReservedExceptionTypes",
                         Justification="should be internal")]
        protected Byte[] getParts()
        {
            Int32 s = getPartsSize();
            Byte[] rslt = null;
            // A point's size of 0 gives an empty array; a missing parts section leaves it zero.
            Array.Resize(ref rslt, s);
            if(s > 0 && FParts != null) {
                FParts.CopyTo(rslt, 0, s);
            }
            return rslt;
        }

        /// <summary>
        /// Returns Points data.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Usage",
                         "CA2201:DoNotRaiseReservedExceptionTypes",
                         Justification="should be internal")]
        protected Byte[] getPoints()
        {
           Byte[] rslt = null;
            // For an empty shape the size is 0, giving an empty array rather than null.
            Array.Resize(ref rslt, getPointsSize());
            if (FPoints != null)
                FPoints.CopyTo(rslt, 0, getPointsSize());
            return rslt;
        }

        /// <summary>
        /// Returns PointsZ data.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Usage",
                         "CA2201:DoNotRaiseReservedExceptionTypes",
                         Justification="should be internal")]
        protected Byte[]  getPointsZ()
        {
            Byte[] rslt = null;
            Array.Resize(ref rslt, getPointsZSize());
            if (FPointsZ != null)
                FPointsZ.CopyTo(rslt, 0, getPointsZSize());

            return rslt;
        }

        /// <summary>
        /// Returns PointsM data.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Usage",
                         "CA2201:DoNotRaiseReservedExceptionTypes",
                         Justification="should be internal")]
        protected Byte[] getPointsM()
        {
            Byte[] rslt = null;
            Array.Resize(ref rslt, getPointsMSize());
            if (FPointsM != null)
                FPointsM.CopyTo(rslt, 0, getPointsMSize());

            return rslt;
        }

        /// <summary>
        /// Return Parts buffer size.
        /// </summary>
        /// <returns>size of buffer</returns>
        protected Int32 getPartsSize()
        {
            Int32 iSize = 0;

            switch (FShapeType)
            {
                case T_ShapeType.gisShapeTypePolygon:
                case T_ShapeType.gisShapeTypeArc:
                    // 36 header bytes plus one Int32 per part plus the point count; e.g. 2 parts
                    // gives 36 + 4*3 = 48.
                    iSize = 36 + 4 * (this.GetNumParts() + 1);
                    break;
                case T_ShapeType.gisShapeTypePoint:
                    iSize = 0;
                    break;
                case T_ShapeType.gisShapeTypeMultiPoint:
                    iSize = 36;
                    break;
                default:
                    iSize = 0;
                    break;
            }

            return iSize;
        }

        /// <summary>
        /// Return Points buffer size.
        /// </summary>
        /// <returns>size of buffer</returns>
        protected Int32 getPointsSize()
        {
            // Each X,Y pair is two doubles: 16 bytes a point, so 5 points take 80 bytes.
            return GetNumPoints() * 16;
        }

        /// <summary>
        /// Return PointsZ buffer size.
        /// </summary>
        /// <returns>size of buffer</returns>
        protected Int32 getPointsZSize()
        {
            return GetNumPoints() * 8;
        }

        /// <summary>
        /// Return PointsM buffer size.
        /// </summary>
        /// <returns>size of buffer</returns>
        protected Int32 getPointsMSize()
        {
            return GetNumPoints() * 8;
        }
        
        /// <summary>
        /// Create instance of TGIS_Shape class.
        /// </summary>
        /// <param name="_buffer">WKB buffer</param>
        [SuppressMessage("Microsoft.Design", 
                         "CA1062")]
        public TGIS_Shape(Byte[] _buffer) 
        {
            T_Bytes bs = new T_Bytes(_buffer, 0);

            // Layout: type (4), SRID (4), then four sections each led by a 4-byte length: parts,
            // points, Z, M.
            FShapeType = (T_ShapeType)bs.ReadInt32(0);
            FSrid = bs.ReadInt32(4);
            int pos = 8;

            // A length of zero or less leaves the section null, and the position still advances by
            // that length.
            Int32 s = bs.ReadInt32(pos);
            pos = 12;
            if (s > 0)
                FParts = new T_Bytes(_buffer, pos);
            else
                FParts = null;
            pos = pos + s;
            s = bs.ReadInt32(pos);
            pos = pos + 4;
            if (s > 0)
                FPoints = new T_Bytes(_buffer, pos);
            else
                FPoints = null;
            pos= pos + s;
            s = bs.ReadInt32(pos);
            pos = pos + 4;
            if (s > 0)
                FPointsZ = new T_Bytes(_buffer, pos);
            else
                FPointsZ = null;
            pos=pos + s;
            s = bs.ReadInt32(pos);
            pos = pos + 4;
            if (s > 0)
                FPointsM = new T_Bytes(_buffer, pos);
            else
                FPointsM = null;

            // Any Z or M section marks the shape 3D, even when only one of the two is present.
            FShape3D = (FPointsZ != null) || (FPointsM != null);
        }

        /// <summary>
        /// Checks if the object contains any points.
        /// </summary>
        /// <returns>true if object is empty</returns>
        [SuppressMessage("Microsoft.Design", 
                         "CA1062")]
        public bool IsEmpty()
        {
            // No points section means empty whatever the header says.
            bool rslt = (FPoints == null);
            if(!rslt)
                rslt = (this.GetNumParts() == 0) || (this.GetNumPoints() == 0);
     
            return rslt;
        }

        /// <summary>
        /// Returns the number of parts in the shape.
        /// </summary>
        /// <returns>number of parts in the shape</returns>
        [SuppressMessage("Microsoft.Usage", 
                         "CA2233:OperationsShouldNotOverflow",
                         MessageId="0x8")]
        public Int32 GetNumParts() 
        {
            Int32 rslt;
            switch (FShapeType)
            {
                case T_ShapeType.gisShapeTypePoint: 
                case T_ShapeType.gisShapeTypeMultiPoint:
                    if (FPoints != null)
                        rslt = 1;
                    else
                        rslt = 0;
                    break;
                default :
                    if (FParts != null)
                        rslt = FParts.ReadInt32(32); // numparts
                    else
                        rslt = 0;
                    break; 
            }

            return rslt;
        }
    
        /// <summary>
        /// Returns the number of points in indicate part.
        /// </summary>
        /// <param name="_part">part of shape</param>
        /// <returns>number of points in indicate part.</returns>
        [SuppressMessage("Microsoft.Usage", 
                         "CA2233:OperationsShouldNotOverflow",
                         MessageId="0x8", 
                         Justification="number values are taken from shapefile specification")]
        [SuppressMessage("Microsoft.Usage", 
                         "CA2233:OperationsShouldNotOverflow")]
        public Int32 GetPartSize(Int32 _part) 
        {
            Int32 rslt;
            Int32 nparts;

            switch (FShapeType)
            {
                case T_ShapeType.gisShapeTypePoint:
                    if (this.IsEmpty())
                        rslt = 0;
                    else
                        rslt = 1;
                    break;

                case T_ShapeType.gisShapeTypeMultiPoint: 
                    rslt = GetNumPoints();
                    break;
                
                default: 
                    if (this.IsEmpty()) {
                        rslt = 0;
                        break;
                    }
                    if (FParts != null)
                        nparts = FParts.ReadInt32(32); // numparts
                    else
                        nparts = 0;
                    if (nparts == 0) {
                        rslt = 0;
                        break;
                    }
                    if (nparts == 1) {
                        // With a single part the size is the total point count, so no offset table
                        // is read.
                        rslt = FParts.ReadInt32(36); // numpoints
                        break;
                    }
                    if (_part < nparts - 1)
                        rslt = FParts.ReadInt32(40 + (_part + 1) * 4) - FParts.ReadInt32(40 + _part * 4);
                    else
                        rslt = (FParts.ReadInt32(36)) - FParts.ReadInt32(40 + _part * 4);

                    break;
            }

            return rslt;
        }

        /// <summary>
        /// Returns the number of points in the shape.
        /// </summary>
        /// <returns>number of points parts</returns>
        [SuppressMessage("Microsoft.Usage",
                         "CA2233:OperationsShouldNotOverflow",
                         MessageId = "0x8",
                         Justification = "number values are taken from shapefile specification")]
        [SuppressMessage("Microsoft.Usage",
                         "CA2233:OperationsShouldNotOverflow")]
        public Int32 GetNumPoints() 
        {
            Int32 rslt;

            switch (FShapeType)
            {
                case T_ShapeType.gisShapeTypePoint:
                        if (FPoints != null)
                            rslt = 1;
                        else
                            rslt = 0;
                        break; 
                case T_ShapeType.gisShapeTypeMultiPoint :
                        if (FParts != null)
                            rslt = FParts.ReadInt32(32); // numpoints 
                        else
                            rslt = 0;
                        break;
                default:
                    if (FParts!=null && FPoints!=null)
                        rslt = FParts.ReadInt32(36); // numpoints
                    else
                        rslt = 0;
                    break;
            }

            return rslt;
        }

        /// <summary>
        /// Returns coordinate of the point in indicate position and part.
        /// </summary>
        /// <param name="_part">shape part.</param>
        /// <param name="_pos">the position of the point within the part. </param>
        /// <returns>T_Point3D</returns>
        [SuppressMessage("Microsoft.Usage",
                         "CA2233:OperationsShouldNotOverflow")]
        [SuppressMessage("Microsoft.Usage",
                         "CA2233:OperationsShouldNotOverflow",
                         MessageId = "0x8",
                         Justification = "number values are taken from my own labour")] 
        public T_Point3D GetPoint3D(Int32 _part, Int32 _pos) 
        {
            T_Point3D rslt = new T_Point3D();
            Int32 npos;
            // Point reads are not guarded, so calling this on an empty shape throws on the null
            // section.
            if (FShapeType == T_ShapeType.gisShapeTypePoint) {
                if (FShape3D) {
                    rslt.X = FPoints.ReadDouble(0);
                    npos = 8;
                    rslt.Y = FPoints.ReadDouble(npos);
                    
                    if (FPointsZ != null)
                        rslt.Z = FPointsZ.ReadDouble(0);
                    else
                        rslt.Z = 0;

                    if (FPointsM != null)
                        rslt.M = FPointsM.ReadDouble(0);
                    else
                        rslt.M = 0;
                }
                else {
                    rslt.X = FPoints.ReadDouble(0);
                    rslt.Y = FPoints.ReadDouble(8);
                }
            } else if (FShapeType == T_ShapeType.gisShapeTypeMultiPoint) {
                // if MULTIPOINT
                if (FShape3D) {
                    rslt.X = FPoints.ReadDouble(_pos * 16);
                    rslt.Y = FPoints.ReadDouble(_pos * 16 + 8);
                    if (FPointsZ != null)
                        rslt.Z = FPointsZ.ReadDouble(_pos * 8);
                    else
                        rslt.Z = 0;
                
                    if (FPointsM != null)
                        rslt.M = FPointsM.ReadDouble(_pos * 8);
                    else
                        rslt.M = 0;
                }
                else {
                    rslt.X = FPoints.ReadDouble(_pos * 16);
                    rslt.Y = FPoints.ReadDouble(_pos * 16 + 8);
                }
            } else {
                //if POLYGON/ARC
                if (FShape3D) {
                    // The part's start index plus _pos gives the global point index; X,Y use 16
                    // bytes a point, while Z and M use 8.
                    npos = FParts.ReadInt32(40 + _part * 4) + _pos;
                    rslt.X = FPoints.ReadDouble(npos * 16);
                    rslt.Y = FPoints.ReadDouble(npos * 16 + 8);
                    if (FPointsZ != null)
                        rslt.Z = FPointsZ.ReadDouble(npos * 8);
                    else
                        rslt.Z = 0;
                    if (FPointsM != null)
                        rslt.M = FPointsM.ReadDouble(npos * 8);
                    else
                        rslt.M = 0;
                }
                else {
                    // Here the index is scaled to a byte offset before reading, unlike the 3D
                    // branch, which scales at each read.
                    npos = (FParts.ReadInt32(40 + _part * 4) + _pos) * 16;
                    rslt.X = FPoints.ReadDouble(npos);
                    rslt.Y = FPoints.ReadDouble(npos + 8);
                }
            }
            
            return rslt;
        }
            
        /// <summary>
        /// Returns shapefile type.
        /// </summary>
        public T_ShapeType ShapeType 
        {
            get { return FShapeType; }
        }
    
        /// <summary>
        /// Return Parts data.
        /// </summary>
        public Byte[] Parts 
        {
            get { return getParts(); }
        }
    
        /// <summary>
        /// Returns Points data.
        /// </summary>
        public Byte[] Points 
        { 
            get { return getPoints(); }
        }
        
        /// <summary>
        /// Returns PointsZ data.
        /// </summary>
        public Byte[] PointsZ 
        {
            get { return getPointsZ();}
        }

        /// <summary>
        /// Returns PointsM data.
        /// </summary>
        public Byte[] PointsM 
        {
            get { return getPointsM(); }
        }

        /// <summary>
        ///   Is shape 3D.
        /// </summary>
        public bool IsShape3D 
        {
            get { return FShape3D; }
        }
        
        /// <summary>
        ///  Shape SRID.
        /// </summary>
        public Int32 Srid
        {
            get { return FSrid; }
        }

        /// <summary>
        /// Create a WKB buffer.
        /// </summary>
        /// <returns>buffer</returns>
        [SuppressMessage("Microsoft.Usage",
                         "CA2202;0")]
        public byte[] WriteShape() 
        {
            MemoryStream shpmem = new MemoryStream();
            shpmem.Write(Parts, 0, getPartsSize());
            shpmem.Write(Points, 0, getPointsSize());
            
            Byte[] def = null;
            Array.Resize(ref def, 8);
            // The 8-byte zero blocks come before the Z values for non-point shapes; a point gets its
            // single Z value alone.
            if (FPointsZ != null) {
                if (FShapeType == T_ShapeType.gisShapeTypePoint) {
                    shpmem.Write(PointsZ, 0, getPointsZSize());
                }
                else {
                    shpmem.Write(def, 0, 8);
                    shpmem.Write(def, 0, 8);
                    shpmem.Write(PointsZ, 0, getPointsZSize());
                }
            }
            
            if (FPointsM != null) {
                if (FShapeType == T_ShapeType.gisShapeTypePoint) {
                    shpmem.Write(PointsM, 0, getPointsMSize());
                }
                else {
                    shpmem.Write(def, 0, 8);
                    shpmem.Write(def, 0, 8);
                    shpmem.Write(PointsM, 0, getPointsMSize());
                }
            }
            else {
                // When Z exists without M, a zero-filled M block of the Z size is written so the
                // layout stays the same.
                if (FPointsZ!=null) {
                    if (FShapeType == T_ShapeType.gisShapeTypePoint) {
                        shpmem.Write(def, 0, 8);
                    }
                    else {
                        shpmem.Write(def, 0, 8);
                        shpmem.Write(def, 0, 8);
                        Array.Resize(ref def, getPointsZSize());
                        shpmem.Write(def, 0, getPointsZSize());
                    }
                }
            }
        
            return shpmem.ToArray();
        }
        
        private T_Bytes FParts;
        private T_Bytes FPoints;
        private T_Bytes FPointsZ;
        private T_Bytes FPointsM;
        private T_ShapeType FShapeType;
        private bool FShape3D;
        private Int32 FSrid;
    }
}
