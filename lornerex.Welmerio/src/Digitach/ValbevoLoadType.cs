using System;
using System.IO;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// "This attribute specifies the load type. A single load type is associated to a seal before actual load. (cf AddGroup239 Load Type Confirmation)"
    /// 
    /// " Xor-ing the values 0 (Goods) to 2 (Passengers) with 3 (RFU) of this data type will lead to false results!"
    /// </summary>
    public class ValbevoLoadType 
    {
        /// <summary>
        /// Byte-backed so a single byte read from the stream maps straight onto a member.
        /// </summary>
        public enum Types : byte
        {
            Undefined = 0x00,
            Goods = 0x01,
            Passengers = 0x02,
            RFU = 0x03,
        }

        public Types Value;

        /// <summary>
        /// Copies the value only.
        /// </summary>
        public void Assign(ValbevoLoadType o)
        {
            this.Value = o.Value;
        }

        public override string ToString()
        {
            string s = "";

            // RFU has no case here, so it shows as an empty string, while StringCode gives "RFU".
            switch (Value)
            {
                case Types.Undefined:
                    s = dtDigitachClassesLNG.dtltUndefined;
                    break;
                case Types.Goods:
                    s = dtDigitachClassesLNG.dtltGoods;
                    break;
                case Types.Passengers:
                    s = dtDigitachClassesLNG.dtltPassengers;
                    break;

            }

            return s;
        }

        /// <summary>
        /// Any byte outside 0 to 3 becomes RFU, so Value never holds an undefined member. For
        /// example, 0x07 gives RFU and 0x02 gives Passengers.
        /// </summary>
        public ValbevoLoadType.Types FromByte(byte value)
        {
            if (!Enum.IsDefined(typeof(ValbevoLoadType.Types), value))
            {
                return ValbevoLoadType.Types.RFU;
            }
            return (ValbevoLoadType.Types)value;
        }

        public void LoadFromStream(Stream stream)
        {
            dtDigitachUtils.dtReadByte(stream, out byte b);
            this.Value = FromByte(b);
        }

        public string StringCode
        {
            get
            {
                if (Value == Types.Undefined) return "UND";
                if (Value == Types.Goods) return "GDS";
                if (Value == Types.Passengers) return "PAX";
                return "RFU";
            }
        }
    }
}
