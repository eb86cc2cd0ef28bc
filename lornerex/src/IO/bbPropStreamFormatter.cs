/*
 * Reads and writes a tagged binary property format on a stream the caller supplies. Each entry is
 * a key framed by the bytes 'A' and 'B', followed by a type byte and the value's bytes. WriteValue
 * and WriteNoKeyValue pick the tag from the runtime type of the object; ReadValue, ReadKeyValue
 * and ForEachToKey read the tags back and wrap what they decode in bbPropStreamFormatterValue.
 * That class offers strict Get accessors, which throw unless the stored tag matches, and lenient
 * As accessors that go through System.Convert. Entries carry no total length, so reads must follow
 * the write order exactly. Multi-byte numbers use BitConverter and therefore the machine's byte
 * order.
 */
using System;
using System.Text;

using System.IO;

namespace lornerex.IO
{
    /// <summary>
    /// Holds a decoded value together with the tag ReadValue stored it under. Both are fixed at
    /// construction, and no setters exist.
    /// </summary>
    public class bbPropStreamFormatterValue
    {
        private bbPropStreamFormatterType _Type;
        private object _Value;

        public bbPropStreamFormatterType Type
        {
            get
            {
                return _Type;
            }
        }

        public object Value
        {
            get
            {
                return _Value;
            }
        }

        public bbPropStreamFormatterValue(bbPropStreamFormatterType type, object value)
        {
            _Type = type;
            _Value = value;
        }

