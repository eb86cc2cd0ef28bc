/*
 * Mutable state that bbgCards_ths keeps for each reader name between polls.
 */
using lornerex.Welmerio.Digitach;

namespace lornerex.Welmerio.Services
{
    public class bbgCardReaderInfo
    {
        /// <summary>
        /// Cleared at the start of each poll and set when the reader is listed; if it is still
        /// false at the end of the poll, the reader is treated as gone.
        /// </summary>
        private bool refreshed;
        public bool Refreshed { get => refreshed; set => refreshed = value; }

        private bool readerPresent;
        public bool ReaderPresent { get => readerPresent; set => readerPresent = value; }

        /// <summary>
        /// Fixed at construction and used as the lookup key.
        /// </summary>
        private string crn;
        public string CardReaderName { get => crn; }

        /// <summary>
        /// None means no card; Unknown means a card was seen but its type was not recognized or
        /// could not be read.
        /// </summary>
        private bbgCardType cardType;
        public bbgCardType CardType { get => cardType; set => cardType = value; }

        private ValbevoCardIccIdentification cardIccIdentification = new ValbevoCardIccIdentification();
        public ValbevoCardIccIdentification CardIccIdentification { get => cardIccIdentification; set => cardIccIdentification = value; }

        private ValbevoCardChipIdentification cardChipIdentification = new ValbevoCardChipIdentification();
        public ValbevoCardChipIdentification CardChipIdentification { get => cardChipIdentification; set => cardChipIdentification = value; }

        public bbgCardReaderInfo(string cardReaderName)
        {
            this.crn = cardReaderName;
        }
    }
}
