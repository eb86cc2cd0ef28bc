using System.Collections.Generic;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Forms;
using System.Windows.Forms;

namespace lornerex.Welmerio.Bussiness
{
    /// <summary>
    /// Delegator NullProvider.
    /// </summary>
    public class bbFRMNullProvider : IbbFRMProvider
    {
        /// <summary>
        /// Poskytne ridice.
        /// </summary>
        /// <param name="info">Transporter.</param>
        /// <param name="SelectOrNew">Vzor Select or New - nabidni existujici nebo novy objekt.</param>
        public bbRIDIC GetRidic(bbDBAppInfo info, bool SelectOrNew, Form parent)
        {
            // Null provider: every lookup returns null and opens no form. Callers must treat null
            // as "nothing selected or created".
            return null;
        }

        /// <summary>
        /// Poskytne vozidlo.
        /// </summary>
        /// <param name="info">Transporter.</param>
        /// <param name="SelectOrNew">Vzor Select or New - nabidni existujici nebo nove vozidlo.</param>
        public bbVOZIDLO GetVozidlo(bbDBAppInfo info, bool SelectOrNew, long ID_VOZIDLA, Form parent)
        {
            // Returns null whatever ID_VOZIDLA or SelectOrNew is given.
            return null;
        }

        /// <summary>
        /// Poskytne firmu.
        /// </summary>
        /// <param name="info">Transporter.</param>
        /// <param name="SelectOrNew">Vzor Select or New - nabidni existujici nebo novou firmu.</param>
        public bbFIRMA GetFirma(bbDBAppInfo info, bool SelectOrNew, long ID_FIRMY, Form parent)
        {
            // Returns null whatever ID_FIRMY or SelectOrNew is given.
            return null;
        }

        /// <summary>
        /// Poskytne stredisko.
        /// </summary>
        /// <param name="info">Transporter.</param>
        public bbSTREDISKO GetStredisko(bbDBAppInfo info, Form parent)
        {
            return null;
        }

        /// <summary>
        /// No card is created for any chipid. The caller gets null.
        /// </summary>
        public bbKKARTY NewKKarta(bbDBAppInfo info, string chipid, Form parent)
        {
            return null;
        }

        public object GetComboItem(IEnumerable<object> inputList, IEnumerable<bbFRMComboColumn> columsPropertiesNames, Form parent)
        {
            throw null;
        }
    }
}
