/*
 * Holds one decoded value together with its bbKeyType tag and does not change after construction.
 * The typed accessors check the tag and unbox the stored object, throwing when the tag differs or
 * the value is null; AsString and AsBytes instead return null for CD_NULL. Aliases such as AsInt
 * forward to the accessor named by width, and As<T> converts through Convert.ChangeType instead of
 * demanding an exact tag.
 */
using System;

namespace lornerex.IO
{
    public class bbKeyValue
    {
        readonly bbKeyType _type;
        readonly object _value;
        /// <summary>
        /// Stream position of a CD_BYTES payload, or of the point just after a CD_NULL tag,
        /// together with the payload length; both are -1 when not set.
        /// </summary>
        readonly long _blobPosition;
        readonly int _blobLength;

        public bbKeyType Type => _type;
        public object RawValue => _value;        
        public long BlobPosition => _blobPosition;        
        public int BlobLength => _blobLength;

        public bbKeyValue(bbKeyType type, object value, long blobPosition = -1, int blobLength = -1)
        {
            _type = type;
            _value = value;
            _blobPosition = blobPosition;
            _blobLength = blobLength;
        }

        /// <summary>
        /// Accepts any of the three string tags, so callers need not know which length prefix was
        /// written.
        /// </summary>
        public string AsString
        {
            get
            {
                if (_type == bbKeyType.CD_NULL) return null;
                if (_type != bbKeyType.CD_STRING_8 && _type != bbKeyType.CD_STRING_16 && _type != bbKeyType.CD_STRING_32)
                    throw new Exception("Invalid type: " + _type.ToString() + ".");
                if (_value == null) return null;
                return _value.ToString();
            }
        }
        /// <summary>
        /// As in the other numeric accessors, the null check comes first and the tag must match
        /// exactly: a CD_INT16 value read through AsInt32 throws instead of widening, which
        /// As&lt;T&gt; does.
        /// </summary>
        public byte AsByte
        {
            get
            {
                if (_value == null) throw new Exception("Value should not be null");
                if (_type != bbKeyType.CD_BYTE) throw new Exception("Invalid type: " + _type.ToString() + ", should be: " + bbKeyType.CD_BYTE.ToString());
                return (byte)_value;
            }
        }
        public short AsInt16
        {
            get
            {
                if (_value == null) throw new Exception("Value should not be null");
                if (_type != bbKeyType.CD_INT16) throw new Exception("Invalid type: " + _type.ToString() + ", should be: " + bbKeyType.CD_INT16.ToString());
                return (short)_value;
            }
        }
        public short AsShort => AsInt16;
        public ushort AsUInt16
        {
            get
            {
                if (_value == null) throw new Exception("Value should not be null");
                if (_type != bbKeyType.CD_UINT16) throw new Exception("Invalid type: " + _type.ToString() + ", should be: " + bbKeyType.CD_UINT16.ToString());
                return (ushort)_value;
            }
        }
        public ushort AsUShort => AsUInt16;
        public int AsInt32
        {
            get
            {
                if (_value == null) throw new Exception("Value should not be null");
                if (_type != bbKeyType.CD_INT32) throw new Exception("Invalid type: " + _type.ToString() + ", should be: " + bbKeyType.CD_INT32.ToString());
                return (int)_value;
            }
        }
        public int AsInt => AsInt32;
        public uint AsUInt32
        {
            get
            {
                if (_value == null) throw new Exception("Value should not be null");
                if (_type != bbKeyType.CD_UINT32) throw new Exception("Invalid type: " + _type.ToString() + ", should be: " + bbKeyType.CD_UINT32.ToString());
                return (uint)_value;
            }
        }
        public uint AsUInt => AsUInt32;
        public long AsInt64
        {
            get
            {
                if (_value == null) throw new Exception("Value should not be null");
                if (_type != bbKeyType.CD_INT64) throw new Exception("Invalid type: " + _type.ToString() + ", should be: " + bbKeyType.CD_INT64.ToString());
                return (long)_value;
            }
        }
        public long AsLong => AsInt64;
        public ulong AsUInt64
        {
            get
            {
                if (_value == null) throw new Exception("Value should not be null");
                if (_type != bbKeyType.CD_UINT64) throw new Exception("Invalid type: " + _type.ToString() + ", should be: " + bbKeyType.CD_UINT64.ToString());
                return (ulong)_value;
            }
        }
        public ulong AsULong => AsUInt64;
        public float AsSingle
        {
            get
            {
                if (_value == null) throw new Exception("Value should not be null");
                if (_type != bbKeyType.CD_SINGLE) throw new Exception("Invalid type: " + _type.ToString() + ", should be: " + bbKeyType.CD_SINGLE.ToString());
                return (float)_value;
            }
        }
        public float AsFloat => AsSingle;
        public double AsDouble
        {
            get
            {
                if (_value == null) throw new Exception("Value should not be null");
                if (_type != bbKeyType.CD_DOUBLE) throw new Exception("Invalid type: " + _type.ToString() + ", should be: " + bbKeyType.CD_DOUBLE.ToString());
                return (double)_value;
            }
        }
        public bool AsBool
        {
            get
            {
                if (_value == null) throw new Exception("Value should not be null");
                if (_type != bbKeyType.CD_BOOL) throw new Exception("Invalid type: " + _type.ToString() + ", should be: " + bbKeyType.CD_BOOL.ToString());
                return (bool)_value;
            }
        }
        /// <summary>
        /// Enums are stored as their Int32 value, so the caller casts the result back to the enum
        /// type.
        /// </summary>
        public int AsEnum
        {
            get
            {
                if (_value == null) throw new Exception("Value should not be null");
                if (_type != bbKeyType.CD_ENUM) throw new Exception("Invalid type: " + _type.ToString() + ", should be: " + bbKeyType.CD_ENUM.ToString());
                return (int)_value;
            }
        }
        public DateTime AsDateTime
        {
            get
            {
                if (_value == null) throw new Exception("Value should not be null");
                if (_type != bbKeyType.CD_DATETIME) throw new Exception("Invalid type: " + _type.ToString() + ", should be: " + bbKeyType.CD_DATETIME.ToString());
                return (DateTime)_value;
            }
        }
        /// <summary>
        /// With readBlobs false the tag is CD_BYTES but the value is null, so null here can also
        /// mean a skipped blob; BlobPosition and BlobLength then locate it in the stream.
        /// </summary>
        public byte[] AsBytes
        {
            get
            {
                if (_type == bbKeyType.CD_NULL) return null;
                if (_type != bbKeyType.CD_BYTES) throw new Exception("Invalid type: " + _type.ToString() + ", should be: " + bbKeyType.CD_BYTES.ToString());                
                return (byte[])_value;
            }
        }

        /// <summary>
        /// CD_NULL gives default(T), for example 0 for int. Enum values are unboxed as int and
        /// recast, so T may be int or an int-based enum type. Everything else goes through
        /// Convert.ChangeType, so a CD_INT16 value can be read as long, and a conversion ChangeType
        /// cannot make throws.
        /// </summary>
        public T As<T>()
        {
            Type t = typeof(T);
            if (Type == bbKeyType.CD_NULL) return default(T);
            if (Type == bbKeyType.CD_ENUM) return (T)(object)(int)Convert.ChangeType(_value, typeof(int));
            return (T)Convert.ChangeType(_value, t);
        }
    }
}