        /// <summary>
        /// Accepts any of the three string tags, so callers need not know which length width the
        /// writer chose. A null value returns null instead of throwing.
        /// </summary>
        public string GetString
        {
            get
            {
                if (_Type != bbPropStreamFormatterType.CD_STRING_8 && _Type != bbPropStreamFormatterType.CD_STRING_16 && _Type != bbPropStreamFormatterType.CD_STRING_32)
                {
                    throw new System.Exception($"{bbPropStreamFormatterTypeStrings.CannotConvert}{_Type.ToString()}{bbPropStreamFormatterTypeStrings.ToString}");
                }

                if (_Value == null)
                {
                    return null;
                }

                return _Value.ToString();
            }
        }
        /// <summary>
        /// Checks null before the tag, so a CD_NULL value reports the null message rather than a
        /// type mismatch. The unboxing cast needs the exact boxed type, which the tag check ensures
        /// for values built by ReadValue (a byte for CD_BYTE).
        /// </summary>
        public byte GetByte
        {
            get
            {
                if (_Value == null)
                {
                    throw new Exception(bbPropStreamFormatterTypeStrings.NullValuesCannotBeConvertedToBytes);
                }

                if (_Type != bbPropStreamFormatterType.CD_BYTE)
                {
                    throw new Exception($"{bbPropStreamFormatterTypeStrings.CannotConvert}{_Type.ToString()}{bbPropStreamFormatterTypeStrings.ToByte}");
                }

                return (byte)_Value;
            }
        }
        /// <summary>
        /// Accepts only CD_UINT16, so a value written as Int16 fails here even when it is
        /// non-negative; AsUInt16 converts it instead.
        /// </summary>
        public UInt16 GetUInt16
        {
            get
            {
                if (_Value == null)
                {
                    throw new Exception(bbPropStreamFormatterTypeStrings.NullValuesCannotBeConvertedToShorts);
                }

                if (_Type != bbPropStreamFormatterType.CD_UINT16)
                {
                    throw new Exception($"{bbPropStreamFormatterTypeStrings.CannotConvert}{_Type.ToString()}{bbPropStreamFormatterTypeStrings.ToShort}");
                }

                return (UInt16)_Value;
            }
        }
        public Int16 GetInt16
        {
            get
            {
                if (_Value == null)
                {
                    throw new Exception(bbPropStreamFormatterTypeStrings.NullValuesCannotBeConvertedToInts);
                }

                if (_Type != bbPropStreamFormatterType.CD_INT16)
                {
                    throw new Exception($"{bbPropStreamFormatterTypeStrings.CannotConvert}{_Type.ToString()}{bbPropStreamFormatterTypeStrings.ToInt}");
                }

                return (Int16)_Value;
            }
        }
        /// <summary>
        /// Accepts only CD_UINT32, which ReadValue fills from ReadInt as a boxed UInt32.
        /// </summary>
        public UInt32 GetUInt32
        {
            get
            {
                if (_Value == null)
                {
                    throw new Exception(bbPropStreamFormatterTypeStrings.NullValuesCannotBeConvertedToLongs);
                }

                if (_Type != bbPropStreamFormatterType.CD_UINT32)
                {
                    throw new Exception($"{bbPropStreamFormatterTypeStrings.CannotConvert}{_Type.ToString()}{bbPropStreamFormatterTypeStrings.ToLong}");
                }

                return (UInt32)_Value;
            }
        }
        public Int32 GetInt32
        {
            get
            {
                if (_Value == null)
                {
                    throw new Exception(bbPropStreamFormatterTypeStrings.NullValuesCannotBeConvertedToDWords);
                }

                if (_Type != bbPropStreamFormatterType.CD_INT32)
                {
                    throw new Exception($"{bbPropStreamFormatterTypeStrings.CannotConvert}{_Type.ToString()}{bbPropStreamFormatterTypeStrings.ToDWord}");
                }

                return (Int32)_Value;
            }
        }
        public Int64 GetInt64
        {
            get
            {
                if (_Value == null)
                {
                    throw new Exception(bbPropStreamFormatterTypeStrings.NullValuesCannotBeConvertedToWords);
                }

                if (_Type != bbPropStreamFormatterType.CD_INT64)
                {
                    throw new Exception($"{bbPropStreamFormatterTypeStrings.CannotConvert}{_Type.ToString()}{bbPropStreamFormatterTypeStrings.ToWord}");
                }

                return (Int64)_Value;
            }
        }
        /// <summary>
        /// Accepts only CD_SINGLE; a CD_DOUBLE value throws here, while AsSingle would narrow it.
        /// </summary>
        public float GetSingle
        {
            get
            {
                if (_Value == null)
                {
                    throw new Exception(bbPropStreamFormatterTypeStrings.NullValuesCannotBeConvertedToFloats);
                }

                if (_Type != bbPropStreamFormatterType.CD_SINGLE)
                {
                    throw new Exception($"{bbPropStreamFormatterTypeStrings.CannotConvert}{_Type.ToString()}{bbPropStreamFormatterTypeStrings.ToFloat}");
                }

                return (float)_Value;
            }
        }
        public double GetDouble
        {
            get
            {
                if (_Value == null)
                {
                    throw new Exception(bbPropStreamFormatterTypeStrings.NullValuesCannotBeConvertedToDoubles);
                }

                if (_Type != bbPropStreamFormatterType.CD_DOUBLE)
                {
                    throw new Exception($"{bbPropStreamFormatterTypeStrings.CannotConvert}{_Type.ToString()}{bbPropStreamFormatterTypeStrings.ToDouble}");
                }

                return (double)_Value;
            }
        }
        /// <summary>
        /// ReadBool turns any nonzero byte into true, so this returns true for any stored byte
        /// except 0.
        /// </summary>
        public bool GetBool
        {
            get
            {
                if (_Value == null)
                {
                    throw new Exception(bbPropStreamFormatterTypeStrings.NullValuesCannotBeConvertedToBools);
                }

                if (_Type != bbPropStreamFormatterType.CD_BOOL)
                {
                    throw new Exception($"{bbPropStreamFormatterTypeStrings.CannotConvert}{_Type.ToString()}{bbPropStreamFormatterTypeStrings.ToBool}");
                }

                return (bool)_Value;
            }
        }
        /// <summary>
        /// Only the tag is checked, so a null array comes back as null instead of throwing.
        /// </summary>
        public byte[] GetBytes
        {
            get { if (_Type != bbPropStreamFormatterType.CD_BYTES) { throw new Exception($"{bbPropStreamFormatterTypeStrings.CannotConvert}{_Type.ToString()}{bbPropStreamFormatterTypeStrings.ToBytes}"); } return (byte[])_Value; }
        }

