/*
 * Holds one timestamped position: vehicle, tacho value, driver text, country, source text and
 * coordinates. It can be built from either a vehicle-position record or a driver-position record.
 * CompareTo orders records by time only, so lists of them sort chronologically. ToString gives a
 * one-line text form. PixelPos is a public field that starts off-screen at (-100, -100) and is
 * left for callers to set.
 */
namespace lornerex.Welmerio.Design.DataIV
{
    using lornerex.Libs.DataModel;
    using lornerex.Welmerio.Digitach;
    using System;
    using System.Drawing;
    using System.Text;

    public class PolohaInfo : IComparable<PolohaInfo>
    {
        private DateTime cas;
        private string ridic = "";
        private string info = "";
        private string stat = "";
        private string vozidlo = "";
        private uint tacho = 0;
        private double lon = 0;
        private double lat = 0;
        public PointF PixelPos = new PointF(-100, -100);

        /// <summary>
        /// Each attribute pair gives a caption and a measure-value string to the
        /// lornerex.Libs.DataModel attributes. The accessors only store and return their fields.
        /// </summary>
        [bbDMCaption("Čas"), bbDMMeasureValue("14.14.1414 HH:mm:ss")]
        public DateTime Cas
        {
            get
            {
                return this.cas;
            }

            set
            {
                this.cas = value;
            }
        }

        [bbDMCaption("Vozidlo"), bbDMMeasureValue("MMM-MMMMM")]
        public string Vozidlo
        {
            get
            {
                return this.vozidlo;
            }

            set
            {
                this.vozidlo = value;
            }
        }

        [bbDMCaption("Tacho"), bbDMMeasureValue("9685745658")]
        public uint Tacho
        {
            get
            {
                return this.tacho;
            }

            set
            {
                this.tacho = value;
            }
        }

        [bbDMCaption("Řidiči"), bbDMMeasureValue("Josev Alexandrovov, Huber Vopruzov")]
        public string Ridic
        {
            get
            {
                return this.ridic;
            }

            set
            {
                this.ridic = value;
            }
        }

        [bbDMCaption("Stát"), bbDMMeasureValue("Leninovo konstantinopole spojenych narodu")]
        public string Stat
        {
            get
            {
                return this.stat;
            }

            set
            {
                this.stat = value;
            }
        }

        [bbDMCaption("Info"), bbDMMeasureValue("Leninovo konstantinopole")]
        public string Info
        {
            get
            {
                return this.info;
            }

            set
            {
                this.info = value;
            }
        }

        public double LON
        {
            get
            {
                return this.lon;
            }

            set
            {
                this.lon = value;
            }
        }

        public double LAT
        {
            get
            {
                return this.lat;
            }

            set
            {
                this.lat = value;
            }
        }

        /// <summary>
        /// Vehicle-side constructor: the vehicle name comes from the argument, and the driver text
        /// is built from the record's Ridic and Spolujezdec.
        /// </summary>
        public PolohaInfo(bbDigitachPolohaVozidla p, string vozidlo)
        {
            this.Cas = p.Cas;
            this.Vozidlo = vozidlo;
            this.Tacho = p.Tacho;

            this.Ridic = "";
            // A null or whitespace-only name is skipped, but a name that is kept is appended
            // untrimmed.
            if (p.Ridic != null && p.Ridic.Trim() != "")
            {
                this.Ridic += p.Ridic;
            }

            // Worked cases: Ridic "A" with Spolujezdec "B" gives "A, B". Ridic null with
            // Spolujezdec "B" gives "B". When both are blank, Ridic stays "".
            if (p.Spolujezdec != null && p.Spolujezdec.Trim() != "")
            {
                if (this.Ridic == "")
                {
                    this.Ridic = p.Spolujezdec;
                }
                else
                {
                    this.Ridic = this.Ridic + ", " + p.Spolujezdec;
                }
            }

            this.Stat = p.Stat;
            // Info keeps only the text form of Source, not the value itself.
            this.Info = p.Source.ToString();
            this.LON = p.LON;
            this.LAT = p.LAT;
        }

        /// <summary>
        /// Driver-side constructor: the driver name is taken as given, the vehicle comes from the
        /// record, and there is no co-driver merging.
        /// </summary>
        public PolohaInfo(bbDigitachPolohaRidice p, string ridic)
        {
            this.Cas = p.Cas;
            this.Vozidlo = p.Vozidlo;
            this.Tacho = p.Tacho;
            this.Ridic = ridic;
            this.Stat = p.Stat;
            this.Info = p.Source.ToString();
            this.LON = p.LON;
            this.LAT = p.LAT;
        }

        /// <summary>
        /// Compares Cas alone, so records with equal times return 0 whatever their other fields
        /// hold. A null other throws.
        /// </summary>
        public int CompareTo(PolohaInfo other)
        {
            return this.Cas.CompareTo(other.Cas);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // ToLocalTime leaves a Local-kind value unchanged and treats Utc or Unspecified values
            // as UTC before converting.
            sb.Append(this.Cas.ToLocalTime().ToString("dd.MM.yyyy HH:mm:ss"));

            if (this.Vozidlo != null && this.Vozidlo != "")
            {
                sb.Append("  ");
                sb.Append(this.Vozidlo);
            }

            // The parenthesised tacho is always written, with no space before it, giving for
            // example "<time>  ABC(12345)". With an empty Vozidlo it follows the time directly, as
            // "<time>(12345)".
            sb.Append('(');
            sb.Append(this.Tacho);
            sb.Append(')');

            // Each of the optional parts below is skipped when null or empty, and otherwise is
            // preceded by two spaces.
            if (this.Ridic != null && this.Ridic != "")
            {
                sb.Append("  ");
                sb.Append(this.Ridic);
            }

            if (this.Stat != null && this.Stat != "")
            {
                sb.Append("  ");
                sb.Append(this.Stat);
            }

            if (this.Info != null && this.Info != "")
            {
                sb.Append("  ");
                sb.Append(this.Info);
            }

            return sb.ToString();
        }
    }
}
