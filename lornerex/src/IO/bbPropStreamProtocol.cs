using System;
using System.Collections.Generic;

namespace lornerex.IO
{
    /// <summary>
    /// Key field type
    /// </summary>
    public enum bbKeyType : byte
    {
        /// <summary>Undefined key.</summary>
        CD_NULL,
        /// <summary>List begin.</summary>
        CD_BEGIN,
        /// <summary>List end.</summary>
        CD_END,

        /// <summary> [length] byte[] </summary>
        CD_STRING_8= 20,
        /// <summary> [length] byte[] </summary>
        CD_STRING_16,
        /// <summary> [length] byte[] </summary>
        CD_STRING_32,

        /// <summary> byte </summary>
        CD_BYTE = 30,
        /// <summary> Int16 </summary>
        CD_INT16,
        /// <summary> UInt16 </summary>
        CD_UINT16,
        /// <summary> Int32 </summary>
        CD_INT32,
        /// <summary> UInt32 </summary>
        CD_UINT32,
        /// <summary> Int64 </summary>
        CD_INT64,
        /// <summary> UInt64 </summary>
        CD_UINT64,

        /// <summary> Single </summary>
        CD_SINGLE = 50,
        /// <summary> Double </summary>
        CD_DOUBLE,

        /// <summary> bool </summary>
        CD_BOOL = 60,
        /// <summary> Enum </summary>
        CD_ENUM = 61,

        /// <summary> [DateTime.Ticks] Int64 </summary>
        CD_DATETIME = 62,

        /// <summary> [Int-32 length][byte[]] </summary>
        CD_BYTES = 63
    }

    /// <summary>
    /// Unlike bbKeyType, these members are numbered densely from 0 in declaration order, so
    /// CD_STRING_8 is 1 and CD_ENUM is 18, and the two enums cannot be cast into each other.
    /// CD_UINT16 comes before CD_INT16 here, which is the reverse of bbKeyType, and there is no
    /// UINT64 code. The underlying type is byte, so each code fits in one byte. Append new members
    /// only at the end, because inserting or reordering changes every later code.
    /// </summary>
    public enum bbPropStreamFormatterType : byte
    {
        /// <summary>Undefined key.</summary>
        CD_NULL,

        /// <summary> [length] byte[] </summary>
        CD_STRING_8,
        /// <summary> [length] byte[] </summary>
        CD_STRING_16,
        /// <summary> [length] byte[] </summary>
        CD_STRING_32,

        /// <summary> byte </summary>
        CD_BYTE,
        /// <summary> UInt16 </summary>
        CD_UINT16,
        /// <summary> Int16 </summary>
        CD_INT16,
        /// <summary> UInt32 </summary>
        CD_UINT32,
        /// <summary> Int32 </summary>
        CD_INT32,
        /// <summary> Single </summary>
        CD_SINGLE,
        /// <summary> Double </summary>
        CD_DOUBLE,

        /// <summary> bool </summary>
        CD_BOOL,

        /// <summary> [Int-32 length][byte[]] </summary>
        CD_BYTES,

        /// <summary> Color </summary>
        CD_COLOR,

        /// <summary> RectangleF </summary>
        CD_RECTANGLEF,

        /// <summary> [DateTime.Ticks] Int64 </summary>
        CD_DATETIME,

        /// <summary> Int64 </summary>
        CD_INT64,

        /// <summary> DateTime value formt expanded </summary>
        CD_DATETIME_V01,

        /// <summary> Enum </summary>
        CD_ENUM,
    }
}
