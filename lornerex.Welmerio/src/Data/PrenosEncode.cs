/*
 * Serializes an Aetr evaluation into transfer text by appending to one StringBuilder. Generate
 * writes the documents section first, then the version. After that, for each result it writes the
 * header, items, safe breaks, TODs, compensations with their placements, and error messages. Each
 * public add method appends one fragment and returns this for chaining, so callers building text
 * by hand must call them in the order the decoder reads. The builder is never cleared, so a second
 * Generate on the same instance appends after the first output.
 */
using System;
using System.Text;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.Data
{
    public class PrenosEncode
    {
        StringBuilder bsb = new StringBuilder();
        /// <summary>
        /// Returns the builder itself, so later appends through this encoder still change what the
        /// caller holds.
        /// </summary>
        public StringBuilder GetData()
        {
            return bsb;
        }
        private String getDateTime(DateTime value)
        {
            return value.ToString(PrenosEncodeLNG.strDateTimeFormatStandard);
        }
        /// <summary>
        /// Flags are written as 'A' for true and 'N' for false; the decoder treats only 'A' as
        /// true.
        /// </summary>
        private char getBool(bool value)
        {
            if (value)
            {
                return 'A';
            }
            else
            {
                return 'N';
            }
        }

        public PrenosEncode addVersion(String version)
        {
            bsb.Append(version);
            return this;
        }
        /// <summary>
        /// Opens a result with the norm name, description and group description, the first two each
        /// ended by the next-part separator.
        /// </summary>
        public PrenosEncode addResult(String norma, String description, String groupDescription)
        {
            bsb.Append(PrenosFileLNG.strSeparatorResultPart);
            bsb.Append(norma);
            bsb.Append(PrenosFileLNG.strSeparatorNextPart);
            bsb.Append(description);
            bsb.Append(PrenosFileLNG.strSeparatorNextPart);
            bsb.Append(groupDescription);
            bsb.Append(PrenosEncodeLNG.strSeparatorResultPart);
            return this;
        }
        /// <summary>
        /// Section headers write a marker, the count and a start separator; the count tells the
        /// reader how many entries follow, so it must match the number of entries appended after
        /// it.
        /// </summary>
        public PrenosEncode addItems(int pocet)
        {
            bsb.Append(PrenosEncodeLNG.strSeparatorPartItem);
            bsb.Append(pocet);
            bsb.Append(PrenosEncodeLNG.strSeparatorPartStart);
            return this;
        }
        /// <summary>
        /// An item is a type character, a timestamp and a flag, with no separators between them.
        /// </summary>
        public PrenosEncode addItem(char typ, DateTime cas, bool osadka)
        {
            bsb.Append(typ);
            bsb.Append(getDateTime(cas));
            bsb.Append(getBool(osadka));
            return this;
        }

        /// <summary>
        /// Writes only a marker and no count; the decoder reads messages until its section ends.
        /// </summary>
        public PrenosEncode addMessages()
        {
            bsb.Append(PrenosEncodeLNG.strSeparatorPartMessages);
            return this;
        }
        /// <summary>
        /// The message text is ended by the next-part separator and followed by a one-character
        /// severity digit.
        /// </summary>
        public PrenosEncode addMessage(DateTime cas_od, DateTime cas_do, string message, char zavaznost)
        {
            bsb.Append(getDateTime(cas_od));
            bsb.Append(getDateTime(cas_do));
            bsb.Append(message);
            bsb.Append(PrenosFileLNG.strSeparatorNextPart);
            bsb.Append(zavaznost);
            return this;
        }

        public PrenosEncode addBezpPrestavky(int pocet)
        {
            bsb.Append(PrenosEncodeLNG.strSeparatorPartBePrestavky);
            bsb.Append(pocet);
            bsb.Append(PrenosEncodeLNG.strSeparatorPartStart);
            return this;
        }

        public PrenosEncode addBezpPrestavka(DateTime cas_od, DateTime cas_do)
        {
            bsb.Append(getDateTime(cas_od));
            bsb.Append(getDateTime(cas_do));
            return this;
        }

        public PrenosEncode addTods(int pocet)
        {
            bsb.Append(PrenosEncodeLNG.strSeparatorPartTods);
            bsb.Append(pocet);
            bsb.Append(PrenosEncodeLNG.strSeparatorPartStart);
            return this;
        }

        public PrenosEncode addTod(DateTime cas_od, DateTime cas_do, bool weekTOD)
        {
            bsb.Append(getDateTime(cas_od));
            bsb.Append(getDateTime(cas_do));
            bsb.Append(getBool(weekTOD));
            return this;
        }

        public PrenosEncode addNahrady(int pocet)
        {
            bsb.Append(PrenosEncodeLNG.strSeparatorPartNahrady);
            bsb.Append(pocet);
            bsb.Append(PrenosEncodeLNG.strSeparatorPartStart);
            return this;
        }

        /// <summary>
        /// Each compensation must be followed by its own placement count and placements, as
        /// exportResults does.
        /// </summary>
        public PrenosEncode addNahrada(DateTime cas, DateTime cas_do, bool nahrazenoVse)
        {
            bsb.Append(getDateTime(cas));
            bsb.Append(getDateTime(cas_do));
            bsb.Append(getBool(nahrazenoVse));
            return this;
        }

        public PrenosEncode addUmistenis(int pocet)
        {
            bsb.Append(PrenosEncodeLNG.strSeparatorPartUmisteni);
            bsb.Append(pocet);
            bsb.Append(PrenosEncodeLNG.strSeparatorPartStart);
            return this;
        }

        public PrenosEncode addUmisteni(DateTime cas, DateTime cas_do)
        {
            bsb.Append(getDateTime(cas));
            bsb.Append(getDateTime(cas_do));
            return this;
        }

        /// <summary>
        /// Documents are framed by this marker with a count and by the file-part separator written
        /// in endDoklady.
        /// </summary>
        public PrenosEncode startDoklady(int pocet)
        {
            bsb.Append(PrenosEncodeLNG.strSeparatorDokladsPart);
            bsb.Append(pocet);
            bsb.Append(PrenosEncodeLNG.strSeparatorPartStart);
            return this;
        }
        public PrenosEncode endDoklady()
        {
            bsb.Append(PrenosFileLNG.strSeparatorDokladsPart);
            return this;
        }
        /// <summary>
        /// The text is ended by the next-part separator, which the decoder reads up to.
        /// </summary>
        public PrenosEncode addDoklad(DateTime cas_od, DateTime cas_do, string text)
        {
            bsb.Append(getDateTime(cas_od));
            bsb.Append(getDateTime(cas_do));
            bsb.Append(text);
            bsb.Append(PrenosFileLNG.strSeparatorNextPart);
            return this;
        }

        private void exportDoklady(Aetr PT)
        {
            // The count comes from PT.Doklady.Length, so the header matches the entries written
            // below.
            this.startDoklady(PT.Doklady.Length);
            foreach (AetrDoklad doklad in PT.Doklady)
            {
                addDoklad(doklad.CAS_OD, doklad.CAS_DO, doklad.TEXT);
            }
            endDoklady();
        }
        private void exportResults(Aetr PT)
        {
            // The version is written once, before all results, not once per result.
            this.addVersion(PrenosEncodeLNG.strPrenosVersion11);
            foreach (AetrResult result in PT.Results)
            {
                this.addResult(result.Norma.Name, result.Norma.Description, result.Norma.Group.Description);
                this.addItems(result.Items.Count);
                foreach (AetrItem item in result.Items)
                {
                    this.addItem(this.getTyp(item.Typ), item.Time, item.Osadka);
                }
                this.addBezpPrestavky(result.BePrestavky.Items.Count);
                foreach (AetrBePrestavka item in result.BePrestavky.Items)
                {
                    this.addBezpPrestavka(item.CAS_OD, item.CAS_DO);
                }
                this.addTods(result.TODS.Items.Count);
                foreach (AetrTOD item in result.TODS.Items)
                {
                    this.addTod(item.CAS_OD, item.CAS_DO, item.IsWeekTOD);
                }
                this.addNahrady(result.Nahrady.Pozadavky.Count);
                foreach (AetrNahrada item in result.Nahrady.Pozadavky)
                {
                    this.addNahrada(item.CAS, item.CAS_DO, item.NahrazenoVse);
                    // The placement count and placements are nested right after each compensation.
                    this.addUmistenis(item.Umisteni.Count);
                    foreach (AetrInterval umisteni in item.Umisteni)
                    {
                        this.addUmisteni(umisteni.CAS_OD, umisteni.CAS_DO);
                    }
                }
                this.addMessages();
                foreach (AetrMessage adjustItem in result.Messages)
                {
                    // Only messages flagged as errors are written; all others are left out of the
                    // transfer.
                    if (adjustItem.Error)
                    {
                        this.addMessage(adjustItem.CAS_OD, adjustItem.CAS_DO, adjustItem.ClanekOdstavecPoruseni, this.getZavaznost(adjustItem.Zavaznost));
                    }
                }
            }
                    
        }
        /// <summary>
        /// Maps two-letter activity codes to the one-character types stored in items: SO becomes D
        /// and the others keep their second letter. Any other code throws, with the code in the
        /// message.
        /// </summary>
        private char getTyp(String typ)
        {
            switch (typ)
            {
                case "SJ":
                    return 'J';
                case "SP":
                    return 'P';
                case "SR":
                    return 'R';
                case "SS":
                    return 'S';
                case "SV":
                    return 'V';
                case "SO":
                    return 'D';
                case "SB":
                    return 'B';
                default:
                    throw new Exception(PrenosEncodeLNG.strUnknownTyp + typ + PrenosEncodeLNG.strValueRequest);
            }
        }
        /// <summary>
        /// Severity is written as a digit from 0 to 3; values outside the four listed fall back to
        /// 0.
        /// </summary>
        private char getZavaznost(AetrMessage.AetrMessageZavaznost zavaznost)
        {
            switch (zavaznost)
            {
                case AetrMessage.AetrMessageZavaznost.Zadne:
                    return '0';
                case AetrMessage.AetrMessageZavaznost.Mirne:
                    return '1';
                case AetrMessage.AetrMessageZavaznost.Zavazne:
                    return '2';
                case AetrMessage.AetrMessageZavaznost.VelmiZavazne:
                    return '3';
                default:
                    return '0';
            }
        }

        /// <summary>
        /// Documents go first because the decoder reads them before the version and results.
        /// </summary>
        public string Generate(Aetr aetr)
        {
            this.exportDoklady(aetr);            
            this.exportResults(aetr);
            return this.GetData().ToString();
        }
    }
}
