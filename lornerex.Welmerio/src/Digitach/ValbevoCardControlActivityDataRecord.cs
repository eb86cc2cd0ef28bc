/*
 * Reads one control activity entry, filling its six fields in stored order from a stream
 * positioned at the entry's first byte.
 */
using System.IO;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// same byte layout as ValbevoControlCardActivityRecord, but marked for the tree view and without
    /// ordering.
    /// </summary>
    public class ValbevoCardControlActivityDataRecord
    {
        [lornerex.UI.bbTreezProperty]
        public ValbevoControlType ControlType;
        [lornerex.UI.bbTreezProperty]
        public ValbevoTimeReal ControlTime;

        [lornerex.UI.bbTreezMember]
        public ValbevoFullCardNumber ControlCardNumber;

        [lornerex.UI.bbTreezMember]
        public ValbevoVehicleRegistrationIdentification ControlVehicleRegistration;

        [lornerex.UI.bbTreezProperty]
        public ValbevoTimeReal ControlDownloadPeriodBegin;
        [lornerex.UI.bbTreezProperty]
        public ValbevoTimeReal ControlDownloadPeriodEnd;


        /// <summary>
        /// The call order matches ValbevoControlCardActivityRecord.LoadFromStream, so both types
        /// read the same bytes; keep the two in step when changing either.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            this.ControlType.LoadFromStream(stream);
            this.ControlTime.LoadFromStream(stream, 4);
            this.ControlCardNumber.LoadFromStream(stream);
            this.ControlVehicleRegistration.LoadFromStream(stream, 15);
            this.ControlDownloadPeriodBegin.LoadFromStream(stream, 4);
            this.ControlDownloadPeriodEnd.LoadFromStream(stream, 4);
        }

        /// <summary>
        /// All six fields are created here because LoadFromStream fills existing instances and does
        /// not assign new ones.
        /// </summary>
        public ValbevoCardControlActivityDataRecord()
        {
            this.ControlType = new ValbevoControlType();
            this.ControlTime = new ValbevoTimeReal();
            this.ControlCardNumber = new ValbevoFullCardNumber();
            this.ControlVehicleRegistration = new ValbevoVehicleRegistrationIdentification();
            this.ControlDownloadPeriodBegin = new ValbevoTimeReal();
            this.ControlDownloadPeriodEnd = new ValbevoTimeReal();
        }
    }
}
