/*
 * Extends the base message with a card number and a vehicle string, both read-only after
 * construction, and widens equality to include them.
 */
using lornerex.Classes;
using System;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// Zpráva přímo k tachografu
    /// </summary>
    public class bbDigitachMessage : bbMessage
    {
        private string cardNumber = "";
        private string vozidlo = "";

        public bbDigitachMessage(enType type, DateTime cas_od, DateTime cas_do, string cardNumber, string vozidlo, string message)
            : base(type, cas_od, cas_do, message)
        {
            this.cardNumber = cardNumber;
            this.vozidlo = vozidlo;
        }

        public string CardNumber
        {
            get
            {
                return cardNumber;
            }
        }

        public string Vozidlo
        {
            get
            {
                return vozidlo;
            }
        }

        /// <summary>
        /// When the other message is also a bbDigitachMessage, card number and vehicle must match
        /// exactly before the base comparison runs; against a plain bbMessage, only the base
        /// comparison decides.
        /// </summary>
        public override bool Equals(bbMessage other)
        {
            if (other is bbDigitachMessage)
            {
                if (this.cardNumber != (other as bbDigitachMessage).cardNumber)
                {
                    return false;
                }
                if (vozidlo != (other as bbDigitachMessage).vozidlo)
                {
                    return false;
                }
            }

            return base.Equals(other);
        }
    }
}
