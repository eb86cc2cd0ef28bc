/*
 * Reads and writes a tagged binary key/value format over a Stream through bbBitIO. Each record is
 * a fixed UInt16 marker, the key as a tagged, length-prefixed UTF-8 string, the byte 'c', and then
 * a one-byte bbKeyType tag followed by its payload; readers check each part and throw on a
 * mismatch. Begin and End records bracket nested blocks, and reading them moves Level up and down,
 * which ReadBlock uses to hand its callback only the records at one depth. Blob payloads can be
 * skipped by seeking, which leaves their position and length in the bbKeyValue so they can be read
 * later.
 */
using System;
using System.IO;
using System.Text;

namespace lornerex.IO
{
    public class bbKeyStream
    {
        bbBitIO _bitIO;
        /// <summary>
        /// Nesting depth seen while reading: it goes up by one for each CD_BEGIN value read and
        /// down by one for each CD_END. Writing does not change it.
        /// </summary>
        int _level = 0;

        public bbBitIO BitIO { get => _bitIO; set => _bitIO = value; }

        public bbKeyStream(Stream stream, bbBitIOEndianness endianness = bbBitIOEndianness.LittleEndian)
        {
            BitIO = new bbBitIO(stream, endianness);
        }

        /// <summary>
        /// Needs a stream that supports Length and Position; while this is true, ReadKeyValue
        /// returns null instead of reading.
        /// </summary>
        public bool Eof => BitIO.Stream.Position >= BitIO.Stream.Length;
        public int Level { get => _level; private set => _level = value; }

        /// <summary>
        /// A result of -1 means the stream ended before the tag; any byte that is not a defined
        /// bbKeyType value is rejected.
        /// </summary>
        private bbKeyType ReadType()
        {
            int i = BitIO.ReadByte();
            if (i == -1) throw new Exception("Reading type, unexpected EOF");
            byte b = (byte)i;
            if (!Enum.IsDefined(typeof(bbKeyType), b)) throw new Exception($"Unknown bbKeyType: {b}.");
            return (bbKeyType)b;
        }

        private void Write(bbKeyType type)
        {
            BitIO.WriteByte((byte)type);
        }

        /// <summary>
        /// Consumes one byte and requires it to equal ch; it is used for the 'c' that closes a key.
        /// </summary>
        private void ReadChar(char ch)
        {
            int i = BitIO.ReadByte();
            if (i == -1) throw new Exception("Reading type, unexpected EOF");
            if (i != ch) throw new Exception($"Invalid char readed: [{(char)i}], reading a character [{ch}]");
        }

        /// <summary>
        /// Picks the smallest length prefix that fits the UTF-8 byte count, which can differ from
        /// the character count: 200 bytes get an 8-bit length, 300 bytes a 16-bit one, 70000 bytes
        /// a 32-bit one. The tag byte is written directly here rather than through
        /// Write(bbKeyType). A null string becomes a single 0 byte with no length.
        /// </summary>
        private void Write(string value)
        {
            if (value == null)
            {
                BitIO.WriteByte(0);
                return;
            }
            byte[] buffer = Encoding.UTF8.GetBytes(value);
            if (buffer.Length <= 255) // CD_STRING_8
            {
                BitIO.WriteByte(20);
                BitIO.WriteByte((byte)buffer.Length);
                BitIO.WriteBytes(buffer);
                return;
            }
            if (buffer.Length <= 65535) // CD_STRING_16
            {
                BitIO.WriteByte(21);
                BitIO.WriteUInt16((ushort)buffer.Length);
                BitIO.WriteBytes(buffer);
                return;
            }
            else // CD_STRING_32
            {
                BitIO.WriteByte(22);
                BitIO.WriteUInt32((uint)buffer.Length);
                BitIO.WriteBytes(buffer);
                return;
            }
        }

        /// <summary>
        /// Only CD_NULL and the three string tags are accepted; for any other tag the length stays
        /// -1 and the call throws. The length passes through CheckLength before the buffer is read.
        /// </summary>
        private string ReadString(bbKeyType type)
        {
            long length = -1;
            if (type == bbKeyType.CD_NULL) return null;
            if (type==bbKeyType.CD_STRING_8) length = BitIO.ReadByte();
            if (type == bbKeyType.CD_STRING_16) length = BitIO.ReadUInt16();
            if (type == bbKeyType.CD_STRING_32) length = BitIO.ReadUInt32();
            if (length == -1) throw new Exception("Cannot read string value, type: " + type.ToString());
            byte[] buffer = BitIO.ReadBytes(CheckLength(length));
            return Encoding.UTF8.GetString(buffer);
        }

