/*
 * Builds a WinForms test form that shows a UiTreeView filled with one of eight sample trees picked
 * from a combo box. The constructor runs InitializeComponent and then LoadPatterns, whose
 * selection of the first item raises SelectedIndexChanged and builds the first tree at startup.
 * Each builder clears the root between BeginUpdate and EndUpdate and adds nodes through AddNode,
 * which returns the new node so it can be used as the next parent. Four builders also attach a
 * RenderNode handler that reads each node's anonymous data object through dynamic and writes
 * coloured strings. The tree and its RenderNode subscriptions are shared by all builders, so the
 * selection handler detaches every renderer before it rebuilds.
 */
using lornerex.Welmerio.UI.WinForms;

namespace lornerex.Welmerio.UI.WinForms.Tests
{
    public partial class frmTest02_UiTreeView : Form
    {
        /// <summary>
        /// Created and laid out by InitializeComponent in the designer half of the class: topPanel
        /// holds the combo box and both buttons, and treeView fills the rest of the client area.
        /// </summary>
        private UiTreeView treeView;
        private Panel topPanel;
        /// <summary>
        /// Its Click event is wired to cmbPattern_SelectedIndexChanged, so a click rebuilds
        /// whichever pattern is currently selected.
        /// </summary>
        private Button btnExpandAll;
        private ComboBox cmbPattern;
        /// <summary>
        /// Labelled "Test" and wired to TreeView_RenderNode_3, which only shows a message box.
        /// </summary>
        private Button btnCollapseAll;

        /// <summary>
        /// InitializeComponent must run first, because LoadPatterns uses cmbPattern and relies on
        /// its SelectedIndexChanged handler already being attached.
        /// </summary>
        public frmTest02_UiTreeView()
        {
            InitializeComponent();
            LoadPatterns();
        }

        /// <summary>
        /// The order of the items added here defines the indexes that the switch in
        /// cmbPattern_SelectedIndexChanged maps to builders, so both lists must change together.
        /// </summary>
        private void LoadPatterns()
        {
            cmbPattern.Items.Clear();
            cmbPattern.Items.Add(StringResources.ShelvingPattern_Metrics);
            cmbPattern.Items.Add(StringResources.ShelvingPattern_MetricsWithData);
            cmbPattern.Items.Add(StringResources.ShelvingPattern_Bitbox);
            cmbPattern.Items.Add(StringResources.ShelvingPattern_Components);
            cmbPattern.Items.Add(StringResources.ShelvingPattern_LimitedMetric);
            cmbPattern.Items.Add(StringResources.ShelvingPattern_ContextMetric);
            cmbPattern.Items.Add(StringResources.ShelvingPattern_GenericChecklist);
            cmbPattern.Items.Add(StringResources.ShelvingPattern_PriorityList);
            // Moving the selection from -1 to 0 raises SelectedIndexChanged, which builds the
            // Metrics tree before the form is first shown.
            cmbPattern.SelectedIndex = 0;
        }

        /// <summary>
        /// Handles both the combo box selection and btnExpandAll clicks, rebuilding the tree for
        /// the selected index each time.
        /// </summary>
        private void cmbPattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no item is selected, for example after Items.Clear, and
            // then the tree and its renderers are left untouched.
            if (cmbPattern.SelectedIndex < 0) return;

            // Only renderers 1, 2, 4 and 5 are ever attached. Detaching all four first means a
            // re-run of the same pattern ends with one subscription instead of two, and a renderer
            // never reads a node whose data has a different shape.
            treeView.RenderNode -= TreeView_RenderNode_1;
            treeView.RenderNode -= TreeView_RenderNode_2;
            treeView.RenderNode -= TreeView_RenderNode_4;
            treeView.RenderNode -= TreeView_RenderNode_5;

