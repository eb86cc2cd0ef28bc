/*
 * Reads and writes binary values and text lines over one wrapped Stream. Every typed read goes
 * through ReadBytes, which returns exactly the requested byte count or throws. The bytes are then
 * decoded by the bbBitIOConverter, which applies the configured endianness; writes encode through
 * the same converter, so one instance reads back what it wrote. DateTime travels as its Int64 tick
 * count. ReadLine and WriteLine handle text framed by an escape sequence, CRLF by default, and set
 * the stream's timeouts on each call.
 */
using d;
using lornerex.App;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using static lornerex.IO.bbWeb;

namespace lornerex.IO;

public class bbBitIO
{
    /// <summary>Maximum length of one read line</summary>
    public const int MAX_LINE_LENGHT = 65535;
    /// <summary>
    /// Timeouts are in milliseconds and serve as the default timeout for ReadLine and the only
    /// timeout WriteLine accepts.
    /// </summary>
    public const int READ_TIMEOUT = 15000;
    public const int WRITE_TIMEOUT = 15000;
    public const string ESCAPE_CRLF = "\r\n";
    public const string ESCAPE_CTRLZ = "\u001A";
    public const int CR = 13;
    public const int LF = 10;

    Stream _Stream;
    public Stream Stream { get { return _Stream; } set { _Stream = value; } }
    public bbBitIOConverter BitConverter { get { return _BitConverter; } }
    /// <summary>
    /// The converter is created little-endian, and the constructor then overwrites its Endianness
    /// with its own argument.
    /// </summary>
    readonly bbBitIOConverter _BitConverter = new bbBitIOConverter(bbBitIOEndianness.LittleEndian);

    public bbBitIO(Stream stream, bbBitIOEndianness endianness = bbBitIOEndianness.LittleEndian)
    {
        Stream = stream;
        BitConverter.Endianness = endianness;        
    }

    /// <summary>
    /// These pass straight through to the stream, so a stream that does not support timeouts throws
    /// when they are used.
    /// </summary>
    public int ReadTimeoutMs { get { return Stream.ReadTimeout; } set { Stream.ReadTimeout = value; } }
    public int WriteTimeout { get { return Stream.WriteTimeout; } set { Stream.WriteTimeout = value; } }

    /// <summary>
    /// Returns -1 at end of stream rather than throwing.
    /// </summary>
    public virtual int ReadByte()
    {
        return Stream.ReadByte();
    }
    public virtual void WriteByte(byte value)
    {
        Stream.WriteByte(value);
    }
    /// <summary>
    /// count 0 gives an empty array, because the single Read of zero bytes returns 0 and the totals
    /// match.
    /// </summary>
    public virtual byte[] ReadBytes(int count)
    {
        byte[] data = new byte[count];

        int currentreadbytes = 0;
        int totalreadbytes = 0;
        do
        {
            // Read may return fewer bytes than asked for, so the loop continues until count is
            // reached or a Read returns 0 at end of stream.
            currentreadbytes = Stream.Read(data, totalreadbytes, count - totalreadbytes);
            totalreadbytes += currentreadbytes;
        } while (currentreadbytes != 0 && (totalreadbytes < count));

        // A short stream is an error here, so callers never get a partly filled array.
        if (totalreadbytes != count) throw new Exception(dp.퀦큇() + currentreadbytes + dp.퀦퀭() + count);

        return data;
    }

    /// <summary>Uses Length of opened stream. Caution. huge data...</summary>
    public virtual byte[] ReadAllBytes()
    {
        // Length needs a seekable stream, and reading starts at the current position, so the
        // position must be at the start or ReadBytes runs out of data and throws.
        if (Stream.Length > Int32.MaxValue) throw new Exception(dp.퀦퀺());

        return ReadBytes((int)Stream.Length);
    }

    public virtual void WriteBytes(byte[] data)
    {
        Stream.Write(data, 0, data.Length);
    }

    //implement .net data types        
    public bool ReadBool()
    {
        // One byte is read, and the converter treats any nonzero byte as true.
        byte[] bytes = ReadBytes(1);

        return BitConverter.ToBoolean(bytes, 0);
    }

    public Int16 ReadInt16()
    {
        byte[] bytes = ReadBytes(2);

        return BitConverter.ToInt16(bytes, 0);
    }
    public Int32 ReadInt32()
    {
        byte[] bytes = ReadBytes(4);

        return BitConverter.ToInt32(bytes, 0);
    }
    public Int64 ReadInt64()
    {
        byte[] bytes = ReadBytes(8);

        return BitConverter.ToInt64(bytes, 0);
    }
    public UInt16 ReadUInt16()
    {
        byte[] bytes = ReadBytes(2);

        return BitConverter.ToUInt16(bytes, 0);
    }
    public UInt32 ReadUInt32()
    {
        byte[] bytes = ReadBytes(4);

        return BitConverter.ToUInt32(bytes, 0);
    }
    public UInt64 ReadUInt64()
    {
        byte[] bytes = ReadBytes(8);

        return BitConverter.ToUInt64(bytes, 0);
    }
    public float ReadSingle()
    {
        byte[] bytes = ReadBytes(4);

        return BitConverter.ToSingle(bytes, 0);
    }
    public double ReadDouble()
    {
        byte[] bytes = ReadBytes(8);

        return BitConverter.ToDouble(bytes, 0);
    }
    public DateTime ReadDateTime()
    {
        // Only ticks are stored, so the DateTime read back has Kind Unspecified.
        Int64 val = ReadInt64();
        return new DateTime(val);
    }

    public void WriteBool(bool value)
    {
        byte[] bytes = BitConverter.GetBytes(value);
        WriteBytes(bytes);
    }