        private string ReadString()
        {
            bbKeyType type = ReadType();
            return ReadString(type);
        }

        /// <summary>
        /// Rejects lengths that are negative, above int.MaxValue, or larger than what is left in
        /// the stream, before they are used to read or seek. For example, a length of 100 with 40
        /// bytes remaining throws.
        /// </summary>
        private int CheckLength(long length)
        {
            long remaining = BitIO.Stream.Length - BitIO.Stream.Position;
            if (length < 0 || length > remaining || length > int.MaxValue)
                throw new Exception($"Invalid data length: {length}, remaining bytes: {remaining}");
            return (int)length;
        }

        /// <summary>
        /// A key begins with the marker 0x6162, followed by the key string with its own tag and
        /// length, and ends with the byte 'c'.
        /// </summary>
        private void WriteKey(string key)
        {
            ushort two_chars = 0x6162; //ab
            BitIO.WriteUInt16(two_chars);
            Write(key);
            BitIO.WriteByte((byte)'c');
        }

        /// <summary>
        /// The marker must read back as 0x6162; its byte-swapped form 0x6261 gets its own message,
        /// and any other value means the stream is not positioned at a key.
        /// </summary>
        private string ReadKey()
        {
            ushort two_chars = BitIO.ReadUInt16();
            if (two_chars == 0x6261) // begin - end error
            {
                throw new Exception("Reading a key, reading [end], but at this position the key [begin] is expected");
            }
            if (two_chars != 0x6162) // begin - end error
            {
                throw new Exception("Reading a key, but no key (begin) is at this position");
            }
            string key = ReadString();
            ReadChar('c');
            return key;
        }

        /// <summary>
        /// Maps a boxed value to a tag and payload. Numbers are written at their own width. Enums
        /// are written as Int32 through Convert.ToInt32, which throws OverflowException for values
        /// outside the int range. A DateTime is written as its Ticks, so its Kind is not stored. A
        /// byte[] is written as an Int32 length followed by the bytes. A boxed enum never matches
        /// the int test, so it reaches the Enum branch; any other type throws.
        /// </summary>
        private void Write(object value)
        {
            if (value == null) { Write(bbKeyType.CD_NULL); return; }
            if (value is string asString) { Write(asString); return; }
            if (value is byte asByte) { Write(bbKeyType.CD_BYTE); BitIO.WriteByte(asByte); return; }
            if (value is short asInt16) { Write(bbKeyType.CD_INT16); BitIO.WriteInt16(asInt16); return; }
            if (value is ushort asUInt16) { Write(bbKeyType.CD_UINT16); BitIO.WriteUInt16(asUInt16); return; }
            if (value is int asInt32) { Write(bbKeyType.CD_INT32); BitIO.WriteInt32(asInt32); return; }
            if (value is uint asUInt32) { Write(bbKeyType.CD_UINT32); BitIO.WriteUInt32(asUInt32); return; }
            if (value is long asInt64) { Write(bbKeyType.CD_INT64); BitIO.WriteInt64(asInt64); return; }
            if (value is ulong asUInt64) { Write(bbKeyType.CD_UINT64); BitIO.WriteUInt64(asUInt64); return; }
            if (value is float asSingle) { Write(bbKeyType.CD_SINGLE); BitIO.WriteSingle(asSingle); return; }
            if (value is double asDouble) { Write(bbKeyType.CD_DOUBLE); BitIO.WriteDouble(asDouble); return; }
            if (value is bool asBool) { Write(bbKeyType.CD_BOOL); BitIO.WriteBool(asBool); return; }
            if (value is Enum) { int ei = Convert.ToInt32(value); Write(bbKeyType.CD_ENUM); BitIO.WriteInt32(ei); return; }
            if (value is DateTime asDateTime) { Write(bbKeyType.CD_DATETIME); BitIO.WriteInt64(asDateTime.Ticks); return; }
            if (value is byte[]) { byte[] buffer = value as byte[]; Write(bbKeyType.CD_BYTES); BitIO.WriteInt32(buffer.Length); BitIO.WriteBytes(buffer); return; }            
            throw new Exception($"bbKeyValue.Write(object value) => type of value: {value.GetType().ToString()}");
        }