            // Cases follow the LoadPatterns order. Patterns 4 to 6 attach no renderer, so their
            // nodes show with the control's default drawing.
            switch (cmbPattern.SelectedIndex)
            {
                case 0:
                    ShelvingPattern_Metrics();
                    break;

                case 1:
                    ShelvingPattern_MetricsWithData();
                    break;

                case 2:
                    ShelvingPattern_Bitbox();
                    break;

                case 3:
                    ShelvingPattern_Components();
                    break;

                case 4:
                    ShelvingPattern_LimitedMetrics();
                    break;

                case 5:
                    ShelvingPattern_ContextDependentMetrics();
                    break;

                case 6:
                    ShelvingPattern_GenericChecklist();
                    break;

                case 7:
                    ShelvingPattern_ImportantPriorityList();
                    break;
            }
        }

        /// <summary>
        /// Despite its name this is a Click handler taking EventArgs, not a RenderNode handler, and
        /// it never touches the tree.
        /// </summary>
        private void TreeView_RenderNode_3(object? sender, EventArgs e)
        {
            MessageBox.Show(StringResources.className_TreeView_RenderNode_3);
        }

        /// <summary>
        /// Builds a three-level tree in which every node has a text and a key but no data object;
        /// no renderer is attached.
        /// </summary>
        private void ShelvingPattern_Metrics()
        {
            // Batches the node changes between BeginUpdate and EndUpdate, and every builder keeps
            // this pairing.
            treeView.BeginUpdate();
            // Removes the previous pattern's nodes so the new tree does not pile onto the old one.
            treeView.Root.Clear();

            // The returned node is kept and becomes the parent of the CPU, memory and disk groups
            // below.
            var performance = treeView.Root.AddNode(StringResources.SystemPerformance, StringResources.EntryNodeKey_SystemPerformance);

            var cpu = performance.AddNode(StringResources.CPUMetrics, StringResources.EntryNodeKey_CPUMetrics);
            cpu.AddNode(StringResources.CPU_Usage, StringResources.CPU_UsageNodeKey);
            cpu.AddNode(StringResources.CPU_Temperature, StringResources.CPU_TemperatureNodeKey);
            cpu.AddNode(StringResources.ClockSpeed, StringResources.ClockSpeedNodeKey);

            var memory = performance.AddNode(StringResources.MemoryMetrics, StringResources.EntryNodeKey_MemoryMetrics);
            memory.AddNode(StringResources.MemoryUsage, StringResources.MemoryUsageNodeKey);
            memory.AddNode(StringResources.AvailableMemory, StringResources.AvailableMemoryNodeKey);

            var disk = performance.AddNode(StringResources.DiskMetrics, StringResources.EntryNodeKey_DiskMetrics);
            disk.AddNode(StringResources.DiskUsage, StringResources.DiskUsageNodeKey);
            disk.AddNode(StringResources.DiskIO, StringResources.DiskIONodeKey);

            treeView.EndUpdate();
        }

