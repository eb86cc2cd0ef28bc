/*
 * Registers the PRAX norm in the AetrNorma framework under the AGPracovniDoba group, with its
 * description taken from a localized entry. BuildDisable is true, FindDay returns null and the
 * three replacement hooks do nothing, so the norm contributes no days or replacements.
 */
using System;

using System.Text.Json.Serialization;
using System.Text.Json;


using lornerex.Welmerio.AetrIII.Core;


namespace lornerex.Welmerio.AetrIII.Normy
{
    public static class n_PRAX_LNG
    {
        public static lornerex.App.bbL norma = new lornerex.App.bbL(Sluzba.Norma.n_PRAX.n_PRAX, Sluzba.Norma.n_PRAX.p);
    }


    public class n_PRAX : AetrNorma
    {

        public override string Name => Sluzba.Norma.n_PRAX.NAME;
        public override string LocCode => Sluzba.Norma.n_PRAX.n_PRAX;
        /// <summary>
        /// Returning the bbL from a string property relies on bbL converting to string implicitly.
        /// </summary>
        public override string Description => n_PRAX_LNG.norma;

        /// <summary>
        /// A new group object is created on every read of this property.
        /// </summary>
        public override AetrNormaGroup Group => new AGPracovniDoba();


        public override bool BuildDisable => true;

        public override AetrDay FindDay(Aetr aetr, AetrResult result, DateTime daystart)
        {
            return null;
        }

        public override void NajdiMistoProNahraduVeDni(Aetr aetr, AetrResult result, AetrDay day)
        {
           
        }

        public override void RegistrujPozadavkyNaNahradyvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
        {
          
        }

        public override void NajdiMistoProNahraduvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
        {
            
        }
    }
}
