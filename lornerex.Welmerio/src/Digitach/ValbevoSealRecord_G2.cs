using lornerex.UI;
using System.IO;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// <code>
    ///     5
    ///         2	Manufacturer
    ///         8	Seal
    ///     13 bytes
    /// </code>
    /// </summary>
    public class ValbevoExtendedSealIdentifier
    {
        // This binary number identifies a seal of the manufacturer of a recording equipment
        // either a driver card or a vehicle unit
        // User assigned
        // RFU
        [bbTreezProperty]
        public byte[] manufacturerCode = new byte[2];

        // This binary number uniquely identifies a seal for the seal type selected by the manufacturer
        // RFU
        [bbTreezProperty]
        public byte[] sealIdentifier = new byte[8];

        /// <summary>
        /// Reads 2 bytes of manufacturer code, then 8 bytes of seal identifier. The out arguments
        /// replace the arrays created at construction.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            dtDigitachUtils.dtReadBytes(stream, out manufacturerCode, 2);
            dtDigitachUtils.dtReadBytes(stream, out sealIdentifier, 8);
        }
    }

    /// <summary>
    /// One seal entry: the equipment type, then the extended identifier, read in that order.
    /// </summary>
    public class ValbevoSealRecord
    {
        [bbTreezProperty]
        public ValbevoEquipmentType equipmentType = new ValbevoEquipmentType();

        [bbTreezMember]
        public ValbevoExtendedSealIdentifier extendedSealIdentifier = new ValbevoExtendedSealIdentifier();

        public void LoadFromStream(Stream stream)
        {
            this.equipmentType.LoadFromStream(stream);
            this.extendedSealIdentifier.LoadFromStream(stream);
        }

        public override string ToString()
        {
            // Every seal shows the same fixed label in the tree.
            return "SealType";
        }
    }
}