        /// <summary>
        /// Passes null as the key and attaches an anonymous object with Name, Type and Size to
        /// every node; TreeView_RenderNode_1 reads those three members.
        /// </summary>
        private void ShelvingPattern_MetricsWithData()
        {
            treeView.BeginUpdate();
            treeView.Root.Clear();

            var performance = treeView.Root.AddNode("System Performance", null,
                new { Name = StringResources.metrics_Name01, Type = StringResources.metrics_TypeRoot, Size = StringResources.metrics_Size01 });

            var cpu = performance.AddNode(StringResources.CPUMetrics, null,
                new { Name = StringResources.metrics_Name02, Type = StringResources.metrics_TypeGroup, Size = StringResources.metrics_Size02 });
            // Chained AddNode calls nest: the second call adds to the node returned by the first,
            // so metrics_Node04 becomes a grandchild of cpu, and the final result is discarded.
            cpu.AddNode(StringResources.metrics_Node03, null,
                new { Name = StringResources.metrics_Name03, Type = StringResources.metrics_TypeGroup, Size = StringResources.metrics_Size03 })
                .AddNode(StringResources.metrics_Node04, null,
                new { Name = StringResources.metrics_Name04, Type = StringResources.metrics_TypeGroup, Size = StringResources.metrics_Size04 });

            // This group is added under cpu, not under performance.
            var memory = cpu.AddNode(StringResources.metrics_Node05, null,
                new { Name = StringResources.metrics_Name05, Type = StringResources.metrics_TypeGroup, Size = StringResources.metrics_Size05 });
            memory.AddNode(StringResources.metrics_Node06, null,
                new { Name = StringResources.metrics_Name06, Type = StringResources.metrics_TypeGroup, Size = StringResources.metrics_Size06 });
            memory.AddNode(StringResources.metrics_Node04, null,
                new { Name = StringResources.metrics_Name07, Type = StringResources.metrics_TypeGroup, Size = StringResources.metrics_Size07 });

            // Because of the chain, disk holds the metrics_Node09 node, one level below
            // metrics_Node08, and that is where the two item groups below are attached.
            var disk = performance.AddNode(StringResources.metrics_Node08, null,
                new { Name = StringResources.metrics_Name08, Type = StringResources.metrics_TypeGroup, Size = StringResources.metrics_Size08 })
                .AddNode(StringResources.metrics_Node09, null,
                new { Name = StringResources.metrics_Name09, Type = StringResources.metrics_TypeGroup, Size = StringResources.metrics_Size09 });

            // Leaf entries use metrics_TypeItem, while every group above them uses
            // metrics_TypeGroup.
            var items = disk.AddNode(StringResources.metrics_Node10, null,
                new { Name = StringResources.metrics_Name10, Type = StringResources.metrics_TypeGroup, Size = StringResources.metrics_Size10 });
            items.AddNode(StringResources.metrics_Node11, null,
                new { Name = StringResources.metrics_Name11, Type = StringResources.metrics_TypeItem, Size = StringResources.metrics_Size11 });
            items.AddNode(StringResources.metrics_Node12, null,
                new { Name = StringResources.metrics_Name12, Type = StringResources.metrics_TypeItem, Size = StringResources.metrics_Size12 });
            items.AddNode(StringResources.metrics_Node13, null,
                new { Name = StringResources.metrics_Name13, Type = StringResources.metrics_TypeItem, Size = StringResources.metrics_Size13 });
            items.AddNode(StringResources.metrics_Node14, null,
                new { Name = StringResources.metrics_Name14, Type = StringResources.metrics_TypeItem, Size = StringResources.metrics_Size14 });
            items.AddNode(StringResources.metrics_Node15, null,
                new { Name = StringResources.metrics_Name15, Type = StringResources.metrics_TypeItem, Size = StringResources.metrics_Size15 });
            items.AddNode(StringResources.metrics_Node16, null,
                new { Name = StringResources.metrics_Name16, Type = StringResources.metrics_TypeItem, Size = StringResources.metrics_Size16 });
            items.AddNode(StringResources.metrics_Node17, null,
                new { Name = StringResources.metrics_Name17, Type = StringResources.metrics_TypeItem, Size = StringResources.metrics_Size17 });
            items.AddNode(StringResources.metrics_Node18, null,
                new { Name = StringResources.metrics_Name18, Type = StringResources.metrics_TypeItem, Size = StringResources.metrics_Size18 });

            var moreItems = disk.AddNode(StringResources.metrics_Node19, null,
                new { Name = StringResources.metrics_Name19, Type = StringResources.metrics_TypeGroup, Size = StringResources.metrics_Size19 });
            moreItems.AddNode(StringResources.metrics_Node20, null,
                new { Name = StringResources.metrics_Name20, Type = StringResources.metrics_TypeItem, Size = StringResources.metrics_Size04 });
            moreItems.AddNode(StringResources.metrics_Node21, null,
                new { Name = StringResources.metrics_Name21, Type = StringResources.metrics_TypeItem, Size = StringResources.metrics_Size21 });
            moreItems.AddNode(StringResources.metrics_Node22, null,
                new { Name = StringResources.metrics_Name22, Type = StringResources.metrics_TypeItem, Size = StringResources.metrics_Size22 });

            treeView.EndUpdate();

            // Attached after EndUpdate. Any renderer from an earlier pattern was already removed
            // by the selection handler.
            treeView.RenderNode += TreeView_RenderNode_1;
        }

