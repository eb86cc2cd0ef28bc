/*
 * Checks bbBitIO's byte order when writing and reading back, and its behaviour at the end of the
 * stream.
 */
using System;
using System.IO;
using lornerex.IO;
using Xunit;

namespace WELMERIO.Tests.lornerexTests
{
    public class bbBitIOTests
    {
        [Fact]
        public void BigEndian_WritesMostSignificantByteFirst_AndReadsBack()
        {
            var ms = new MemoryStream();
            var io = new bbBitIO(ms, bbBitIOEndianness.BigEndian);
            io.WriteInt32(0x01020304);
            io.WriteUInt16(0xABCD);
            // Big-endian writes the high byte first: 0x01020304 gives 01 02 03 04 and 0xABCD gives
            // AB CD, six bytes in all.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 0xAB, 0xCD }, ms.ToArray());

            ms.Position = 0;
            Assert.Equal(0x01020304, io.ReadInt32());
            Assert.Equal(0xABCD, io.ReadUInt16());
        }

        [Fact]
        public void ReadBytes_PastEnd_Throws()
        {
            // No endianness is given here, and with only two bytes in the stream a four-byte read
            // cannot be satisfied.
            var io = new bbBitIO(new MemoryStream(new byte[] { 1, 2 }));
            Assert.ThrowsAny<Exception>(() => io.ReadBytes(4));
        }
    }
}
