/*
 * Builds a WinForms test form for the UiTableView control, with nine canned scenarios picked from
 * a combo box. Pressing Load unbinds the table and calls the matching _LoadSetNN helper. That
 * helper replaces the shared _ds field with a new UiDataSource, declares its columns through
 * fluent header calls and loads generated Record rows. The handler then binds _ds back to the
 * table. Rows come from a seeded random generator, so each load of a scenario shows the same
 * values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace lornerex.Welmerio.UI.WinForms.Tests
{
	public class frmTest01_UiTableView : Form
	{
		/*
		 * fields
		 */
		private UiDataSource? _ds;
		private IContainer components;

		/*
		 * designer fields
		 */
		private Button btnLoad;
		private UiTableView uiTableView;
		private Panel panel1;
		private Button btnReset;
		private ComboBox cmbSet;
		private Label lblCnt;

		/*
		 * public
		 */
		public frmTest01_UiTableView()
		{
			InitializeComponent();
			_InitializeMyComponents();
		}

		/*
		 * private
		 */
		private void _InitializeMyComponents()
		{
			// The order of these items must match the switch in btnLoad_Click: index 0 runs
			// _LoadSet01, index 8 runs _LoadSet09, so inserting an item here shifts every scenario
			// after it.
			cmbSet.Items.Clear();
			cmbSet.Items.Add("Add Column");
			cmbSet.Items.Add("Group View");
			cmbSet.Items.Add("Filter View");
			cmbSet.Items.Add("Horizontal Extension");
			cmbSet.Items.Add("Sort View");
			cmbSet.Items.Add("Size Small");
			cmbSet.Items.Add("Size Middle");
			cmbSet.Items.Add("Size Large");
			cmbSet.Items.Add("Size Very Large");
			cmbSet.SelectedIndex = 0;
		}

		private void cmbSet_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// - 선택된 시나리오(인덱스)에 따라 데이터 소스를 새로 생성하고 각 시나리오에 맞는 
		/// 열 설정 메서드를 호출합니다.
		/// 
		/// - 시나리오별 초기화 후 `_ds`를 다시 데이터 소스로 지정하여 테이블에 반영합니다.
		/// 
		/// - 각 시나리오 헬퍼는 컬럼 정의, 행 생성 및 데이터 로드 등 테스트별 구성을 담당합니다.
		/// </summary>
		private void btnLoad_Click(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when no item is selected; the guard returns before the table is
			// unbound, so the current view stays as it is.
			if (cmbSet.SelectedIndex < 0)
			{
				return;
			}

			// The old binding is cleared before the new source is built, so if a helper throws,
			// the table is left unbound rather than showing the previous scenario.
			uiTableView.DataSource = null;
			// An index with no case leaves _ds unchanged, so the previous scenario's source would
			// simply be bound again below.
			switch (cmbSet.SelectedIndex)
			{
				case 0: _LoadSet01(); break;
				case 1: _LoadSet02(); break;
				case 2: _LoadSet03(); break;
				case 3: _LoadSet04(); break;
				case 4: _LoadSet05(); break;
				case 5: _LoadSet06(); break;
				case 6: _LoadSet07(); break;
				case 7: _LoadSet08(); break;
				case 8: _LoadSet09(); break;
			}
			// _ds can be null here only if no scenario helper has run yet.
			if (_ds != null)
			{
				uiTableView.DataSource = _ds;
			}
		}

		private void btnReset_Click(object sender, EventArgs e)
		{
			MessageBox.Show("없습니다");
		}

		private void _LoadSet01()
		{
			// Each helper creates a fresh UiDataSource, so column settings, filters and sort flags
			// from an earlier scenario never carry over.
			_ds = new UiDataSource();
			UiHeader h = _ds.Header;
			// Each column is bound to a Record property through an expression; only the ID column
			// is marked as identity.
			h.AddColumn<Record>(x => x.pvId).WithIdentity(true).WithCaption("ID").WithWidth(80);
			h.AddColumn<Record>(x => x.pvName).WithCaption("Name").WithWidth(150);
			h.AddColumn<Record>(x => x.pvEmail).WithCaption("Email").WithWidth(200);
			h.AddColumn<Record>(x => x.pvAge).WithCaption("Age").WithWidth(60).WithAlignment(UiAlignment.End);
			h.AddColumn<Record>(x => x.pvSalary).WithCaption("Salary").WithWidth(100).WithAlignment(UiAlignment.End);
			_ds.Load(_MakeDataList(50));
		}

		private void _LoadSet02()
		{
			_ds = new UiDataSource();
			UiHeader h = _ds.Header;
			h.AddColumn<Record>(x => x.pvId).WithIdentity(true).WithCaption("ID").WithWidth(80);
			h.AddColumn<Record>(x => x.pvName).WithCaption("Name").WithWidth(150).WithGroup(true);
			h.AddColumn<Record>(x => x.pvEmail).WithCaption("Email").WithWidth(200);
			h.AddColumn<Record>(x => x.pvAge).WithCaption("Age").WithWidth(60).WithAlignment(UiAlignment.End);
			h.AddColumn<Record>(x => x.pvSalary).WithCaption("Salary").WithWidth(100).WithAlignment(UiAlignment.End);
			_ds.Load(_MakeDataList(100));
		}

		private void _LoadSet03()
		{
			_ds = new UiDataSource();
			UiHeader h = _ds.Header;
			h.AddColumn<Record>(x => x.pvId).WithIdentity(true).WithCaption("ID").WithWidth(80);
			// "Alice" is one of the five names _MakeDataList draws from, so the generated rows
			// always include values for this filter to act on.
			h.AddColumn<Record>(x => x.pvName).WithCaption("Name").WithWidth(150).WithFilter(new UiFilterLike("Alice"));
			h.AddColumn<Record>(x => x.pvEmail).WithCaption("Email").WithWidth(200);
			h.AddColumn<Record>(x => x.pvAge).WithCaption("Age").WithWidth(60).WithAlignment(UiAlignment.End);
			h.AddColumn<Record>(x => x.pvSalary).WithCaption("Salary").WithWidth(100).WithAlignment(UiAlignment.End);
			_ds.Load(_MakeDataList(100));
		}

		private void _LoadSet04()
		{
			_ds = new UiDataSource();
			UiHeader h = _ds.Header;
			h.AddColumn<Record>(x => x.pvId).WithIdentity(true).WithCaption("ID").WithWidth(80);
			// Department is declared before Name and both are marked for grouping, giving two
			// grouping columns in declaration order.
			h.AddColumn<Record>(x => x.pvDept).WithCaption("Department").WithWidth(100).WithGroup(true);
			h.AddColumn<Record>(x => x.pvName).WithCaption("Name").WithWidth(150).WithGroup(true);
			h.AddColumn<Record>(x => x.pvEmail).WithCaption("Email").WithWidth(200);
			h.AddColumn<Record>(x => x.pvAge).WithCaption("Age").WithWidth(60).WithAlignment(UiAlignment.End);
			h.AddColumn<Record>(x => x.pvSalary).WithCaption("Salary").WithWidth(100).WithAlignment(UiAlignment.End);
			_ds.Load(_MakeDataList(100));
		}

		private void _LoadSet05()
		{
			_ds = new UiDataSource();
			UiHeader h = _ds.Header;
			h.AddColumn<Record>(x => x.pvId).WithIdentity(true).WithCaption("ID").WithWidth(80);
			h.AddColumn<Record>(x => x.pvName).WithCaption("Name").WithWidth(150);
			h.AddColumn<Record>(x => x.pvEmail).WithCaption("Email").WithWidth(200);
			h.AddColumn<Record>(x => x.pvAge).WithCaption("Age").WithWidth(60).WithAlignment(UiAlignment.End);
			h.AddColumn<Record>(x => x.pvSalary).WithCaption("Salary").WithWidth(100).WithAlignment(UiAlignment.End);
			_ds.Load(_MakeDataList(1000));
		}

		private void _LoadSet06()
		{
			_ds = new UiDataSource();
			// Sorting is switched on for the source before the ID column is given its ascending
			// direction.
			_ds.IsSortingEnabled = true;
			UiHeader h = _ds.Header;
			h.AddColumn<Record>(x => x.pvId).WithIdentity(true).WithCaption("ID").WithWidth(80).WithSort(UiSortDirection.Ascending);
			h.AddColumn<Record>(x => x.pvName).WithCaption("Name").WithWidth(150);
			h.AddColumn<Record>(x => x.pvEmail).WithCaption("Email").WithWidth(200);
			h.AddColumn<Record>(x => x.pvAge).WithCaption("Age").WithWidth(60).WithAlignment(UiAlignment.End);
			h.AddColumn<Record>(x => x.pvSalary).WithCaption("Salary").WithWidth(100).WithAlignment(UiAlignment.End);
			_ds.Load(_MakeDataList(100));
		}

		private void _LoadSet07()
		{
			_ds = new UiDataSource();
			UiHeader h = _ds.Header;
			h.AddColumn<Record>(x => x.pvId).WithIdentity(true).WithCaption("ID").WithWidth(80);
			h.AddColumn<Record>(x => x.pvName).WithCaption("Name").WithWidth(150);
			h.AddColumn<Record>(x => x.pvEmail).WithCaption("Email").WithWidth(200);
			// Age and Salary omit the End alignment used in the other sets, and 10,000 rows are
			// loaded.
			h.AddColumn<Record>(x => x.pvAge).WithCaption("Age").WithWidth(60);
			h.AddColumn<Record>(x => x.pvSalary).WithCaption("Salary").WithWidth(100);
			_ds.Load(_MakeDataList(10_000));
		}

		private void _LoadSet08()
		{
			_ds = new UiDataSource();
			UiHeader h = _ds.Header;
			h.AddColumn<Record>(x => x.pvId).WithIdentity(true).WithCaption("ID").WithWidth(80);
			h.AddColumn<Record>(x => x.pvName).WithCaption("Name").WithWidth(150);
			h.AddColumn<Record>(x => x.pvEmail).WithCaption("Email").WithWidth(200);
			// Only three columns are declared here; 100,000 Record objects are built in memory
			// before Load is called.
			_ds.Load(_MakeDataList(100_000));
		}

		private void _LoadSet09()
		{
			_ds = new UiDataSource();
			UiHeader h = _ds.Header;
			h.AddColumn<Record>(x => x.pvId).WithIdentity(true).WithCaption("ID").WithWidth(80);
			h.AddColumn<Record>(x => x.pvName).WithCaption("Name").WithWidth(150);
			h.AddColumn<Record>(x => x.pvEmail).WithCaption("Email").WithWidth(200);
			// One million records are generated up front, and each needs five random draws.
			_ds.Load(_MakeDataList(1_000_000));
		}

		private List<object> _MakeDataList(int cnt)
		{
			// The fixed seed makes the draw sequence repeat, so row N has the same values whatever
			// cnt is; for example, the first 50 rows of a 100-row load match a 50-row load.
			Random random = new Random(42);
			string[] names = new string[] { "Alice", "Bob", "Charlie", "Diana", "Eve" };
			string[] emails = new string[] { "alice@example.com", "bob@example.com", "charlie@example.com", "diana@example.com", "eve@example.com" };
			string[] depts = new string[] { "Engineering", "Sales", "Marketing", "HR" };
			List<object> list = new List<object>();
			// IDs run from 1001 to 1000 + cnt; a cnt of zero or less yields an empty list.
			for (int i = 1; i <= cnt; ++i)
			{
				// Random.Next excludes its upper bound, so age falls in 1–9 and salary in
				// 100–4999; the int salary widens implicitly to decimal.
				list.Add(new Record
				{
					pvId = 1000 + i,
					pvName = names[random.Next(names.Length)],
					pvEmail = emails[random.Next(emails.Length)],
					pvAge = random.Next(1, 10),
					pvSalary = random.Next(100, 5000),
					pvDept = depts[random.Next(depts.Length)],
				});
			}
			return list;
		}

		protected override void Dispose(bool disposing)
		{
			// components is disposed only when it was created and only on an explicit Dispose, not
			// on finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// uiTableView is added before panel1, and WinForms docks controls in reverse z-order. The
		/// top-docked 46-pixel panel is therefore laid out first, and the Fill-docked table takes
		/// the space below it.
		/// </summary>
		private void InitializeComponent()
		{
			btnLoad = new Button();
			uiTableView = new UiTableView();
			panel1 = new Panel();
			lblCnt = new Label();
			btnReset = new Button();
			cmbSet = new ComboBox();
			panel1.SuspendLayout();
			SuspendLayout();

			// btnLoad
			btnLoad.Location = new System.Drawing.Point(12, 12);
			btnLoad.Name = "btnLoad";
			btnLoad.Size = new System.Drawing.Size(75, 23);
			btnLoad.TabIndex = 1;
			btnLoad.Text = "Load Data";
			btnLoad.UseVisualStyleBackColor = true;
			btnLoad.Click += btnLoad_Click;
			// uiTableView
			uiTableView.BackColor = System.Drawing.Color.White;
			uiTableView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			uiTableView.Dock = System.Windows.Forms.DockStyle.Fill;
			uiTableView.Font = new System.Drawing.Font("Segoe UI", 9F);
			uiTableView.Location = new System.Drawing.Point(0, 46);
			uiTableView.Name = "uiTableView";
			uiTableView.Padding = new System.Windows.Forms.Padding(1);
			uiTableView.Size = new System.Drawing.Size(800, 554);
			uiTableView.TabIndex = 2;
			uiTableView.TabStop = true;
			// panel1
			panel1.Controls.Add(lblCnt);
			panel1.Controls.Add(btnReset);
			panel1.Controls.Add(cmbSet);
			panel1.Controls.Add(btnLoad);
			panel1.Dock = System.Windows.Forms.DockStyle.Top;
			panel1.Location = new System.Drawing.Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(800, 46);
			panel1.TabIndex = 3;
			// lblCnt
			lblCnt.Location = new System.Drawing.Point(584, 12);
			lblCnt.Name = "lblCnt";
			lblCnt.Size = new System.Drawing.Size(100, 23);
			lblCnt.TabIndex = 4;
			lblCnt.Text = "lblCnt";
			lblCnt.TextAlign = ContentAlignment.MiddleLeft;
			// btnReset
			btnReset.Location = new System.Drawing.Point(461, 12);
			btnReset.Name = "btnReset";
			btnReset.Size = new System.Drawing.Size(75, 23);
			btnReset.TabIndex = 3;
			btnReset.Text = "Reset Data";
			btnReset.UseVisualStyleBackColor = true;
			btnReset.Click += btnReset_Click;
			// cmbSet
			cmbSet.FormattingEnabled = true;
			cmbSet.Location = new System.Drawing.Point(93, 12);
			cmbSet.Name = "cmbSet";
			cmbSet.Size = new System.Drawing.Size(362, 23);
			cmbSet.TabIndex = 2;
			cmbSet.SelectedIndexChanged += cmbSet_SelectedIndexChanged;
			// frmTest01_UiTableView
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(800, 600);
			Controls.Add(uiTableView);
			Controls.Add(panel1);
			Name = "frmTest01_UiTableView";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "UiTableView Test Form";
			panel1.ResumeLayout(false);
			ResumeLayout(false);
		}

		/*
		 * DATA : user-define-type
		 */
		private class Record
		{
			/// <summary>
			/// Record is a plain property bag; its pv* properties are the members the AddColumn
			/// expressions point to, and pvDept is shown only by the Department scenario.
			/// </summary>
			private int _id;
			public int pvId { get { return _id; } set { _id = value; } }
			private string _name;
			public string pvName { get { return _name; } set { _name = value; } }
			private string _email;
			public string pvEmail { get { return _email; } set { _email = value; } }
			private int _age;
			public int pvAge { get { return _age; } set { _age = value; } }
			private decimal _salary;
			public decimal pvSalary { get { return _salary; } set { _salary = value; } }
			private string _dept;
			public string pvDept { get { return _dept; } set { _dept = value; } }
		}
	}
}
