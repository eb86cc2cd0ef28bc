/*
 * Read-only snapshot of one present reader, built by bbgCards_ths.GetReaders from its live entry.
 */
using lornerex.Welmerio.Digitach;

namespace lornerex.Welmerio.Services
{
    public class bbgCardReader
    {
        private readonly string readerName;
        public string ReaderName { get => readerName; }

        private readonly bbgCardType ct;
        public bbgCardType CardType { get => ct; }

        private readonly string chipSN = a.cz.늡();
        public string CardChipSerialNumber { get => chipSN; }
        /// <summary>
        /// The constructor always overwrites the field's initial value.
        /// </summary>
        public bbgCardReader(string readerName, bbgCardType cardType, string cardChipSerialNumber)
        {
            this.readerName = readerName;
            this.ct = cardType;
            this.chipSN = cardChipSerialNumber;
        }
    }
}
