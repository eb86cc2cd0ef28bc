using lornerex.App;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using static lornerex.IO.bbWeb;

namespace lornerex.IO;

/// <summary>
/// Converts values to and from bytes in the order set by Endianness. It reverses the host-order
/// bytes of System.BitConverter only when the two orders differ.
/// </summary>
public class bbBitIOConverter
{
    /// <summary>
    /// Převede buffer požadovaného pořadí ohledně USB a pro převod je vhodný System Bitconvertor<para/>
    /// - Pokud je požadovaný System BigEndian (ethernet py...) a je LittleEndian conversion, převede se to<para/>
    /// - Pokud je požadovaný System LittleEndian (Usb, intel x64) a je BigEndian conversion, převede se to
    /// </summary>
    private byte[] Buffer_UsbSpec_TO_ConvertorSpec(byte[] bytes)
    {
        // This implementation defines little-endian format by default. The host is BigEndian or LittleEndian.
        if (bytes.Length <= 1 || IsSystemEndian) return bytes;

        // A copy is reversed because the ToX methods may pass the caller's own array here
        // unchanged, and an in-place reverse would scramble the caller's data. Example: int 1 with
        // BigEndian on a little-endian host turns 01 00 00 00 into 00 00 00 01. Single bytes never
        // need reversing.
        bytes = (byte[])bytes.Clone();
        Array.Reverse(bytes);
        return bytes;
    }

    /// <summary>
    /// Převede buffer do bufferu vhodnému pro convertor požadovaném systému (INTEL X64,ARM X64,DOTNET CORE...)
    /// </summary>
    private static byte[] Convert_BitStringBuffer(byte[] value, int startIndex, int requestLength)
    {

        // When value is exactly the requested bytes, the caller's array itself is returned with no
        // copy, so the result must not be modified.
        if (startIndex == 0 && value.Length == requestLength)
        {
            //we could optimize the else execution, but the else statement allocs new array...
            return value;
        }
        else
        {
            // Array.Copy throws ArgumentException when startIndex plus requestLength runs past the
            // end of value.
            byte[] dest = new byte[requestLength];
            System.Array.Copy(value, startIndex, dest, 0, requestLength);
            return dest;
        }
    }

    bbBitIOEndianness _Endianness;

    /// <summary>
    /// The default is little-endian, which on little-endian hosts such as x64 means no reversal.
    /// </summary>
    public bbBitIOConverter(bbBitIOEndianness endianness = bbBitIOEndianness.LittleEndian)
    {
        Endianness = endianness;
    }

    /// <summary>
    /// Určuje, jak jsou bity desitkové hodnoty zapsané do výstupního buferu<para/>
    /// INTEL x64( = LittleEndian) a v USB protokolu se nevyžaduje převod endiannes en Native(≡LittleEndian)<para/>
    /// Na Endowedu, Ethernetu, v ARM( = BigEndian) když se serializuje nebo deserializuje je systém BigEndian
    /// </summary>
    public bbBitIOEndianness Endianness { get { return _Endianness; } set { _Endianness = value; } }

    /// <summary>True if system endianness is the same as required serialised data</summary>
    public bool IsSystemEndian
    {
        get
        {
            // True when the requested order matches the host order. Any value other than
            // LittleEndian is treated as big-endian.
            if (Endianness == bbBitIOEndianness.LittleEndian) return System.BitConverter.IsLittleEndian;
            return !System.BitConverter.IsLittleEndian;
        }
    }


    #region overriden System.BitConverter
    #region GetBytes
    /// <summary>Get bytes by standard approach</summary>
    public byte[] GetBytes(bool value)
    {
        // A bool is one byte, so byte order never changes it.
        return Buffer_UsbSpec_TO_ConvertorSpec(System.BitConverter.GetBytes(value));
    }
    /// <summary>Get bytes by standard approach</summary>
    public byte[] GetBytes(char value)
    {
        return Buffer_UsbSpec_TO_ConvertorSpec(System.BitConverter.GetBytes(value));
    }
    /// <summary>Get bytes by standard approach</summary>
    public byte[] GetBytes(short value)
    {
        return Buffer_UsbSpec_TO_ConvertorSpec(System.BitConverter.GetBytes(value));
    }
    /// <summary>Get bytes by standard approach</summary>
    public byte[] GetBytes(int value)
    {
        return Buffer_UsbSpec_TO_ConvertorSpec(System.BitConverter.GetBytes(value));
    }
    /// <summary>Get bytes by standard approach</summary>
    public byte[] GetBytes(long value)
    {
        return Buffer_UsbSpec_TO_ConvertorSpec(System.BitConverter.GetBytes(value));
    }
    /// <summary>Get bytes by standard approach</summary>
    public byte[] GetBytes(ushort value)
    {
        return Buffer_UsbSpec_TO_ConvertorSpec(System.BitConverter.GetBytes(value));
    }
    /// <summary>Get bytes by standard approach</summary>
    public byte[] GetBytes(uint value)
    {
        return Buffer_UsbSpec_TO_ConvertorSpec(System.BitConverter.GetBytes(value));
    }
    /// <summary>Get bytes by standard approach</summary>
    public byte[] GetBytes(ulong value)
    {
        return Buffer_UsbSpec_TO_ConvertorSpec(System.BitConverter.GetBytes(value));
    }
    /// <summary>Get bytes by standard approach</summary>
    public byte[] GetBytes(float value)
    {
        return Buffer_UsbSpec_TO_ConvertorSpec(System.BitConverter.GetBytes(value));
    }
    /// <summary>Get bytes by standard approach</summary>
    public byte[] GetBytes(double value)
    {
        return Buffer_UsbSpec_TO_ConvertorSpec(System.BitConverter.GetBytes(value));
    }
    #endregion