        /// <summary>
        /// Returns null at end of stream. CD_NULL and CD_BYTES values record the stream position
        /// and payload length; all other values keep the -1 defaults.
        /// </summary>
        private bbKeyValue ReadKeyValue(bool readBlobs = true)
        {
            if (Eof) return null;
            bbKeyType type = ReadType();
            if (type == bbKeyType.CD_NULL)
            {
                return new bbKeyValue(bbKeyType.CD_NULL, null, BitIO.Stream.Position, 0);
            }
            if (type == bbKeyType.CD_BEGIN)
            {
                Level++;
                return new bbKeyValue(bbKeyType.CD_BEGIN, null);
            }
            if (type == bbKeyType.CD_END)
            {
                Level--;
                return new bbKeyValue(bbKeyType.CD_END, null);
            }
            if (type == bbKeyType.CD_STRING_8)
            {
                return new bbKeyValue(bbKeyType.CD_STRING_8, ReadString(type));
            }
            if (type == bbKeyType.CD_STRING_16)
            {
                return new bbKeyValue(bbKeyType.CD_STRING_16, ReadString(type));
            }
            if (type == bbKeyType.CD_STRING_32)
            {
                return new bbKeyValue(bbKeyType.CD_STRING_32, ReadString(type));
            }
            if (type == bbKeyType.CD_BYTE)
            {
                return new bbKeyValue(bbKeyType.CD_BYTE, (byte)BitIO.ReadByte());
            }
            if (type == bbKeyType.CD_INT16)
            {
                return new bbKeyValue(bbKeyType.CD_INT16, BitIO.ReadInt16());
            }
            if (type == bbKeyType.CD_UINT16)
            {
                return new bbKeyValue(bbKeyType.CD_UINT16, BitIO.ReadUInt16());
            }
            if (type == bbKeyType.CD_INT32)
            {
                return new bbKeyValue(bbKeyType.CD_INT32, BitIO.ReadInt32());
            }
            if (type == bbKeyType.CD_UINT32)
            {
                return new bbKeyValue(bbKeyType.CD_UINT32, BitIO.ReadUInt32());
            }
            if (type == bbKeyType.CD_INT64)
            {
                return new bbKeyValue(bbKeyType.CD_INT64, BitIO.ReadInt64());
            }
            if (type == bbKeyType.CD_UINT64)
            {
                return new bbKeyValue(bbKeyType.CD_UINT64, BitIO.ReadUInt64()); 
            }
            if (type == bbKeyType.CD_SINGLE)
            {
                return new bbKeyValue(bbKeyType.CD_SINGLE, BitIO.ReadSingle());
            }
            if (type == bbKeyType.CD_DOUBLE)
            {
                return new bbKeyValue(bbKeyType.CD_DOUBLE, BitIO.ReadDouble());
            }
            if (type == bbKeyType.CD_BOOL)
            {
                return new bbKeyValue(bbKeyType.CD_BOOL, BitIO.ReadBool());
            }
            if (type == bbKeyType.CD_ENUM)
            {
                return new bbKeyValue(bbKeyType.CD_ENUM, BitIO.ReadInt32());
            }
            if (type == bbKeyType.CD_DATETIME)
            {
                // Only ticks were stored, so the rebuilt DateTime has Kind Unspecified.
                long ticks = BitIO.ReadInt64();
                DateTime value = new DateTime(ticks);
                return new bbKeyValue(bbKeyType.CD_DATETIME, value);
            }
            if (type == bbKeyType.CD_BYTES)
            {
                // The Int32 length is validated first. When readBlobs is false the payload is
                // skipped by moving Position, so the value is null but the recorded position and
                // length let the caller seek back and read it.
                int length = CheckLength(BitIO.ReadInt32());
                long position = BitIO.Stream.Position;
                byte[] value = null;
                if (readBlobs)
                {
                    value = BitIO.ReadBytes(length);
                }
                else
                {
                    BitIO.Stream.Position = BitIO.Stream.Position + length;
                }
                return new bbKeyValue(bbKeyType.CD_BYTES, value, position, length);
            }
            throw new Exception("Invalid type received: " + type.ToString());
        }