        /// <summary>
        /// e.Data is the object passed as the third AddNode argument, and dynamic binds Name, Type
        /// and Size at run time. The writes form a bold name, a line break, an italic type, another
        /// break, and the size aligned to UiAlignment.End.
        /// </summary>
        private void TreeView_RenderNode_1(object? sender, RenderNodeEventArgs e)
        {
            dynamic data = e.Data;

            // Nodes added without a data object reach the renderer with null data and keep their
            // default drawing.
            if (data == null) return;

            e.WriteString($"{data.Name}", Color.Black, null, StringResources.html_Bold);
            e.WriteString(StringResources.BreakLine, Color.Gray);
            e.WriteString($"{data.Type}", Color.Blue, null, StringResources.html_Italic);
            e.WriteString(StringResources.BreakLine, Color.Gray);
            e.WriteString($"{data.Size}", Color.Green, null, StringResources.html_Italic, UiAlignment.End);
        }

        /// <summary>
        /// Each node carries a Role string and an integer Amount, which TreeView_RenderNode_2 shows
        /// after the node text.
        /// </summary>
        private void ShelvingPattern_Bitbox()
        {
            treeView.BeginUpdate();
            treeView.Root.Clear();

            var root = treeView.Root.AddNode(StringResources.bitbox_Node01, StringResources.bitbox_Node01Key,
                new { Role = StringResources.bitbox_Role01, Amount = 200000 });
            var branch = root.AddNode(StringResources.bitbox_Node02, StringResources.bitbox_Node02Key,
                new { Role = StringResources.bitbox_Role02, Amount = 150000 });
            var team = branch.AddNode(StringResources.bitbox_Node03, StringResources.bitbox_Node03Key,
                new { Role = StringResources.bitbox_Role03, Amount = 120000 });
            team.AddNode(StringResources.bitbox_Node04, StringResources.bitbox_Node04Key,
                new { Role = StringResources.bitbox_Role04, Amount = 100000 });
            team.AddNode(StringResources.bitbox_Node05, StringResources.bitbox_Node05Key,
                new { Role = StringResources.bitbox_Role05, Amount = 60000 });
            // The chained call puts bitbox_Node07 under bitbox_Node06, which sits directly under
            // branch.
            branch.AddNode(StringResources.bitbox_Node06, StringResources.bitbox_Node06Key,
                new { Role = StringResources.bitbox_Role03, Amount = 110000 })
                .AddNode(StringResources.bitbox_Node07, StringResources.bitbox_Node07Key,
                new { Role = StringResources.bitbox_Role06, Amount = 80000 });

            // unit receives the second node of the chain, bitbox_Node09, so the two leaves below
            // sit three levels under root.
            var unit = root.AddNode(StringResources.bitbox_Node08, StringResources.bitbox_Node08Key,
                new { Role = StringResources.bitbox_Role07, Amount = 150000 })
                .AddNode(StringResources.bitbox_Node09, StringResources.bitbox_Node09Key,
                new { Role = StringResources.bitbox_Role03, Amount = 90000 });
            unit.AddNode(StringResources.bitbox_Node10, StringResources.bitbox_Node10Key,
                new { Role = StringResources.bitbox_Role08, Amount = 65000 });
            unit.AddNode(StringResources.bitbox_Node11, StringResources.bitbox_Node11Key,
                new { Role = StringResources.bitbox_Role08, Amount = 65000 });

            treeView.EndUpdate();

            treeView.RenderNode += TreeView_RenderNode_2;
        }

        /// <summary>
        /// Adds a line break, the role in dark blue, a separator, and the formatted amount in dark
        /// green.
        /// </summary>
        private void TreeView_RenderNode_2(object? sender, RenderNodeEventArgs e)
        {
            dynamic data = e.Data;

            if (data == null) return;

            e.WriteString(StringResources.BreakLine, Color.Gray);
            e.WriteString($"{data.Role}", Color.DarkBlue);
            e.WriteString(StringResources.bitbox_Separator, Color.Gray);
            // Casting to object makes string.Format bind at compile time to its object overload
            // instead of going through dynamic dispatch. The same cast appears in every renderer
            // that formats a number.
            e.WriteString(string.Format(StringResources.bitbox_AmountFormat, (object)data.Amount), Color.DarkGreen);
        }

