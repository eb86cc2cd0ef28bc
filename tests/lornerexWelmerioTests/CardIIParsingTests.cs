/*
 * Builds driver card downloads byte by byte and checks what the CardII code reads from them. W and
 * Soubor write big-endian fields and file headers. Karta assembles a G1 card with one activity
 * day, and can leave out the activity file or add specific condition records. The tests detect the
 * file type, load the data with dtCardII.LoadFromBytes or import it with
 * bbDigitachImportII.FromCardData, and compare the results with what was written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Digitach.CardII;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioTests
{
    /// <summary>
    /// A first-generation driver card download built in the layout CardII reads: elementary files
    /// as file ID, type byte (0 = G1 data), length and data, all big-endian.
    /// </summary>
    public class CardIIParsingTests
    {
        static readonly DateTime Den = new DateTime(2024, 3, 4);

        /// <summary>
        /// Writes the low 16 bits of v, high byte first, so 360 gives 0x01, 0x68; any bits above
        /// 0xFFFF are dropped.
        /// </summary>
        static byte[] W(int v) => new[] { (byte)(v >> 8), (byte)v };

        static void Soubor(List<byte> o, int id, byte[] data)
        {
            // The header is a 2-byte ID, type byte 0 marking G1 data, and the 2-byte length of the
            // data that follows.
            o.AddRange(W(id)); o.Add(0); o.AddRange(W(data.Length)); o.AddRange(data);
        }

        // activity change words: bit 15 slot, 14 crew, 13 card not inserted, 12-11 activity, 10-0 minutes
        static byte[] Karta(ushort[] zmeny, bool sAktivitami = true, byte[] podminky = null)
        {
            uint sekundy = (uint)(Den - new DateTime(1970, 1, 1)).TotalSeconds;
            var den = new List<byte>();
            // The record length is 12 header bytes (2 + 2 + 4 + 2 + 2) plus 2 per change word, so
            // three changes give 18.
            den.AddRange(W(0)); den.AddRange(W(12 + 2 * zmeny.Length));
            den.AddRange(new[] { (byte)(sekundy >> 24), (byte)(sekundy >> 16), (byte)(sekundy >> 8), (byte)sekundy });
            // A 2-byte value of 1, then the distance 350 that the first test reads back.
            den.AddRange(W(1)); den.AddRange(W(350));
            foreach (var z in zmeny) den.AddRange(W(z));

            var identifikace = new byte[143];
            identifikace[0] = 0x1A;
            System.Text.Encoding.ASCII.GetBytes("CZ123456789012").CopyTo(identifikace, 1);
            // Offset 137 is 65 + 72; read as BCD, the bytes 19, 85, 12, 03 give 3 December 1985,
            // which the import test expects.
            new byte[] { 0x19, 0x85, 0x12, 0x03 }.CopyTo(identifikace, 65 + 72); // birth date, BCD

            var o = new List<byte>();
            Soubor(o, 0x0002, new byte[25]);
            Soubor(o, 0x0005, new byte[8]);
            // application identification: driver card, structure version, 1 event and 1 fault per
            // type, activity structure length, 1 vehicle record, 1 place record
            Soubor(o, 0x0501, new byte[] { 1, 0, 0, 1, 1 }.Concat(W(den.Count)).Concat(W(1)).Concat(new byte[] { 1 }).ToArray());
            Soubor(o, 0xC100, new byte[194]);
            Soubor(o, 0xC108, new byte[194]);
            Soubor(o, 0x0520, identifikace);
            Soubor(o, 0x0502, new byte[6 * 24]);
            Soubor(o, 0x0503, new byte[2 * 24]);
            if (sAktivitami)
                Soubor(o, 0x0504, W(0).Concat(W(0)).Concat(den).ToArray());
            Soubor(o, 0x0505, new byte[2 + 31]);
            Soubor(o, 0x0506, new byte[1 + 10]);
            Soubor(o, 0x0508, new byte[46]);
            // specific conditions: time, type (3 = ferry/train crossing); empty records are zeros
            Soubor(o, 0x0522, (podminky ?? new byte[0]).Concat(new byte[56 * 5]).Take(56 * 5).ToArray());
            return o.ToArray();
        }

        [Fact]
        public void DriverCardG1_IdentificationAndActivitiesRead()
        {
            // 0x1800 | 360 sets activity bits 12-11 to 3 and minutes to 360, read as driving from
            // 06:00; 660 with activity 0 is a break from 11:00.
            var data = Karta(new ushort[] { 0x0000, 0x1800 | 360, 0x0000 | 660 });
            Assert.Equal(dtTachoFileType.Card, dtTachoFile.DetectFileType(data));

            var karta = Assert.IsType<dtCardII_DriverCard>(dtCardII.LoadFromBytes(data));
            Assert.NotNull(karta.G1);
            Assert.Null(karta.G2);
            Assert.Equal("CZ123456789012", karta.G1.EF_Identification.CardIdentification.CardNumber.DriverIdentification);

            var dny = karta.G1.EF_Driver_Activity_Data.CardDriverActivity.ActivityDailyRecords;
            var den = Assert.Single(dny);
            Assert.Equal(350, den.ActivityDayDistance);
            Assert.Equal(new[] { Den, Den.AddHours(6), Den.AddHours(11) }, den.ActivityChangeInfos.Select(z => z.Cas).ToArray());
            Assert.Equal(new[] { ValbevoActivityChangeInfoCinnost.dtacPrestavka, ValbevoActivityChangeInfoCinnost.dtacRizeni, ValbevoActivityChangeInfoCinnost.dtacPrestavka },
                         den.ActivityChangeInfos.Select(z => z.Cinnost).ToArray());
            Assert.Equal(Den, karta.GetTimeStart());
        }

        [Fact]
        public void DriverCardG1_Import_FerryDocumentsEndWithinData_EmptySlotsSkipped_BirthDateBcd()
        {
            byte[] Trajekt(int hodina)
            {
                // A 5-byte condition record: the big-endian seconds of Den plus hodina, then type
                // 3.
                uint t = (uint)(Den.AddHours(hodina) - new DateTime(1970, 1, 1)).TotalSeconds;
                return new[] { (byte)(t >> 24), (byte)(t >> 16), (byte)(t >> 8), (byte)t, (byte)3 };
            }
            var import = bbDigitachImportII.FromCardData(Karta(new ushort[] { 0x0000, 0x1800 | 360, 0x0000 | 1200 }, podminky: Trajekt(9).Concat(Trajekt(11)).ToArray()), "karta.ddd");

            Assert.Equal(new DateTime(1985, 12, 3), import.Ridic.DBRidic.DATNAROZ);
            // The first ferry document closes when the second starts; the second closes at 20:00,
            // the last activity change, rather than past the data.
            Assert.Equal(new[] { (Den.AddHours(9), Den.AddHours(11)), (Den.AddHours(11), Den.AddHours(20)) },
                         import.Doklady.Items.Select(d => (d.CAS_OD, d.CAS_DO)).ToArray());
            // Every other record area is zeros, and zero records are skipped, so no events, faults
            // or vehicles are imported.
            Assert.Empty(import.Udalosti.Items);
            Assert.Empty(import.Poruchy.Items);
            Assert.Empty(import.Vozidla.Items);
        }

        // A second-generation driver card (files of type 2) with a VU configuration file: the file
        // is read into the card's EF_VU_Configuration.
        [Fact]
        public void DriverCardG2_VuConfigurationRead()
        {
            var o = new List<byte>();
            void G2(int id, byte[] data) { o.AddRange(W(id)); o.Add(2); o.AddRange(W(data.Length)); o.AddRange(data); }
            var identifikace = new byte[143];
            System.Text.Encoding.ASCII.GetBytes("CZ123456789012").CopyTo(identifikace, 1);
            uint sekundy = (uint)(Den - new DateTime(1970, 1, 1)).TotalSeconds;
            // A 14-byte day record: zero previous length, length 14, the date, a value of 1, zero
            // distance and one change word 0, a break from midnight.
            var den = W(0).Concat(W(14)).Concat(new[] { (byte)(sekundy >> 24), (byte)(sekundy >> 16), (byte)(sekundy >> 8), (byte)sekundy }).Concat(W(1)).Concat(W(0)).Concat(W(0)).ToArray();
            // application identification: driver card, structure version, 1 event and 1 fault per
            // type, activity structure length, then 1 record each of the six record counts
            G2(0x0501, new byte[] { 1, 0, 0, 1, 1 }.Concat(W(den.Length)).Concat(W(1)).Concat(W(1)).Concat(W(1)).Concat(W(1)).Concat(W(1)).ToArray());
            G2(0xC101, new byte[204]);
            G2(0xC108, new byte[204]);
            G2(0x0520, identifikace);
            G2(0x0502, new byte[11 * 24]);
            G2(0x0503, new byte[2 * 24]);
            G2(0x0504, W(0).Concat(W(0)).Concat(den).ToArray());
            G2(0x0505, new byte[2 + 48]);
            G2(0x0506, new byte[2 + 21]);
            G2(0x0507, new byte[19]);
            G2(0x0508, new byte[46]);
            G2(0x0522, new byte[2 + 5]);
            G2(0x0523, new byte[2 + 10]);
            G2(0x0524, new byte[2 + 18]);
            // Arbitrary bytes under the VU configuration ID; the test expects them back unchanged.
            G2(0x0540, new byte[] { 1, 2, 3 });

            var karta = Assert.IsType<dtCardII_DriverCard>(dtCardII.LoadFromBytes(o.ToArray()));
            Assert.Equal(new byte[] { 1, 2, 3 }, karta.G2.EF_VU_Configuration.VuConfiguration.data);
        }

        [Fact]
        public void DriverCardWithoutActivityFile_Rejected()
        {
            // Without file 0x0504 the load throws, whatever the exception type.
            Assert.ThrowsAny<Exception>(() => dtCardII.LoadFromBytes(Karta(new ushort[] { 0 }, sAktivitami: false)));
        }
    }
}
