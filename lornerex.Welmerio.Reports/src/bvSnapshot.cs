/*
 * Wraps a snapshot record together with an image that is loaded through a database command when
 * the wrapper is built, and orders wrappers by the record's CAS value.
 */
using lornerex.DBII;
using System;
using lornerex.Welmerio.Objects;
using System.Drawing;

namespace lornerex.Welmerio.Reports
{
    public class bvSnapshot : IComparable<bvSnapshot>
    {
        private bbSNAPSHOTS snap;
        private Image image;

        public bbSNAPSHOTS Snap
        {
            get { return snap; }
            set { snap = value; }
        }
        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public bvSnapshot(bbDBCommander cmd, bbSNAPSHOTS Snap)
        {
            snap = Snap;
            // The image is loaded eagerly, so the command must be ready when the constructor runs.
            image = snap.GetImage(cmd);
        }

        public int CompareTo(bvSnapshot x)
        {
            return(Snap.CAS.CompareTo(x.Snap.CAS));
        }//eof CompareTo
    }//eof bvSnapshot
}