        public DateTime GetDateTime
        {
            get
            {
                if (_Value == null)
                {
                    throw new Exception(bbPropStreamFormatterTypeStrings.NullValuesCannotBeConvertedToDateTimes);
                }

                if (_Type != bbPropStreamFormatterType.CD_DATETIME)
                {
                    throw new Exception($"{bbPropStreamFormatterTypeStrings.CannotConvert}{_Type.ToString()}{bbPropStreamFormatterTypeStrings.ToDateTime}");
                }

                return (DateTime)_Value;
            }
        }

        /// <summary>
        /// Reads through GetInt32, so the same null and tag checks apply.
        /// </summary>
        public int GetEnum { get { return this.GetInt32; } }


        /// <summary>
        /// The As accessors ignore the tag. Here any non-null value is turned into text with
        /// ToString, so a float or a DateTime comes back in the current culture's format.
        /// </summary>
        public string AsString
        {
            get
            {
                if (_Value == null)
                {
                    return null;
                }

                return Value.ToString();
            }
        }
        /// <summary>
        /// Convert.ToByte gives 0 for null, parses strings, and throws OverflowException outside 0
        /// to 255. For example, 200 gives 200 and 300 throws. Fractional values round to the
        /// nearest integer with ties to even, so 2.5 gives 2.
        /// </summary>
        public byte AsByte
        {
            get
            {

                return System.Convert.ToByte(_Value);
            }
        }
        public UInt16 AsUInt16
        {
            get
            {

                return System.Convert.ToUInt16(_Value);
            }
        }
        public Int16 AsInt16
        {
            get
            {

                return System.Convert.ToInt16(_Value);
            }
        }
        public UInt32 AsUInt32
        {
            get
            {

                return System.Convert.ToUInt32(_Value);
            }
        }
        public Int32 AsInt32
        {
            get
            {

                return System.Convert.ToInt32(_Value);
            }
        }
        public Int64 AsInt64
        {
            get
            {

                return System.Convert.ToInt64(_Value);
            }
        }
        public float AsSingle
        {
            get
            {

                return System.Convert.ToSingle(_Value);
            }
        }
        /// <summary>
        /// Same conversion as AsSingle, under a second name.
        /// </summary>
        public float AsFloat
        {
            get
            {

                return System.Convert.ToSingle(_Value);
            }
        }
        public double AsDouble
        {
            get
            {

                return System.Convert.ToDouble(_Value);
            }
        }
        /// <summary>
        /// Convert.ToBoolean treats any nonzero number as true and accepts the strings "True" and
        /// "False" in any case. Null gives false.
        /// </summary>
        public bool AsBool
        {
            get
            {

                return System.Convert.ToBoolean(_Value);
            }
        }
        /// <summary>
        /// A plain cast, not a conversion. Null gives null, a colour's four bytes come back in A,
        /// R, G, B order, and a rectangle's float array throws InvalidCastException.
        /// </summary>
        public byte[] AsBytes
        {
            get
            {

                return (byte[])_Value;
            }
        }
        /// <summary>
        /// Null gives DateTime.MinValue, and strings are parsed with the current culture.
        /// </summary>
        public DateTime AsDateTime
        {
            get
            {

                return System.Convert.ToDateTime(_Value);
            }
        }

        /// <summary>
        /// A CD_NULL value yields default(T): 0 for int, null for string. CD_ENUM values are first
        /// converted to Int32, so T must accept a boxed Int32. Everything else goes through
        /// Convert.ChangeType, so a non-convertible value such as a byte[] or float[] comes back
        /// only when T is exactly its type.
        /// </summary>
        public T As<T>()
        {
            Type t = typeof(T);

            if (this.Type == bbPropStreamFormatterType.CD_NULL)
            {
                return default(T);
            }

            if (this.Type == bbPropStreamFormatterType.CD_ENUM)
            {
                return (T)System.Convert.ChangeType(_Value, typeof(Int32));
            }

            return (T)System.Convert.ChangeType(_Value, t);
        }

    }

    /// <summary>
    /// The result of ReadKeyValue. Value is null when the stream ended right after the key.
    /// </summary>
    public class bbPropStreamFormatterKeyValue
    {
        private string _Key;
        private bbPropStreamFormatterValue _Value;

