/*
 * Describes a driver by name, card number and card type, and replaces an empty name or empty card
 * type with fixed unknown labels. A static helper searches a list linearly for a driver with the
 * same name and card.
 */
using lornerex.Welmerio.Digitach;
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Reports
{
    public class SmallDriver
    {
        private string name;
        private string card;
        private string cardtype;
        public string Name
        {
            get { return name; }
            set
            {
                // Only the empty string is replaced; null is stored as null.
                if (value == String.Empty)
                {
                    name = Reports.bm.sBurdenedClassUnknown;
                    return;
                }
                name = value;
            }
        }
        public string Card
        {
            get { return card; }
            set { card = value; }
        }
        public string Cardtype
        {
            get { return cardtype; }
            set
            {
                // Same rule as Name: an empty card type becomes the unknown label, while null is
                // kept.
                if (value == String.Empty)
                {
                    cardtype = Reports.bm.sCardType_Unknown;
                    return;
                }
                cardtype = value;
            }
        }

        /// <summary>
        /// The Cardtype setter never runs here, so the card type stays null rather than taking the
        /// unknown label.
        /// </summary>
        public SmallDriver(string name, string card)
        {
            Name = name;
            Card = card;
        }
        public SmallDriver(string name, string card, string cardtype)
        {
            Name = name;
            Card = card;
            Cardtype = cardtype;
        }
        #region utils - list
        /// <summary>
        /// Return if the driver exists in the list.
        /// </summary>
        /// <param name="list">SmallDrivers list.</param>
        /// <param name="driver">Object describing driver.</param>
        /// <returns></returns>
        public static bool Exists(List<SmallDriver> list, SmallDriver driver)
        {
            foreach (SmallDriver d in list)
            {
                // Matches on name and card together and ignores card type. The setter has already
                // turned an empty name into the unknown label, so ("", "X1") matches an entry
                // created as ("", "X1").
                if (d.Name == driver.Name && d.Card == driver.Card) return true;
            }
            return false;
        }
        #endregion utils - list
    }//eof SmallDriver
}
