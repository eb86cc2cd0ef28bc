using System;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Libs.FastII;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    /// <summary>
    /// IDs of the record actions of the orders form (Designer and handler share them).
    /// </summary>
    internal static class FastIIActionSchema
    {
        internal const string InsertZakazkaData = nameof(InsertZakazkaData);
        internal const string EditZakazkaData = nameof(EditZakazkaData);
        internal const string DeleteZakazkaData = nameof(DeleteZakazkaData);
    }

    partial class frmFastIIZakazky
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ctrlFastActionItem actionInsert = new ctrlFastActionItem();
            ctrlFastActionItem actionEdit = new ctrlFastActionItem();
            ctrlFastActionItem actionDelete = new ctrlFastActionItem();
            FastTreeListHeaderColumn column1 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn column2 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn column3 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn column4 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn dataColumn1 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn dataColumn2 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn dataColumn3 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn dataColumn4 = new FastTreeListHeaderColumn();
            fastIIDatagrid1 = new FastIIDatagrid();
            ctrlFastIIReferenceZadavatelKey = new ctrlFastIIReference();
            ctrlFastIIReferenceZpracovatelKey = new ctrlFastIIReference();
            ctrlFastIIDatetimeCasOd = new ctrlFastIIDatetime();
            ctrlFastIIDatetimeCasDo = new ctrlFastIIDatetime();
            editCollapsePanel = new FastIICollapsePanel();
            ctrlFastIITextCislo = new ctrlFastIIText();
            ctrlFastIIDatetimeOd = new ctrlFastIIDatetime();
            ctrlFastIIDatetimeDo = new ctrlFastIIDatetime();
            ctrlFastIITextPoznamka = new ctrlFastIIText();
            previewCollapsePanel = new FastIICollapsePanel();
            ctrlFastIIPanelZakazkaData = new ctrlFastIIPanel();
            ftlZakazkaData = new FastIITreeList();
            fastIIDatagrid1.SuspendLayout();
            SuspendLayout();
            //
            // fastIIDatagrid1
            //
            fastIIDatagrid1.BackColor = SystemColors.Window;
            fastIIDatagrid1.Dock = DockStyle.Fill;
            fastIIDatagrid1.DynamicSearch = true;
            fastIIDatagrid1.MaxRowCout = 1000;
            fastIIDatagrid1.Name = "fastIIDatagrid1";
            fastIIDatagrid1.Filter.Controls.AddRange(new Control[] { ctrlFastIIReferenceZadavatelKey, ctrlFastIIReferenceZpracovatelKey, ctrlFastIIDatetimeCasOd, ctrlFastIIDatetimeCasDo });
            fastIIDatagrid1.EditPanel.Controls.Add(editCollapsePanel);
            fastIIDatagrid1.PreviewPanel.Controls.Add(previewCollapsePanel);
            fastIIDatagrid1.PrimaryFilterPropertyName = "CISLOZAK";
            fastIIDatagrid1.PrimarySortPropertyName = "CAS_OD";
            column1.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY";
            column1.DataConnection.PropertyName = "CISLOZAK";
            column2.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY";
            column2.DataConnection.PropertyName = "CAS_OD";
            column3.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY";
            column3.DataConnection.PropertyName = "CAS_DO";
            column4.Autosize = true;
            column4.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY";
            column4.DataConnection.PropertyName = "POZNAMKA";
            fastIIDatagrid1.Tree.Columns = new FastTreeListHeaderColumn[] { column1, column2, column3, column4 };
            fastIIDatagrid1.Tree.UseFilter = true;
            fastIIDatagrid1.Tree.OnSelectRow += (index, row) => Tree_OnSelectedItemChanged();
            fastIIDatagrid1.OnLoadData += fastIIDatagrid1_OnLoadData;
            fastIIDatagrid1.OnCreateNewObject += fastIIDatagrid1_OnCreateNewObject;
            fastIIDatagrid1.OnInsertNewObject += fastIIDatagrid1_OnInsertNewObject;
            fastIIDatagrid1.OnUpdateObject += fastIIDatagrid1_OnUpdateObject;
            fastIIDatagrid1.OnDeleteObject += fastIIDatagrid1_OnDeleteObject;
            fastIIDatagrid1.OnPrintList += fastIIDatagrid1_OnPrintList;
            fastIIDatagrid1.OnActionInvoked += fastIIDatagrid1_OnActionInvoked;
            //
            // filter: zadavatel, zpracovatel, od, do
            //
            ctrlFastIIReferenceZadavatelKey.Name = "ctrlFastIIReferenceZadavatelKey";
            ctrlFastIIReferenceZadavatelKey.Caption.Caption = "Zadavatel";
            ctrlFastIIReferenceZadavatelKey.ValueLong = 0L;
            ctrlFastIIReferenceZpracovatelKey.Name = "ctrlFastIIReferenceZpracovatelKey";
            ctrlFastIIReferenceZpracovatelKey.Caption.Caption = "Zpracovatel";
            ctrlFastIIReferenceZpracovatelKey.ValueLong = 0L;
            ctrlFastIIDatetimeCasOd.Name = "ctrlFastIIDatetimeCasOd";
            ctrlFastIIDatetimeCasOd.Caption.Caption = "Od";
            ctrlFastIIDatetimeCasDo.Name = "ctrlFastIIDatetimeCasDo";
            ctrlFastIIDatetimeCasDo.Caption.Caption = "Do";
            ctrlFastIIDatetimeCasDo.LineEnd = true;
            //
            // editCollapsePanel
            //
            editCollapsePanel.Dock = DockStyle.Top;
            editCollapsePanel.Header.Text = "Zakázka";
            editCollapsePanel.Name = "editCollapsePanel";
            editCollapsePanel.Panel.FastLayout = true;
            editCollapsePanel.Panel.Padding = new Padding(8);
            editCollapsePanel.Panel.Controls.AddRange(new Control[] { ctrlFastIITextCislo, ctrlFastIIDatetimeOd, ctrlFastIIDatetimeDo, ctrlFastIITextPoznamka });
            editCollapsePanel.UpdateParentSize = true;
            ctrlFastIITextCislo.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY";
            ctrlFastIITextCislo.DataConnection.PropertyName = "CISLOZAK";
            ctrlFastIITextCislo.Name = "ctrlFastIITextCislo";
            ctrlFastIIDatetimeOd.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY";
            ctrlFastIIDatetimeOd.DataConnection.PropertyName = "CAS_OD";
            ctrlFastIIDatetimeOd.Name = "ctrlFastIIDatetimeOd";
            ctrlFastIIDatetimeDo.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY";
            ctrlFastIIDatetimeDo.DataConnection.PropertyName = "CAS_DO";
            ctrlFastIIDatetimeDo.LineEnd = true;
            ctrlFastIIDatetimeDo.Name = "ctrlFastIIDatetimeDo";
            ctrlFastIITextPoznamka.AutoWidth = true;
            ctrlFastIITextPoznamka.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY";
            ctrlFastIITextPoznamka.DataConnection.PropertyName = "POZNAMKA";
            ctrlFastIITextPoznamka.LineEnd = true;
            ctrlFastIITextPoznamka.Name = "ctrlFastIITextPoznamka";
            //
            // previewCollapsePanel: the records of the selected order
            //
            previewCollapsePanel.Dock = DockStyle.Top;
            previewCollapsePanel.Header.Text = "Data zakázky";
            previewCollapsePanel.Name = "previewCollapsePanel";
            previewCollapsePanel.Panel.Controls.Add(ctrlFastIIPanelZakazkaData);
            previewCollapsePanel.UpdateParentSize = true;
            actionInsert.Caption = "Přidat";
            actionInsert.ID = FastIIActionSchema.InsertZakazkaData;
            actionInsert.Visible = true;
            actionEdit.Caption = "Upravit";
            actionEdit.ID = FastIIActionSchema.EditZakazkaData;
            actionEdit.Visible = true;
            actionDelete.Caption = "Odstranit";
            actionDelete.ID = FastIIActionSchema.DeleteZakazkaData;
            actionDelete.Visible = true;
            ctrlFastIIPanelZakazkaData.Actions.Add(actionInsert);
            ctrlFastIIPanelZakazkaData.Actions.Add(actionEdit);
            ctrlFastIIPanelZakazkaData.Actions.Add(actionDelete);
            ctrlFastIIPanelZakazkaData.AutoWidth = true;
            ctrlFastIIPanelZakazkaData.ControlHeight = 100;
            ctrlFastIIPanelZakazkaData.Name = "ctrlFastIIPanelZakazkaData";
            ctrlFastIIPanelZakazkaData.Panel.Controls.Add(ftlZakazkaData);
            ctrlFastIIPanelZakazkaData.OnSetControlValue += ctrlFastIIPanelZakazkaData_OnSetControlValue;
            ctrlFastIIPanelZakazkaData.OnActionInvoked += fastIIDatagrid1_OnFormActionInvoked;
            dataColumn1.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY_DATA";
            dataColumn1.DataConnection.PropertyName = "CAS_PLAN";
            dataColumn2.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY_DATA";
            dataColumn2.DataConnection.PropertyName = "TYP";
            dataColumn3.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY_DATA";
            dataColumn3.DataConnection.PropertyName = "CAS_SKUT";
            dataColumn4.Autosize = true;
            dataColumn4.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY_DATA";
            dataColumn4.DataConnection.PropertyName = "DESTINACE_NAZEV";
            ftlZakazkaData.Columns = new FastTreeListHeaderColumn[] { dataColumn1, dataColumn2, dataColumn3, dataColumn4 };
            ftlZakazkaData.Dock = DockStyle.Fill;
            ftlZakazkaData.Name = "ftlZakazkaData";
            ftlZakazkaData.UseFilter = false;
            //
            // frmFastIIZakazky
            //
            ClientSize = new Size(1000, 700);
            Controls.Add(fastIIDatagrid1);
            Name = "frmFastIIZakazky";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Zakázky";
            fastIIDatagrid1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private FastIIDatagrid fastIIDatagrid1;
        private ctrlFastIIReference ctrlFastIIReferenceZadavatelKey;
        private ctrlFastIIReference ctrlFastIIReferenceZpracovatelKey;
        private ctrlFastIIDatetime ctrlFastIIDatetimeCasOd;
        private ctrlFastIIDatetime ctrlFastIIDatetimeCasDo;
        private FastIICollapsePanel editCollapsePanel;
        private ctrlFastIIText ctrlFastIITextCislo;
        private ctrlFastIIDatetime ctrlFastIIDatetimeOd;
        private ctrlFastIIDatetime ctrlFastIIDatetimeDo;
        private ctrlFastIIText ctrlFastIITextPoznamka;
        private FastIICollapsePanel previewCollapsePanel;
        private ctrlFastIIPanel ctrlFastIIPanelZakazkaData;
        private FastIITreeList ftlZakazkaData;
    }
}
