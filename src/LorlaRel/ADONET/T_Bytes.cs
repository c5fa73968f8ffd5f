namespace LorlaRel.ADONET
{
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    ///   TGIS_ShapeBytes implementation. 
    ///   For internal use only.
    /// </summary> 
    internal class T_Bytes
    {
        /// <summary>
        /// Create class instance.
        /// </summary>
        /// <param name="_mem">array of bytes</param>
        /// <param name="_pos">offset to start reading</param>
        [SuppressMessage("Microsoft.Design", "CA1062")]
        public T_Bytes(Byte[] _mem, Int32 _pos) 
        {
            // The array is kept as a reference, not copied, so later changes to the caller's
            // buffer show through every reader.
            FMemory   = _mem;
            FPosition = _pos;
            // A null buffer gives length 0, but the read methods do not check for it and will
            // throw.
            FLength   = FMemory != null ? FMemory.Length : 0;
        }

        /// <summary>
        /// Read Int32 from buffer.
        /// </summary>
        /// <param name="_off">start offset</param>
        /// <returns>Int32 value.</returns>
        [SuppressMessage("Microsoft.Usage", 
                         "CA2233:OperationsShouldNotOverflow", 
                         MessageId = "FPosition+_off+1")]
        [SuppressMessage("Microsoft.Usage",
                         "CA2233:OperationsShouldNotOverflow",
                         MessageId = "FPosition+_off+3")]
        [SuppressMessage("Microsoft.Usage",
                         "CA2233:OperationsShouldNotOverflow",
                         MessageId = "FPosition+_off+2")]
        [SuppressMessage("Microsoft.Design", 
                         "CA1062")]
        public Int32 ReadInt32(Int32 _off)
        {
            // Little-endian assembly in any platform byte order; e.g. bytes 01 00 00 00 give 1.
            // Bounds are not checked beyond the array's own exception.
            Int32 rslt = FMemory[FPosition + _off    ] |
                            (FMemory[FPosition+_off+1] <<  8) |
                            (FMemory[FPosition+_off+2] << 16)  |
                            (FMemory[FPosition+_off+3] << 24);

            return rslt;
        }

        /// <summary>
        /// Read double from buffer.
        /// </summary>
        /// <param name="_off">start offset</param>
        /// <returns>double value.</returns>
        [SuppressMessage("Microsoft.Design",
                         "CA1062")]
        public Double ReadDouble(Int32 _off)
        {
            // BitConverter uses the machine's byte order, unlike ReadInt32, so this matches the
            // packed data only on little-endian hosts.
            Double rslt = BitConverter.ToDouble(FMemory, FPosition + _off);
            return rslt;
        }

        /// <summary>
        /// Perform copy version of System.Buffer.BlockCopy.
        /// </summary>
        /// <param name="_dst">destination buffer</param>
        /// <param name="_off">destination offset</param>
        /// <param name="_count">number of bytes to be copied</param>
        /// <returns>copied data as a memory buffer</returns>
        [SuppressMessage("Microsoft.Design",
                         "CA1062")]
        public Byte[] CopyTo(Byte[] _dst, Int32 _off, Int32 _count) 
        {
            // The copy is clipped to the bytes left after FPosition; e.g. length 100, position 60,
            // count 64 copies 40 and leaves the rest of _dst zero.
            Int32 cnt = Math.Min(_count, FLength - FPosition);
            if (cnt > 0)
              Buffer.BlockCopy(FMemory, FPosition, _dst, _off, cnt);

            return _dst;
        }

        /// <summary>
        ///  Get buffer size.
        /// </summary>
        public Int32 Size { get { return FLength; } }
        
        // internal values
        private Byte[] FMemory;
        private Int32 FPosition;
        private Int32 FLength;
    }
}