        /// <summary>
        /// Without a value the key stands alone as a marker (written with a null value).
        /// </summary>
        public void Write(string key, object value = null)
        {
            WriteKey(key);
            Write(value);
        }

        /// <summary>
        /// Opens a block with a key whose value is the CD_BEGIN tag alone; ReadBlock relies on each
        /// Begin being closed by a WriteEnd at the same depth.
        /// </summary>
        public void WriteBegin(string key)
        {
            WriteKey(key);
            Write(bbKeyType.CD_BEGIN);
        }

        public void WriteEnd(string key)
        {
            WriteKey(key);
            Write(bbKeyType.CD_END);
        }

        /// <summary>
        /// Reads the key, then its value; any Level change caused by a Begin or End happens inside
        /// this call.
        /// </summary>
        public bbKeyRecord Read(bool readBlobs=true)
        {
            return new bbKeyRecord()
            {
                Key = ReadKey(),
                Value = ReadKeyValue(readBlobs)
            };
        }

        /// <summary>
        /// The record is consumed even when the key check throws, so the stream has already moved
        /// past it.
        /// </summary>
        public bbKeyValue Read(string checkKeyName, bool readBlobs = true)
        {
            bbKeyRecord record = Read(readBlobs);
            if (record.Key != checkKeyName) throw new Exception("KeyName must be: " + checkKeyName);
            return record.Value;
        }

        /// <summary>
        /// Blobs are skipped because only a Begin is accepted here; both the key and the CD_BEGIN
        /// tag are checked.
        /// </summary>
        public bbKeyValue ReadBegin(string checkKeyName)
        {
            bbKeyRecord record = Read(readBlobs: false);
            if (record.Key != checkKeyName) throw new Exception("KeyName must be: " + checkKeyName);
            if (record.Value.Type != bbKeyType.CD_BEGIN) throw new Exception("KeyBegin exepected for: " + checkKeyName);
            return record.Value;
        }

        public bbKeyValue ReadEnd(string checkKeyName)
        {
            bbKeyRecord record = Read(readBlobs: false);
            if (record.Key != checkKeyName) throw new Exception("KeyName must be: " + checkKeyName);
            if (record.Value.Type != bbKeyType.CD_END) throw new Exception("KeyEnd exepected for: " + checkKeyName);
            return record.Value;
        }

        /// <summary>
        /// Passes each record to readKeyAction until one whose key equals endKeyName; that record
        /// is returned without being passed on. Depth is ignored, so a nested key with the same
        /// name also stops the loop.
        /// </summary>
        public bbKeyRecord ReadTo(string endKeyName, Action<bbKeyRecord> readKeyAction, bool readBlobs = true)
        {
            bbKeyRecord record = Read(readBlobs);
            while (record.Key != endKeyName)
            {
                readKeyAction(record);
                record = Read(readBlobs);
            }
            return record;
        }

        /// <summary>
        /// Call this after the block's Begin has been consumed, so level holds the depth inside the
        /// block. Records at that depth go to readKeyAction, as do a child's Begin (Level becomes
        /// level + 1) and the child's End (Level returns to level). Records deeper inside a child
        /// are read and dropped unless the action consumes the child itself. The End that brings
        /// Level to level - 1 closes the block and is returned, with its key checked against
        /// endKeyName when that is not null.
        /// </summary>
        public bbKeyRecord ReadBlock(string endKeyName, Action<bbKeyRecord> readKeyAction, bool readBlobs = true)
        {
            int level = Level;
            while (true)
            {
                // Level is taken before the read, so records nested deeper than the block skip
                // their blobs.
                bool readBlobsInBlock = readBlobs && (Level == level);
                bbKeyRecord record = Read(readBlobsInBlock);
                if (record.Value.Type == bbKeyType.CD_END && Level == level - 1)
                {
                    if (endKeyName != null)
                    {
                        if (record.Key != endKeyName)
                        {
                            throw new Exception($"bbKeyStream.ReadBlock reached the end but key name is {record.Key} instead of {endKeyName}");
                        }
                    }
                    return record;
                }
                if (record.Value.Type == bbKeyType.CD_BEGIN && Level == level + 1)
                {
                    readKeyAction(record);
                }
                else if (Level == level)
                {
                    readKeyAction(record);
                }
            }
        }
    }
}