        public string Key
        {
            get
            {
                return _Key;
            }
            set
            {
                _Key = value;
            }
        }
        public bbPropStreamFormatterValue Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
    }

    /// <summary>
    /// Holds the stream only as a reference. The formatter never closes it, so the caller keeps
    /// ownership.
    /// </summary>
    public class bbPropStreamFormatter : IDisposable
    {
        private Stream _Stream;

        public bbPropStreamFormatter(
            Stream stream
        )
        {
            _Stream = stream;
        }

        #region IDispose
        /// <summary>
        /// Dispose only drops the stream reference; the stream itself stays open. Any later read or
        /// write throws NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_Stream != null)
                {
                    _Stream = null;
                }
            }
        }

        /// <summary>
        /// The finalizer passes false, and that path does nothing.
        /// </summary>
        ~bbPropStreamFormatter()
        {
            Dispose(false);
        }
        #endregion

        /// <summary>
        /// Layout: 'A', a one-byte length, one byte per character, then 'B'. The key "id" therefore
        /// takes five bytes. Convert.ToByte throws OverflowException for any character above 255,
        /// so keys must stay within the 0 to 255 range.
        /// </summary>
        private void WriteKey(string key)
        {
            if (key.Length > 255)
            {
                throw new Exception(bbPropStreamFormatterTypeStrings.KeysMustBeLessThan256CharactersLong);
            }

            _Stream.WriteByte(Convert.ToByte('A'));
            _Stream.WriteByte((byte)key.Length);

            foreach (char c in key)
            {
                _Stream.WriteByte(Convert.ToByte(c));
            }

            _Stream.WriteByte(Convert.ToByte('B'));
        }
        /// <summary>
        /// End of stream shows up as -1 and is turned into an exception. Every multi-byte read is
        /// built on this method, so truncated data fails instead of yielding partial values.
        /// </summary>
        private byte ReadByte()
        {
            int read = _Stream.ReadByte();

            if (read == -1) throw new Exception(bbPropStreamFormatterTypeStrings.AttemptedToReadAfterTheStreamEnded);

            return (byte)read;
        }
        /// <summary>
        /// Checks a framing byte by comparing it with the character's code, as ReadKey does for 'A'
        /// and 'B'.
        /// </summary>
        private byte ReadByte(char c)
        {
            byte read = this.ReadByte();

            if (read != c) throw new Exception(bbPropStreamFormatterTypeStrings.UnexpectedCharacterFoundInStream);

            return read;
        }
        private void WriteByte(byte c)
        {
            _Stream.WriteByte(c);
        }
        private void WriteChar(char c)
        {
            WriteByte(Convert.ToByte(c));
        }
        /// <summary>
        /// Any nonzero byte reads as true. WriteBool writes 1 or 0.
        /// </summary>
        private bool ReadBool()
        {
            return Convert.ToBoolean(ReadByte());
        }
        private void WriteBool(bool data)
        {
            _Stream.WriteByte(Convert.ToByte(data));
        }
        /// <summary>
        /// The UInt16 and Int16 overloads write the same two bytes for the same bit pattern. Only
        /// the reader chosen (ReadShort or ReadShortS), picked by the tag, tells them apart.
        /// </summary>
        private void WriteShort(UInt16 data)
        {
            byte[] bytes = BitConverter.GetBytes(data);

            _Stream.Write(bytes, 0, bytes.Length);
        }
        private UInt16 ReadShort()
        {
            byte[] bytes = new byte[2];
            bytes[0] = ReadByte();
            bytes[1] = ReadByte();

            return BitConverter.ToUInt16(bytes, 0);
        }
        private void WriteShort(Int16 data)
        {
            byte[] bytes = BitConverter.GetBytes(data);

            _Stream.Write(bytes, 0, bytes.Length);
        }
        private Int16 ReadShortS()
        {
            byte[] bytes = new byte[2];
            for (int i = 0; i < 2; i++) bytes[i] = ReadByte();

            return BitConverter.ToInt16(bytes, 0);
        }
        /// <summary>
        /// Both WriteInt overloads write four BitConverter bytes. The tag decides whether ReadInt
        /// or ReadIntS decodes them.
        /// </summary>
        private void WriteInt(UInt32 data)
        {
            byte[] bytes = BitConverter.GetBytes(data);

            _Stream.Write(bytes, 0, bytes.Length);
        }
        private UInt32 ReadInt()
        {
            byte[] bytes = new byte[4];
            for (int i = 0; i < 4; i++) bytes[i] = ReadByte();

            return BitConverter.ToUInt32(bytes, 0);
        }
        private void WriteInt(int data)
        {
            byte[] bytes = BitConverter.GetBytes(data);

            _Stream.Write(bytes, 0, bytes.Length);
        }
        private int ReadIntS()
        {
            byte[] bytes = new byte[4];
            for (int i = 0; i < 4; i++) bytes[i] = ReadByte();

            return BitConverter.ToInt32(bytes, 0);
        }
        private void WriteLong(Int64 data)
        {
            byte[] bytes = BitConverter.GetBytes(data);

            _Stream.Write(bytes, 0, bytes.Length);
        }
        private Int64 ReadLong()
        {
            byte[] bytes = new byte[8];
            for (int i = 0; i < 8; i++) bytes[i] = ReadByte();

            return BitConverter.ToInt64(bytes, 0);
        }
        /// <summary>
        /// Writes two bytes per UTF-16 code unit and no length, so callers must write the length
        /// first, as WriteStringValue does. A surrogate pair goes out as two units and comes back
        /// as two chars.
        /// </summary>
        private void WriteString(string data)
        {
            foreach (char c in data)
            {
                WriteShort(Convert.ToUInt16(c));
            }
        }
        /// <summary>
        /// Relies on Length and Position, so reading values that carry a length needs a seekable
        /// stream. Running the check before the allocation makes a corrupt length, such as four
        /// billion, fail with the end-of-stream message instead of allocating. It also rejects
        /// negative counts.
        /// </summary>
        private void EnsureAvailable(Int64 byteCount)
        {
            if (byteCount < 0 || byteCount > _Stream.Length - _Stream.Position)
            {
                throw new Exception(bbPropStreamFormatterTypeStrings.AttemptedToReadAfterTheStreamEnded);
            }
        }
        /// <summary>
        /// The length counts characters, so 2 * length bytes must remain; a length of 3 needs 6
        /// bytes.
        /// </summary>
        private string ReadString(Int64 length)
        {
            EnsureAvailable(length * 2);

            char[] chars = new System.Char[length];

            for (Int64 i = 0; i < length; i++)
            {
                chars[i] = Convert.ToChar(ReadShort());
            }

            return new System.String(chars);
        }
        /// <summary>
        /// Uses the narrowest length width: tag byte 1 with a one-byte length up to 255 chars, 2
        /// with a UInt16 length up to 65535, and otherwise 3 with an Int32 length. "hello" takes 1
        /// + 1 + 10 = 12 bytes, and a 300-char string takes 1 + 2 + 600. ReadValue decodes byte,
        /// UInt16 and UInt32 lengths under CD_STRING_8, _16 and _32.
        /// </summary>
        private void WriteStringValue(string data)
        {
            if (data.Length <= 255)
            {
                WriteByte(1);
                WriteByte((byte)data.Length);

                WriteString(data);
            }
            else if (data.Length <= 65535)
            {
                WriteByte(2);
                WriteShort((UInt16)data.Length);

                WriteString(data);
            }
            else if (data.Length <= Int32.MaxValue)
            {
                WriteByte(3);
                WriteInt(data.Length);

                WriteString(data);
            }
        }
        private void WriteFloat(float data)
        {
            byte[] bytes = BitConverter.GetBytes(data);

            _Stream.Write(bytes, 0, bytes.Length);
        }
        private float ReadFloat()
        {
            byte[] bytes = new byte[4];
            for (int i = 0; i < 4; i++) bytes[i] = ReadByte();

            return BitConverter.ToSingle(bytes, 0);
        }
        private void WriteDouble(double data)
        {
            byte[] bytes = BitConverter.GetBytes(data);

            _Stream.Write(bytes, 0, bytes.Length);
        }
        private double ReadDouble()
        {
            byte[] bytes = new byte[8];
            for (int i = 0; i < 8; i++) bytes[i] = ReadByte();

            return BitConverter.ToDouble(bytes, 0);
        }

        /// <summary>
        /// Writes raw bytes with no length. The CD_BYTES path writes the count before calling this.
        /// </summary>
        private void WriteBytes(byte[] data)
        {
            foreach (byte b in data)
            {
                WriteByte(b);
            }
        }
        /// <summary>
        /// Checks that enough bytes remain before allocating, then reads one byte at a time.
        /// </summary>
        private byte[] ReadBytes(Int64 length)
        {
            EnsureAvailable(length);

            byte[] value = new byte[length];

            for (Int64 i = 0; i < length; i++)
            {
                value[i] = ReadByte();
            }

            return value;
        }

        /// <summary>
        /// Returns the four bytes in written order (A, R, G, B) as an array, not as a Color.
        /// </summary>
        private byte[] ReadColorBytes()
        {
            return new byte[] {ReadByte(),
            ReadByte(),
            ReadByte(),
            ReadByte()
            };
        }
        /// <summary>
        /// Returns X, Y, Width and Height as a float array in written order, not as a RectangleF.
        /// </summary>
        private float[] ReadRectangleFBytes()
        {
            return new float[] {ReadFloat(),
            ReadFloat(),
            ReadFloat(),
            ReadFloat()
            };
        }
        /// <summary>
        /// Writes seven four-byte integers, 28 bytes in all, from the year down to the millisecond.
        /// Ticks below a millisecond and the DateTimeKind are not stored.
        /// </summary>
        private void WriteDateTime(DateTime data)
        {
            WriteInt(data.Year);
            WriteInt(data.Month);
            WriteInt(data.Day);

            WriteInt(data.Hour);
            WriteInt(data.Minute);
            WriteInt(data.Second);
            WriteInt(data.Millisecond);
        }
        /// <summary>
        /// C# evaluates arguments left to right, so the seven reads match the write order. The
        /// DateTime constructor throws ArgumentOutOfRangeException for any field out of range.
        /// </summary>
        private DateTime ReadDateTime()
        {
            return new DateTime(ReadIntS(), ReadIntS(), ReadIntS(), ReadIntS(), ReadIntS(), ReadIntS(), ReadIntS());
        }
        /// <summary>
        /// Stores the full tick count in eight bytes, so precision is kept. The Kind is not stored,
        /// and new DateTime(ticks) reads back as Unspecified.
        /// </summary>
        private void WriteDateTime_V01(DateTime data)
        {
            WriteLong(data.Ticks);
        }
        private DateTime ReadDateTime_V01()
        {
            return new DateTime(ReadLong());
        }

        /// <summary>
        /// Uses Position and Length, so it needs a seekable stream.
        /// </summary>
        public bool Eof
        {
            get
            {
                return _Stream.Position >= _Stream.Length;
            }
        }

        /// <summary>
        /// Writes a tag byte and then the payload. Null writes only the tag. Type tests run in this
        /// order and the first match wins, so Enum is reached only after all the primitive checks.
        /// For an unsupported type, nothing is written before the exception.
        /// </summary>
        public void WriteNoKeyValue(object value)
        {
            if (value == null)
            {
                WriteByte((byte)bbPropStreamFormatterType.CD_NULL);
                return;
            }

            if (value is byte)
            {
                WriteByte((byte)bbPropStreamFormatterType.CD_BYTE);
                WriteByte((byte)value);
                return;
            }
            else if (value is UInt16)
            {
                WriteByte((byte)bbPropStreamFormatterType.CD_UINT16);
                WriteShort((UInt16)value);
                return;
            }
            else if (value is Int16)
            {
                WriteByte((byte)bbPropStreamFormatterType.CD_INT16);
                WriteShort((Int16)value);
                return;
            }
            else if (value is UInt32)
            {
                WriteByte((byte)bbPropStreamFormatterType.CD_UINT32);
                WriteInt((UInt32)value);
                return;
            }
            else if (value is Int32)
            {
                WriteByte((byte)bbPropStreamFormatterType.CD_INT32);
                WriteInt((Int32)value);
                return;
            }
            else if (value is Int64)
            {
                WriteByte((byte)bbPropStreamFormatterType.CD_INT64);
                WriteLong((Int64)value);
                return;
            }
            else if (value is string)
            {
                // No separate tag is written; the first byte from WriteStringValue serves as the
                // tag.
                WriteStringValue((string)value);

                return;
            }
            else if (value is float)
            {
                WriteByte((byte)bbPropStreamFormatterType.CD_SINGLE);
                WriteFloat((float)value);
                return;
            }
            else if (value is double)
            {
                WriteByte((byte)bbPropStreamFormatterType.CD_DOUBLE);
                WriteDouble((double)value);
                return;
            }
            else if (value is bool)
            {
                WriteByte((byte)bbPropStreamFormatterType.CD_BOOL);
                WriteBool((bool)value);
                return;
            }
            else if (value is byte[])
            {
                WriteByte((byte)bbPropStreamFormatterType.CD_BYTES);
                // A four-byte Int32 count, then the raw bytes, which ReadValue reads back with
                // ReadIntS. A 3-byte array takes 1 + 4 + 3 = 8 bytes.
                WriteInt((value as byte[]).Length);

                WriteBytes((byte[])value);

                return;
            }
            else if (value is DateTime)
            {
                WriteByte((byte)bbPropStreamFormatterType.CD_DATETIME_V01);
                WriteDateTime_V01((DateTime)value);

                return;
            }
            else if (value is System.Drawing.Color)
            {
                // Alpha, red, green, blue: the order ReadColorBytes and bbReport.Col read.
                System.Drawing.Color c = (System.Drawing.Color)value;
                WriteByte((byte)bbPropStreamFormatterType.CD_COLOR);
                WriteBytes(new byte[] { c.A, c.R, c.G, c.B });

                return;
            }
            else if (value is System.Drawing.RectangleF)
            {
                // X, Y, width, height: the order ReadRectangleFBytes and bbReport.RectF read.
                System.Drawing.RectangleF r = (System.Drawing.RectangleF)value;
                WriteByte((byte)bbPropStreamFormatterType.CD_RECTANGLEF);
                WriteFloat(r.X); WriteFloat(r.Y); WriteFloat(r.Width); WriteFloat(r.Height);

                return;
            }
            else if (value is Enum)
            {
                WriteByte((byte)bbPropStreamFormatterType.CD_ENUM);
                // Unboxing a boxed enum to int works only when its underlying type is int; any
                // other underlying type throws InvalidCastException. Only the number is stored,
                // never the enum type.
                WriteInt((int)value);

                return;
            }
            else
            {
                throw new Exception(bbPropStreamFormatterTypeStrings.UnrecognizedType + value.GetType().ToString());
            }
        }
        /// <summary>
        /// The key is written first, so if the value's type is not recognized, the stream is left
        /// holding a key with no value.
        /// </summary>
        public void WriteValue(string key, object value)
        {
            WriteKey(key);

            WriteNoKeyValue(value);
        }

        /// <summary>
        /// The inverse of WriteKey. Each byte is cast straight to char, and a missing 'A' or 'B'
        /// throws, for example when the stream is positioned at a value instead of a key.
        /// </summary>
        public string ReadKey()
        {
            ReadByte('A');
            byte length = ReadByte();

            char[] chars = new char[length];
            for (int i = 0; i < length; i++)
            {
                chars[i] = (char)ReadByte();
            }

            ReadByte('B');

            return new string(chars);
        }
        /// <summary>
        /// Returns null only when positioned exactly at the end. A value cut short throws from
        /// ReadByte or EnsureAvailable, and an unknown tag throws with the tag named in the
        /// message.
        /// </summary>
        public bbPropStreamFormatterValue ReadValue()
        {
            if (_Stream.Position == _Stream.Length) return null;
            bbPropStreamFormatterType dataType = (bbPropStreamFormatterType)ReadByte();

            if (dataType == bbPropStreamFormatterType.CD_NULL)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_NULL, null);
            }
            else if (dataType == bbPropStreamFormatterType.CD_BYTE)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_BYTE, this.ReadByte());
            }
            else if (dataType == bbPropStreamFormatterType.CD_UINT16)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_UINT16, this.ReadShort());
            }
            else if (dataType == bbPropStreamFormatterType.CD_INT16)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_INT16, this.ReadShortS());
            }
            else if (dataType == bbPropStreamFormatterType.CD_UINT32)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_UINT32, this.ReadInt());
            }
            else if (dataType == bbPropStreamFormatterType.CD_INT32)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_INT32, this.ReadIntS());
            }
            else if (dataType == bbPropStreamFormatterType.CD_INT64)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_INT64, this.ReadLong());
            }
            else if (dataType == bbPropStreamFormatterType.CD_STRING_8)
            {
                // The three string tags read their length as a byte, UInt16 and UInt32
                // respectively. Each widens to Int64, so EnsureAvailable sees large counts as
                // positive numbers.
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_STRING_8, this.ReadString(this.ReadByte()));
            }
            else if (dataType == bbPropStreamFormatterType.CD_STRING_16)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_STRING_16, this.ReadString(this.ReadShort()));
            }
            else if (dataType == bbPropStreamFormatterType.CD_STRING_32)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_STRING_32, this.ReadString(this.ReadInt()));
            }
            else if (dataType == bbPropStreamFormatterType.CD_SINGLE)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_SINGLE, this.ReadFloat());
            }
            else if (dataType == bbPropStreamFormatterType.CD_DOUBLE)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_DOUBLE, this.ReadDouble());
            }
            else if (dataType == bbPropStreamFormatterType.CD_BOOL)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_BOOL, this.ReadBool());
            }
            else if (dataType == bbPropStreamFormatterType.CD_BYTES)
            {
                // The count is signed, and a negative count is rejected by EnsureAvailable.
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_BYTES, this.ReadBytes(ReadIntS()));
            }
            else if (dataType == bbPropStreamFormatterType.CD_COLOR)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_COLOR, this.ReadColorBytes());
            }
            else if (dataType == bbPropStreamFormatterType.CD_RECTANGLEF)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_RECTANGLEF, this.ReadRectangleFBytes());
            }
            else if (dataType == bbPropStreamFormatterType.CD_DATETIME)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_DATETIME, this.ReadDateTime());
            }
            else if (dataType == bbPropStreamFormatterType.CD_DATETIME_V01)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_DATETIME_V01, this.ReadDateTime_V01());
            }
            else if (dataType == bbPropStreamFormatterType.CD_ENUM)
            {
                return new bbPropStreamFormatterValue(bbPropStreamFormatterType.CD_ENUM, this.ReadIntS());
            }
            else
            {
                throw new System.Exception(bbPropStreamFormatterTypeStrings.UnrecognizedDataType + dataType.ToString());
            }
        }

        /// <summary>
        /// Object initializers run in order, so the key is read before the value.
        /// </summary>
        public bbPropStreamFormatterKeyValue ReadKeyValue()
        {
            return new bbPropStreamFormatterKeyValue()
            {
                Key = ReadKey(),
                Value = ReadValue()
            };
        }
        /// <summary>
        /// For a key that differs, the message holds the key found, then the one expected. On a
        /// match it returns ReadValue's result, which may be null at end of stream.
        /// </summary>
        public bbPropStreamFormatterValue ReadKeyValue(string key)
        {
            string k = ReadKey();

            if (key != k)
            {
                throw new Exception(bbPropStreamFormatterTypeStrings.ReadingValue +
                    k +
                    bbPropStreamFormatterTypeStrings.But +
                    key);
            }

            return ReadValue();
        }

        /// <summary>
        /// Passes each entry to the action until one has the key endKeyName. That entry is returned
        /// with its value already consumed and is not passed to the action. For the keys a, b, end
        /// the action sees a and b. If the end key is never found, ReadKey throws at end of stream.
        /// </summary>
        public bbPropStreamFormatterKeyValue ForEachToKey(string endKeyName, Action<bbPropStreamFormatterKeyValue> readKeyAction)
        {
            bbPropStreamFormatterKeyValue kv = this.ReadKeyValue();

            while (kv.Key != endKeyName)
            {
                readKeyAction.Invoke(kv);
                kv = this.ReadKeyValue();
            }

            return kv;
        }
    }
}
