/*
 * Offers the assemblies loaded in the current AppDomain as a tree so the user can pick a Type. The
 * constructor builds the root nodes. BeforeExpand fills a node's types, and AfterSelect copies the
 * chosen type into TYPE and the read-only text box. A double-click or OK sets DialogResult.OK only
 * when TYPE is set, and the caller reads TYPE afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Libs.Utils;

namespace lornerex.Libs.DataModel
{
	/// <summary>
	/// Lists loaded assemblies as root nodes and loads each one's types only when it is first
	/// expanded. TYPE keeps the last type selected.
	/// </summary>
	public class frmSelectType : Form
	{
		/// <summary>
		/// Stays null until a type node is selected, so a caller should check it after the dialog
		/// returns OK.
		/// </summary>
		public Type TYPE = null;

		private System.ComponentModel.IContainer components = null;
		private Button ButtonType;
		private TextBox TxtSelectType;
		private Label LblSelectType;
		private TreeView Assemblies;
		private Button BtnOk;
		private Button BtnCancel;

		public frmSelectType()
		{
			InitializeComponent();
			// Runs once, so assemblies loaded after the form is built do not appear.
			PrepareAssemblies();
		}

		private void PrepareAssemblies()
		{
			Assemblies.BeginUpdate();
			try
			{
				Assemblies.Nodes.Clear();
				foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					// Assemblies sharing a simple name appear once, and the first one enumerated
					// wins, because the node key is that name.
					if (!Assemblies.Nodes.ContainsKey(a.GetName().Name))
					{
						TreeNode parent = new TreeNode();
						parent.Name = a.GetName().Name;
						parent.Text = parent.Name;
						parent.Tag = a;

						Assemblies.Nodes.Add(parent);

						// This placeholder makes the node show an expand glyph before its types
						// are loaded. Its Name is the key BeforeExpand looks for, so both places
						// must use the same localization key.
						TreeNode filler = new TreeNode();
						filler.Name = Localization.S("bbDataModel.frmSelectType.filler", new LS("frmSelectType.filler"));
						parent.Nodes.Add(filler);
					}
				}
				Assemblies.Sort();
			}
			finally
			{
				// Kept in finally so the tree resumes painting even if enumeration or sorting
				// throws.
				Assemblies.EndUpdate();
			}

		}

		private void OnTreeViewNodeBeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// Types are loaded only on the first expand. After the placeholder is replaced, later
			// expands keep the existing children.
			if (e.Node.Nodes.IndexOfKey(Localization.S("bbDataModel.frmSelectType.filler", new LS("frmSelectType.filler"))) == -1)
				return;

			// Clearing first removes the placeholder, so only real type nodes remain.
			e.Node.Nodes.Clear();
			Type[] types;
			try
			{
				types = (e.Node.Tag as System.Reflection.Assembly).GetTypes();
			}
			catch (System.Reflection.ReflectionTypeLoadException ex)
			{
				// If some types fail to load, the exception still gives the loadable ones and null
				// in place of each failed type, which the loop skips.
				types = ex.Types;
			}
			foreach (Type t in types)
			{
				if (t == null)
					continue;
				TreeNode child = new TreeNode();
				child.Text = t.FullName;
				child.Tag = t;

				e.Node.Nodes.Add(child);
			}
		}

		private void OnTreeViewNodeAfterSelect(object sender, TreeViewEventArgs e)
		{
			// Assembly nodes carry an Assembly in Tag, so selecting one leaves TYPE as it was.
			if (e.Node.Tag is Type)
			{
				TxtSelectType.Text = (e.Node.Tag as Type).FullName;
				TYPE = e.Node.Tag as Type;
			}
		}

		/// <summary>
		/// The OK button also uses this handler. It closes only once a type has been selected;
		/// otherwise nothing happens.
		/// </summary>
		private void OnTreeViewDoubleClick(object sender, EventArgs e)
		{
			if (TYPE != null)
			{
				// On a modal form this closes the dialog, and ShowDialog returns OK.
				DialogResult = DialogResult.OK;
			}
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectType));
			this.ButtonType = new System.Windows.Forms.Button();
			this.TxtSelectType = new System.Windows.Forms.TextBox();
			this.LblSelectType = new System.Windows.Forms.Label();
			this.Assemblies = new System.Windows.Forms.TreeView();
			this.BtnOk = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ButtonType
			// 
			this.ButtonType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ButtonType.Location = new System.Drawing.Point(12, 466);
			this.ButtonType.Name = "ButtonType";
			this.ButtonType.Size = new System.Drawing.Size(164, 22);
			this.ButtonType.TabIndex = 7;
			this.ButtonType.Text = "Type";
			this.ButtonType.UseVisualStyleBackColor = true;
			// 
			// TxtSelectType
			// 
			this.TxtSelectType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.TxtSelectType.Location = new System.Drawing.Point(185, 468);
			this.TxtSelectType.Name = "TxtSelectType";
			this.TxtSelectType.ReadOnly = true;
			this.TxtSelectType.Size = new System.Drawing.Size(401, 20);
			this.TxtSelectType.TabIndex = 6;
			// 
			// LblSelectType
			// 
			this.LblSelectType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.LblSelectType.AutoSize = true;
			this.LblSelectType.Location = new System.Drawing.Point(182, 452);
			this.LblSelectType.Name = "LblSelectType";
			this.LblSelectType.Size = new System.Drawing.Size(75, 13);
			this.LblSelectType.TabIndex = 5;
			this.LblSelectType.Text = "Selected type:";
			// 
			// Assemblies
			// 
			this.Assemblies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.Assemblies.Location = new System.Drawing.Point(12, 12);
			this.Assemblies.Name = "Assemblies";
			this.Assemblies.PathSeparator = ".";
			this.Assemblies.Size = new System.Drawing.Size(577, 437);
			this.Assemblies.TabIndex = 4;
			this.Assemblies.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnTreeViewNodeBeforeExpand);
			this.Assemblies.DoubleClick += new System.EventHandler(this.OnTreeViewDoubleClick);
			this.Assemblies.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeViewNodeAfterSelect);
			// 
			// BtnOk
			// 
			this.BtnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BtnOk.Location = new System.Drawing.Point(454, 504);
			this.BtnOk.Name = "BtnOk";
			this.BtnOk.Size = new System.Drawing.Size(132, 23);
			this.BtnOk.TabIndex = 8;
			this.BtnOk.Text = "OK";
			this.BtnOk.UseVisualStyleBackColor = true;
			this.BtnOk.Click += new System.EventHandler(this.OnTreeViewDoubleClick);
			// 
			// BtnCancel
			// 
			this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.Location = new System.Drawing.Point(316, 505);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(132, 23);
			this.BtnCancel.TabIndex = 9;
			this.BtnCancel.Text = "Cancel";
			this.BtnCancel.UseVisualStyleBackColor = true;
			this.BtnCancel.Click += new System.EventHandler(this.OnCancelClick);
			// 
			// frmSelectType
			// 
			this.AcceptButton = this.BtnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(601, 539);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOk);
			this.Controls.Add(this.ButtonType);
			this.Controls.Add(this.TxtSelectType);
			this.Controls.Add(this.LblSelectType);
			this.Controls.Add(this.Assemblies);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmSelectType";
			this.Text = "Select type";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