        /// <summary>
        /// Each node carries Status, an integer Progress and a Note. The Progress values are fixed
        /// literals, and none of them is computed from a node's children.
        /// </summary>
        private void ShelvingPattern_Components()
        {
            treeView.BeginUpdate();
            treeView.Root.Clear();

            var welmerio = treeView.Root.AddNode(StringResources.welmerio_Package,
                StringResources.welmerio_Title,
                new { Status = StringResources.welmerio_StatusActive, Progress = 45, Note = "lornerex.Welmerio" });

            var ui = welmerio.AddNode(StringResources.UI_Components,
                                   StringResources.UI_ComponentsNodeKey,
                new { Status = StringResources.welmerio_StatusDone, Progress = 100, Note = "lornerex.Welmerio.UI" });
            ui.AddNode(StringResources.BaseUELComponents,
                        StringResources.BaseUELComponentsNodeKey,
                        new { Status = StringResources.welmerio_StatusDone, Progress = 100, Note = "lornerex.Welmerio.UI.Essentials" });
            ui.AddNode(StringResources.UI_ComponentsWithRDP,
                        StringResources.UI_ComponentsWithRDPNodeKey,
                        new { Status = StringResources.welmerio_StatusDone, Progress = 100, Note = "lornerex.Welmerio.UI.RDP" });

            var platforms = welmerio.AddNode(StringResources.welmerio_Node05, StringResources.welmerio_Node05Key,
                        new { Status = StringResources.welmerio_StatusActive, Progress = 60, Note = StringResources.welmerio_Note05 });
            platforms.AddNode(StringResources.welmerio_Node06, StringResources.welmerio_Node06Key,
                        new { Status = StringResources.welmerio_StatusActive, Progress = 70, Note = StringResources.welmerio_Note06 });
            platforms.AddNode(StringResources.welmerio_Node07, StringResources.welmerio_Node07Key,
                        new { Status = StringResources.welmerio_StatusActive, Progress = 50, Note = StringResources.welmerio_Note07 });
            platforms.AddNode(StringResources.welmerio_Node08, StringResources.welmerio_Node08Key,
                        new { Status = StringResources.welmerio_StatusDone, Progress = 100, Note = StringResources.welmerio_Note08 });

            var pending = welmerio.AddNode(StringResources.welmerio_Node09, StringResources.welmerio_Node09Key,
                        new { Status = StringResources.welmerio_StatusPending, Progress = 0, Note = StringResources.welmerio_Note09 });
            pending.AddNode(StringResources.welmerio_Node10, StringResources.welmerio_Node10Key,
                        new { Status = StringResources.welmerio_StatusPending, Progress = 0, Note = StringResources.welmerio_Note10 });
            pending.AddNode(StringResources.welmerio_Node11, StringResources.welmerio_Node11Key,
                        new { Status = StringResources.welmerio_StatusPending, Progress = 0, Note = StringResources.welmerio_Note11 });

            treeView.EndUpdate();

            treeView.RenderNode += TreeView_RenderNode_4;
        }

        /// <summary>
        /// Shows the status in a colour picked from its value, then the formatted progress in blue,
        /// then the note in dark red after the remark text.
        /// </summary>
        private void TreeView_RenderNode_4(object? sender, RenderNodeEventArgs e)
        {
            dynamic data = e.Data;

            if (data == null) return;

            // Done maps to Green and Active maps to Orange. Any other status, such as the pending
            // one used by the last group, falls through to Gray.
            Color statusColor = data.Status == StringResources.welmerio_StatusDone ? Color.Green
                : data.Status == StringResources.welmerio_StatusActive ? Color.Orange : Color.Gray;

            e.WriteString(StringResources.BreakLine, Color.Gray);
            e.WriteString($"{data.Status}", statusColor);
            e.WriteString(StringResources.BreakLine, Color.Gray);
            e.WriteString(string.Format(StringResources.ValueFormat, (object)data.Progress), Color.Blue);
            e.WriteString(StringResources.Remark, Color.Gray);
            e.WriteString($"{data.Note}", Color.DarkRed);
        }

