/*
 * Plain container for the payload of a card-insertion action; bbgCards_ths fills in the reader
 * name, the equipment type read from the card and both identification records.
 */
using lornerex.Welmerio.Digitach;

namespace lornerex.Welmerio.Services
{
    public class bbgCardInsertInfo
    {
        private string rn;
        public string CardReaderName { get => rn; set => rn = value; }
        private ValbevoEquipmentTypeValue ct;
        /// <summary>
        /// Holds the raw equipment type, not the mapped bbgCardType that is kept per reader.
        /// </summary>
        public ValbevoEquipmentTypeValue CardType { get => ct; set => ct = value; }
        private ValbevoCardIccIdentification cardIccIdentification = new ValbevoCardIccIdentification();
        public ValbevoCardIccIdentification CardIccIdentification { get => cardIccIdentification; set => cardIccIdentification = value; }
        private ValbevoCardChipIdentification cardChipIdentification = new ValbevoCardChipIdentification();
        public ValbevoCardChipIdentification CardChipIdentification { get => cardChipIdentification; set => cardChipIdentification = value; }
    }
}