    public void WriteInt16(Int16 value)
    {
        byte[] bytes = BitConverter.GetBytes(value);
        WriteBytes(bytes);
    }
    public void WriteInt32(Int32 value)
    {
        byte[] bytes = BitConverter.GetBytes(value);
        WriteBytes(bytes);
    }
    public void WriteInt64(Int64 value)
    {
        byte[] bytes = BitConverter.GetBytes(value);
        WriteBytes(bytes);
    }
    public void WriteUInt16(UInt16 value)
    {
        byte[] bytes = BitConverter.GetBytes(value);
        WriteBytes(bytes);
    }
    public void WriteUInt32(UInt32 value)
    {
        byte[] bytes = BitConverter.GetBytes(value);
        WriteBytes(bytes);
    }
    public void WriteUInt64(UInt64 value)
    {
        byte[] bytes = BitConverter.GetBytes(value);
        WriteBytes(bytes);
    }
    public void WriteSingle(float value)
    {
        byte[] bytes = BitConverter.GetBytes(value);
        WriteBytes(bytes);
    }
    public void WriteDouble(double value)
    {
        byte[] bytes = BitConverter.GetBytes(value);
        WriteBytes(bytes);
    }
    public void WriteDateTime(DateTime value)
    {
        Int64 val = value.Ticks;
        WriteInt64(val);
    }

    /// <summary>
    /// No length prefix or terminator is written, so the reader must already know the encoded byte
    /// count.
    /// </summary>
    public void WriteString(System.Text.Encoding encoding, string str)
    {
        byte[] bytes = encoding.GetBytes(str);
        WriteBytes(bytes);
    }

    /// <summary>
    /// Zpracuje jednotlivé řádky Vstupu<para/>    Optimalizováno jen pro: escapeSequence, maxlength<para/>   maxlength (max. whole line length) = 65535 Default
    /// </summary>        
    public string ReadLine(System.Text.Encoding encoding, int readTimeout = READ_TIMEOUT, string escapeSequence = ESCAPE_CRLF, int maxlength = MAX_LINE_LENGHT)
    {
        // Only the default limit is supported; any other value throws before anything is read.
        if (maxlength != MAX_LINE_LENGHT) throw new NotImplementedException();

        if (escapeSequence == null || escapeSequence.Length < 1) throw new Exception(dp.퀦퀱());

        int linelengthremaining = MAX_LINE_LENGHT;

        using (System.IO.MemoryStream result = new MemoryStream())
        {
            int currentreadchar;
            // Only the last character triggers the full comparison. Characters are compared with
            // raw byte values, so the sequence works only with characters below 256 that encode as
            // one byte.
            int escapechar = escapeSequence[escapeSequence.Length - 1];
            int escapelength = escapeSequence.Length;
            bool escapecharfound;

            // The timeout is left set on the stream after the call returns.
            Stream.ReadTimeout = readTimeout;

            for (currentreadchar = Stream.ReadByte(); currentreadchar != -1; currentreadchar = Stream.ReadByte())
            {
                // The counter is checked before each byte is stored, so at most 65535 bytes,
                // escape sequence included, are accepted. The 65536th byte throws.
                if (linelengthremaining-- <= 0) throw new Exception(dp.퀦퀖() + MAX_LINE_LENGHT + dp.퀦퀌());

                result.WriteByte((byte)currentreadchar);

                //readed char is the last escape character in required sequence
                if (currentreadchar == escapechar)
                {
                    // The check ensures the sequence fits in what has been read, so the index
                    // below cannot go negative.
                    if (result.Length >= escapelength)
                    {
                        //result.GetBuffer() is larger than result.Length by default. Only n first positions are filled (even zeros) and it's followed by empty rest of array
                        byte[] resultbuffer = result.GetBuffer();
                        // For the bytes "abc\r\n" with CRLF: Length is 5, escapelength is 2, and
                        // index is 3. Bytes 3 and 4 match "\r\n", so "abc" is returned.
                        int index = (int)result.Length - escapelength;

                        //Check all preceding escape character in sequence if were readed
                        escapecharfound = true;
                        for (int kk = 0; kk < escapelength; kk++)
                        {
                            if (escapeSequence[kk] != resultbuffer[index + kk]) { escapecharfound = false; break; }
                        }

                        if (escapecharfound)
                        {
                            //exact escape sequence found. Return data without it.
                            return encoding.GetString(resultbuffer, 0, index);
                        }
                    }
                }
            }

            //read to end. Let's return result
            byte[] data = result.GetBuffer();
            // When the stream ends without an escape sequence, the bytes read so far are returned
            // as the last line.
            if (result.Length != 0) return encoding.GetString(data, 0, (int)result.Length);
            return dp.퀣();
        }
    }

    /// <summary>
    /// Odešle požadovaný string<para/>    WRITE_TIMEOUT (15000ms) se nastaví do Streamu
    /// </summary>        
    public void WriteLine(System.Text.Encoding encoding, string text, int writeTimeout = WRITE_TIMEOUT, string escapeSequence = ESCAPE_CRLF)
    {
        // Only the default timeout is accepted; any other value throws before anything is sent.
        if (writeTimeout != WRITE_TIMEOUT) throw new NotImplementedException();

        // A null text sends just the escape sequence, which is an empty line.
        if (text == null) text = escapeSequence;
        else text += escapeSequence;

        byte[] bytes = encoding.GetBytes(text);
        // The timeout is set just before the single Write and stays on the stream.
        Stream.WriteTimeout = writeTimeout;
        Stream.Write(bytes, 0, bytes.Length);
    }
}