        /// <summary>
        /// Three nested loops of ten give 10 level-1 nodes, 100 level-2 nodes and 1000 leaves, so
        /// with the root the tree holds 1111 nodes.
        /// </summary>
        private void ShelvingPattern_LimitedMetrics()
        {
            treeView.BeginUpdate();
            treeView.Root.Clear();

            var root = treeView.Root.AddNode(StringResources.Level0, StringResources.Level0NodeKey);

            for (int i = 1; i <= 10; i++)
            {
                var level1 = root.AddNode($"Level {i}", $"L{i}", new { Id = i });

                for (int j = 1; j <= 10; j++)
                {
                    // Keys come from the loop counters: i = 3 and j = 7 give the text "Node 3.7"
                    // and the key "N3.7", and each of its leaves adds a third part such as
                    // "N3.7.2".
                    var level2 = level1.AddNode($"Node {i}.{j}", $"N{i}.{j}", new { Id = $"{i}.{j}" });

                    for (int k = 1; k <= 10; k++)
                    {
                        level2.AddNode($"Node {i}.{j}.{k}", $"N{i}.{j}.{k}", new { Id = $"{i}.{j}.{k}" });
                    }
                }
            }

            treeView.EndUpdate();

            // Shown after EndUpdate, so the rebuilt tree is already in place while the modal box
            // is open.
            MessageBox.Show(StringResources.msg_Companies, StringResources.msg_CompaniesTitle);
        }

        /// <summary>
        /// Builds a single chain 20 levels deep rather than a wide tree. The top node carries Level
        /// = 1 and each loop pass adds the next level.
        /// </summary>
        private void ShelvingPattern_ContextDependentMetrics()
        {
            treeView.BeginUpdate();
            treeView.Root.Clear();

            var root = treeView.Root.AddNode(StringResources.Level0, StringResources.Level0NodeKey, new { Level = 1 });

            for (int i = 2; i <= 20; i++)
            {
                // Reassigning root to the new child makes the next pass nest one level deeper. For
                // example, the i = 2 node hangs under the top node, and the i = 3 node hangs under
                // the i = 2 node.
                root = root.AddNode($"Level {i}", $"L{i}", new { Level = i });
            }

            treeView.EndUpdate();

            MessageBox.Show(StringResources.msg_DependingMetrics, StringResources.msg_DependingMetricsTitle);
        }

        /// <summary>
        /// Builds one flat level of 100 children under a single root, with keys "Check 1" to "Check
        /// 100".
        /// </summary>
        private void ShelvingPattern_GenericChecklist()
        {
            treeView.BeginUpdate();
            treeView.Root.Clear();

            var root = treeView.Root.AddNode(StringResources.Level0, StringResources.Level0NodeKey);

            for (int i = 1; i <= 100; i++)
            {
                root.AddNode($"Checklist item {i}", $"Check {i}", new { Id = i });
            }

            treeView.EndUpdate();

            MessageBox.Show(StringResources.msg_HundredCheckboxs, StringResources.msg_HundredCheckboxsTitle);
        }