    #region ToType
    /// <summary>Read value from bytes</summary>
    public bool ToBoolean(byte[] value, int startIndex = 0)
    {
        byte[] bytes = Convert_BitStringBuffer(value, startIndex, 1);
        // Any nonzero byte reads as true.
        return System.BitConverter.ToBoolean(Buffer_UsbSpec_TO_ConvertorSpec(bytes), 0);
    }
    /// <summary>Read value from bytes</summary>
    public char ToChar(byte[] value, int startIndex = 0)
    {
        // The slice is taken first and reordered after, so startIndex counts bytes in the
        // serialised buffer, not in host order.
        byte[] bytes = Convert_BitStringBuffer(value, startIndex, 2);
        return System.BitConverter.ToChar(Buffer_UsbSpec_TO_ConvertorSpec(bytes), 0);
    }
    /// <summary>Read value from bytes</summary>
    public double ToDouble(byte[] value, int startIndex = 0)
    {
        byte[] bytes = Convert_BitStringBuffer(value, startIndex, 8);
        return System.BitConverter.ToDouble(Buffer_UsbSpec_TO_ConvertorSpec(bytes), 0);
    }
    /// <summary>Read value from bytes</summary>
    public short ToInt16(byte[] value, int startIndex = 0)
    {
        byte[] bytes = Convert_BitStringBuffer(value, startIndex, 2);
        return System.BitConverter.ToInt16(Buffer_UsbSpec_TO_ConvertorSpec(bytes), 0);
    }
    /// <summary>Read value from bytes</summary>
    public int ToInt32(byte[] value, int startIndex = 0)
    {
        byte[] bytes = Convert_BitStringBuffer(value, startIndex, 4);
        // Example: 00 00 00 2A read with BigEndian gives 42 on either kind of host.
        return System.BitConverter.ToInt32(Buffer_UsbSpec_TO_ConvertorSpec(bytes), 0);
    }
    /// <summary>Read value from bytes</summary>
    public long ToInt64(byte[] value, int startIndex = 0)
    {
        byte[] bytes = Convert_BitStringBuffer(value, startIndex, 8);
        return System.BitConverter.ToInt64(Buffer_UsbSpec_TO_ConvertorSpec(bytes), 0);
    }
    /// <summary>Read value from bytes</summary>
    public float ToSingle(byte[] value, int startIndex = 0)
    {
        byte[] bytes = Convert_BitStringBuffer(value, startIndex, 4);
        return System.BitConverter.ToSingle(Buffer_UsbSpec_TO_ConvertorSpec(bytes), 0);
    }
    /// <summary>Read value from bytes</summary>
    public ushort ToUInt16(byte[] value, int startIndex = 0)
    {
        byte[] bytes = Convert_BitStringBuffer(value, startIndex, 2);
        return System.BitConverter.ToUInt16(Buffer_UsbSpec_TO_ConvertorSpec(bytes), 0);
    }
    /// <summary>Read value from bytes</summary>
    public uint ToUInt32(byte[] value, int startIndex = 0)
    {
        byte[] bytes = Convert_BitStringBuffer(value, startIndex, 4);
        return System.BitConverter.ToUInt32(Buffer_UsbSpec_TO_ConvertorSpec(bytes), 0);
    }
    /// <summary>Read value from bytes</summary>
    public ulong ToUInt64(byte[] value, int startIndex = 0)
    {
        byte[] bytes = Convert_BitStringBuffer(value, startIndex, 8);
        return System.BitConverter.ToUInt64(Buffer_UsbSpec_TO_ConvertorSpec(bytes), 0);
    }
    #endregion

    #endregion
}
