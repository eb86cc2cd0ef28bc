/*
 * Holds a diagram datablock together with its scanned image and an edit object, and saves both
 * next to the base datablock row through bbDATABIN inside one transaction.
 */
namespace lornerex.Welmerio.Objects {
    using System.Drawing;
    using System.Xml.Serialization;
    
    public class bbDATABLOCK_KOT : bbDATABLOCK {
        private Bitmap img;

        /// <summary>
        /// Obrázek s triangulaèní nápovìdou pro detekci hodnot v diagramu MAP
        /// </summary>
        public Bitmap IMG {
            get {
                return this.img;
            }
            set {
                this.img = value;
            }
        }
        
        private bbDATABLOCK_KOT_EDIT edit;

        /// <summary>
        /// Informace pro editaci diagramu MAP
        /// </summary>
        public bbDATABLOCK_KOT_EDIT EDIT {
            get {
                return this.edit;
            }
            set {
                this.edit = value;
            }
        }
        
        public bbDATABLOCK_KOT() {
            // The edit object gets this instance as its parent so it can write times, data rows
            // and KM_GRAF back onto this datablock.
            this.edit = new bbDATABLOCK_KOT_EDIT(this);
        }
        
        public override void Save(lornerex.DBII.bbDBCommander cmd) {
            // All steps share one transaction. TYP is set, the base row is saved, the image and
            // edit blobs are stored keyed by ID_DATABLOCK, and only then is the transaction
            // committed.
            cmd.BeginTran();
            this.TYP = a.cz.뉾();
            base.Save(cmd);
            bbDATABIN.SetImage(cmd, this.ID_DATABLOCK, this.IMG);
            bbDATABIN.SetEdit(cmd, this.ID_DATABLOCK, this.EDIT);
            cmd.Commit();
        }

        /// <summary>
        /// Update k datablocku
        /// </summary>
        public override void Update(lornerex.DBII.bbDBCommander cmd) {
            // Unlike Save, only the edit blob is rewritten here; the stored image is left as it
            // is.
            cmd.BeginTran();
            base.Update(cmd);
            bbDATABIN.SetEdit(cmd, this.ID_DATABLOCK, this.EDIT);
            cmd.Commit();
        }

        /// <summary>
        /// Naèti všechny relevantní informace
        /// </summary>
        public void LoadKotData(lornerex.DBII.bbDBCommander cmd) {
            this.IMG = bbDATABIN.GetImage(cmd, this.ID_DATABLOCK);
            if ((this.IMG == null)) {
                // With no stored image a blank 100×100 bitmap is used, so IMG is never null after
                // loading.
                this.IMG = new Bitmap(100, 100);
            }
            // 300 DPI matches the pixel-to-millimetre conversion that LoadFromOldStyleStream uses
            // for graph values.
            this.IMG.SetResolution(300F, 300F);
            bbDATABIN.GetEdit(cmd, this.ID_DATABLOCK, this.EDIT);
        }

        /// <summary>
        /// Naèti datablock a všechny jeho relevantní informace
        /// </summary>
        public static bbDATABLOCK_KOT Load_KOT(lornerex.DBII.bbDBCommander cmd, long ID_DATABLOCK) {
            return cmd.SelectFirst<bbDATABLOCK_KOT>(ID_DATABLOCK, true, true);
        }
    }
}