        /// <summary>
        /// Group nodes carry Type, Status and Count, while task nodes carry Type, Status, Risk and
        /// Urgency. TreeView_RenderNode_5 checks Type first so it reads only the members that shape
        /// has.
        /// </summary>
        private void ShelvingPattern_ImportantPriorityList()
        {
            treeView.BeginUpdate();
            treeView.Root.Clear();

            // The root's data has only a Type member.
            var root = treeView.Root.AddNode(StringResources.priority_Root, StringResources.priority_RootKey,
                                             new { Type = StringResources.Level0 });

            var critical = root.AddNode("🚨 Critical Items", "Critical",
                                        new { Type = StringResources.priority_TypeGroup, Status = StringResources.priority_StatusOk, Count = 3 });
            critical.AddNode("Security patch", "SecurityPatch",
                             new { Type = StringResources.priority_TypeTask, Status = StringResources.priority_StatusOk, Risk = 45, Urgency = 62 });
            critical.AddNode("Payment gateway bug", "PaymentBug",
                             new { Type = StringResources.priority_TypeTask, Status = StringResources.priority_StatusOk, Risk = 38, Urgency = 55 });
            critical.AddNode(StringResources.priority_Task3, StringResources.priority_Task3Key,
                             new { Type = StringResources.priority_TypeTask, Status = StringResources.priority_StatusWarning, Risk = 78, Urgency = 85 });

            var highPrio = root.AddNode("🔴 High Priority", "High",
                                        new { Type = StringResources.priority_TypeGroup, Status = StringResources.priority_StatusOk, Count = 2 });

            highPrio.AddNode("Bug in core module", "Bug",
                             new { Type = StringResources.priority_TypeTask, Status = StringResources.priority_StatusOk, Risk = 52, Urgency = 71 });

            highPrio.AddNode("Database migration", "DBMigration",
                             new { Type = StringResources.priority_TypeTask, Status = StringResources.priority_StatusCritical, Risk = 95, Urgency = 98 });

            var performanceGroup = root.AddNode("Performance Tasks", "Performance",
                                                new { Type = StringResources.priority_TypeGroup, Status = StringResources.priority_StatusOk, Count = 4 });
            performanceGroup.AddNode("Caching optimization", "Cache",
                                     new { Type = StringResources.priority_TypeTask, Status = StringResources.priority_StatusOk, Risk = 34, Urgency = 48 });
            performanceGroup.AddNode("Slow query fixes", "SlowQueries",
                                     new { Type = StringResources.priority_TypeTask, Status = StringResources.priority_StatusOk, Risk = 41, Urgency = 53 });

            treeView.EndUpdate();

            treeView.RenderNode += TreeView_RenderNode_5;
        }

        /// <summary>
        /// Chooses what to write from data.Type. A node whose Type matches neither the group
        /// constant nor the task constant gets nothing written.
        /// </summary>
        private void TreeView_RenderNode_5(object? sender, RenderNodeEventArgs e)
        {
            dynamic data = e.Data;

            if (data == null) return;

            // Group nodes show only their Count and return, so the task members they lack are
            // never read.
            if (data.Type == StringResources.priority_TypeGroup)
            {
                e.WriteString(StringResources.BreakLine, Color.Gray);
                e.WriteString(string.Format(StringResources.priority_CountFormat, (object)data.Count), Color.Blue);
                return;
            }

            if (data.Type == StringResources.priority_TypeTask)
            {
                // Ok maps to Green and Warning maps to Orange. Any other status, such as the
                // critical one on "Database migration", maps to Red.
                Color statusColor = data.Status == StringResources.priority_StatusOk ? Color.Green
                    : data.Status == StringResources.priority_StatusWarning ? Color.Orange : Color.Red;

                e.WriteString(StringResources.BreakLine, Color.Gray);
                e.WriteString(StringResources.priority_StatusMark, statusColor);
                e.WriteString(string.Format(StringResources.priority_StatusFormat, (object)data.Status), statusColor);

                // Both bounds are exclusive: Risk 95 is Red, 78 is Orange, and 45 is Green. A Risk
                // of exactly 80 is Orange and exactly 60 is Green.
                Color riskColor = data.Risk > 80 ? Color.Red : data.Risk > 60 ? Color.Orange : Color.Green;

                e.WriteString(StringResources.priority_RiskLabel, Color.Gray);
                e.WriteString(string.Format(StringResources.ValueFormat, (object)data.Risk), riskColor);

                // Urgency uses higher bounds than Risk: 98 is Red, 85 and 71 are Orange, and 62 is
                // Green. A value of exactly 90 stays Orange.
                Color urgencyColor = data.Urgency > 90 ? Color.Red : data.Urgency > 70 ? Color.Orange : Color.Green;

                e.WriteString(StringResources.priority_UrgencyLabel, Color.Gray);
                e.WriteString(string.Format(StringResources.ValueFormat, (object)data.Urgency), urgencyColor);
            }
        }

    }
}
