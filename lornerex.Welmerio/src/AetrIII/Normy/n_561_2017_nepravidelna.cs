/*
 * Declares a norm attribute whose Name is the fixed code N561/2017 and whose Description is read
 * from the n_561_2017_LNG resource entry norma_nepravidelna.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_561_2017_nepravidelna : AetrNormaAttribute
    {
        public override string Name
        {
            get
            {
                return "N561/2017";
            }
        }

        public override string Description
        {
            get { return (string)n_561_2017_LNG.norma_nepravidelna; }
        }
    }
}
