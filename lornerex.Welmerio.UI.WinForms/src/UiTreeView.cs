/*
 * Draws a scrollable, owner-painted tree with several nodes selectable at once, keyed by each
 * node's Identity string rather than by node reference. A hidden root node holds the top-level
 * nodes, and the drawn rows come from m_cachedVisibleNodes, a depth-first list of every node whose
 * ancestors are all expanded. List index equals row index, so hit testing, keyboard moves, wheel
 * moves, range selection and scrolling all work on positions in that list. Expansion, selection,
 * focus, anchor and hover live in identity sets and strings, so they can survive a rebuild of the
 * node objects. EndUpdate reconciles that state with the current tree. Any change to expansion
 * must be followed by RebuildCache and UpdateScrollBar before painting.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace lornerex.Welmerio.UI.WinForms
{
	public class UiTreeView : UserControl
	{
		/// <summary>
		/// Synthetic root created in the constructor; it is never drawn or listed, and every
		/// recursive helper treats it (or null) as "start from its children".
		/// </summary>
		private UiTreeNode? m_root;
		/// <summary>
		/// Identities of expanded nodes; EndUpdate copies this set back onto each node's
		/// IsExpanded, so a node counts as expanded only if its identity is in here.
		/// </summary>
		private HashSet<string> m_expandedNodes = [];
		/// <summary>
		/// Selected identities; a HashSet has no order, so it does not record which node was
		/// selected first.
		/// </summary>
		private HashSet<string> m_selectedNodes = [];
		private string? m_focusedNodeIdentity = null;
		/// <summary>
		/// Fixed end of a Shift range; plain and Ctrl selections move it, Shift selections leave it
		/// in place.
		/// </summary>
		private string? m_anchorNodeIdentity = null;
		/// <summary>
		/// Row index under the mouse, compared on each move so the control repaints only when the
		/// row changes; -1 means none.
		/// </summary>
		private int m_hoveredNodeIndex = -1;
		private string? m_hoveredNodeIdentity = null;
		private VScrollBar m_vscroll;
		/// <summary>
		/// Pixels of content scrolled above the top padding; kept between 0 and the content height
		/// minus the viewport height by UpdateScrollBar.
		/// </summary>
		private int m_scrollOffset = 0;
		private List<UiTreeNode> m_cachedVisibleNodes = [];
		/// <summary>
		/// One brush shared by every fill and text draw in DrawNode, so its Color is set again
		/// before each use.
		/// </summary>
		private SolidBrush m_backgroundBrush = new(Color.Black);
		private Pen m_borderPen = new(Color.Black);
		/// <summary>
		/// One instance reused for every row and every paint, so RenderNode handlers see its values
		/// only during their own call.
		/// </summary>
		private RenderNodeEventArgs m_renderArgs = new();
		private Point[] m_expanderPolygonExpanded = new Point[3];
		private Point[] m_expanderPolygonCollapsed = new Point[3];
		private bool m_isUpdating = false;

		[Browsable(false)]
		public UiTreeNode Root => m_root!;
		[Browsable(false)]
		public List<UiTreeNode> SelectedNodes
		{
			// Looks up each selected identity with a full tree walk and drops any that no longer
			// match a node; the result follows the set's enumeration order.
			get
			{
				List<UiTreeNode> result = [];
				foreach (string identity in m_selectedNodes)
				{
					UiTreeNode? node = FindNode(m_root!, identity);
					{
						if (node != null)
						{
							result.Add(node);
						}
					}
				}
				return result;
			}
		}
		[Browsable(false)]
		public UiTreeNode? SelectedNode
		{
			// Returns whichever identity the set enumerates first, which is not necessarily the
			// one selected first.
			get
			{
				if (m_selectedNodes.Count == 0)
				{
					return null;
				}
				return FindNode(m_root!, m_selectedNodes.First());
			}
		}

		[Browsable(false)]
		public UiTreeNode? FocusedNode
		{
			get
			{
				if (m_focusedNodeIdentity == null)
				{
					return null;
				}

				return FindNode(m_root!, m_focusedNodeIdentity);
			}
		}

		[Category("Appearance"), DefaultValue(25)]
		public int RowHeight { get; set; } = 25;

		[Category("Appearance"), DefaultValue(20)]
		public int IndentWidth { get; set; } = 20;

		[Category("Appearance"), DefaultValue(false), Description("Zobrazit rámeček kolem controlu")]
		public bool ShowBorder { get; set; } = false;


		[Category("Behavior")]
		public event EventHandler<RenderNodeEventArgs>? RenderNode;
		[Category("Behavior")]
		public event EventHandler<NodeClickEventArgs>? NodeClick;
		[Category("Behavior")]
		public event EventHandler? SelectionChanged;

		public UiTreeView()
		{
			InitializeComponent();

			// The root is built here, before anything else runs, because every method that walks
			// the tree dereferences m_root without checking it.
			m_root = new UiTreeNode(Strings.UiTreeView_우낮쫤, Strings.UiTreeView_벻, null, null, -1);

			// UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer lets OnPaint draw the
			// whole control without flicker; Selectable lets the control take focus so it receives
			// key events.
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);

			BackColor = Ui.GridEvenRowBackColor;
			BorderStyle = BorderStyle.None;
			Padding = new Padding(1);
			TabStop = true;

			// Initialize vertical scrollbar
			m_vscroll = new VScrollBar
			{
				Dock = DockStyle.Right,
				Visible = false
			};
			// Dragging the scroll bar updates m_scrollOffset directly; UpdateScrollBar sets its
			// range from the visible row count.
			m_vscroll.Scroll += OnVScrollBarScroll;
			Controls.Add(m_vscroll);

			MouseDown += OnMouseDown;
			MouseMove += OnMouseMove;
			MouseClick += OnMouseClick;
			MouseLeave += OnMouseLeave;
			MouseWheel += OnMouseWheel;
			KeyDown += OnKeyDown;
			Resize += OnResize;
		}
		/// <summary>
		/// The viewport height changes on resize, so the scroll range and the clamped offset have
		/// to be worked out again.
		/// </summary>
		private void OnResize(object? sender, EventArgs e)
		{
			UpdateScrollBar();
			Invalidate();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);

			// Recalculate row height based on font height
			using (Graphics g = CreateGraphics())
			{
				// Only the measured height is used, so RowHeight follows the font; the font also
				// sets IndentWidth-independent expander size through RowHeight / 3.
				SizeF textSize = g.MeasureString(Strings.UiTreeView_우낦, this.Font);
				// Overrides any RowHeight set earlier; for example a measured height of 15.3 gives
				// 16 + 8 = 24 pixels.
				RowHeight = (int)Math.Ceiling(textSize.Height) + 8; // Add padding
			}

			UpdateScrollBar();
			Invalidate();
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			// 
			// UiTreeView
			// 
			Name = Strings.UiTreeView_우;
			Size = new Size(300, 400);
			ResumeLayout(false);
		}

		/// <summary>
		/// Unhooks the handlers attached in the constructor, then disposes the scroll bar and the
		/// drawing objects this control created.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				MouseDown -= OnMouseDown;
				MouseMove -= OnMouseMove;
				MouseClick -= OnMouseClick;
				MouseLeave -= OnMouseLeave;
				MouseWheel -= OnMouseWheel;
				KeyDown -= OnKeyDown;
				Resize -= OnResize;
				if (m_vscroll != null)
				{
					m_vscroll.Scroll -= OnVScrollBarScroll;
					m_vscroll.Dispose();
				}
				m_backgroundBrush?.Dispose();
				m_borderPen?.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Returns true for these keys so they reach OnKeyDown instead of being used by the form to
		/// move focus between controls.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.Space:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Shift | Keys.Up:
				case Keys.Shift | Keys.Down:
				case Keys.Shift | Keys.Home:
				case Keys.Shift | Keys.End:
				case Keys.Shift | Keys.PageUp:
				case Keys.Shift | Keys.PageDown:
				case Keys.Control | Keys.Up:
				case Keys.Control | Keys.Down:
				case Keys.Control | Keys.Left:
				case Keys.Control | Keys.Right:
				case Keys.Control | Keys.Home:
				case Keys.Control | Keys.End:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		public void BeginUpdate()
		{
			m_isUpdating = true;
		}
		/// <summary>
		/// Must be called after the tree has been changed: it drops expanded, selected and focused
		/// identities that no longer exist, then sets every node's IsExpanded from m_expandedNodes.
		/// A node added with IsExpanded already true ends up collapsed unless its identity is in
		/// that set. The anchor and hover identities are left as they are.
		/// </summary>
		public void EndUpdate()
		{
			m_isUpdating = false;
			WipeExpandedNodes();
			WipeSelectedNodes();
			WipeFocusedNode();
			ApplyExpandedState(m_root!);
			RebuildCache();
			UpdateScrollBar();
			Invalidate();
		}

		/// <summary>
		/// Returns null for a null or empty identity without walking the tree; otherwise returns
		/// the first depth-first match.
		/// </summary>
		public UiTreeNode? FindNode(string identity)
		{
			if (string.IsNullOrEmpty(identity))
			{
				return null;
			}

			return FindNode(m_root!, identity);
		}

		/// <summary>
		/// Returns false only for an unknown identity or a node without children; an already
		/// expanded node still returns true, and nothing is rebuilt.
		/// </summary>
		public bool ExpandNode(string identity)
		{
			UiTreeNode? node = FindNode(identity);
			if (node == null || !node.HasChildren)
			{
				return false;
			}

			if (!node.IsExpanded)
			{
				node.IsExpanded = true;
				m_expandedNodes.Add(node.Identity);

				RebuildCache();
				UpdateScrollBar();
				Invalidate();
			}

			return true;
		}

		/// <summary>
		/// Mirrors ExpandNode: false for unknown or childless nodes, true otherwise, and the cache
		/// is rebuilt only when the state actually changes.
		/// </summary>
		public bool CollapseNode(string identity)
		{
			UiTreeNode? node = FindNode(identity);
			if (node == null || !node.HasChildren)
			{
				return false;
			}

			if (node.IsExpanded)
			{
				node.IsExpanded = false;
				m_expandedNodes.Remove(node.Identity);

				RebuildCache();
				UpdateScrollBar();
				Invalidate();
			}

			return true;
		}

		public bool ToggleNodeExpansion(string identity)
		{
			UiTreeNode? node = FindNode(identity);
			if (node == null || !node.HasChildren)
			{
				return false;
			}

			ToggleNodeExpansion(node);
			return true;
		}

		/// <summary>
		/// Keeps only identities still present in the tree, so stale entries do not come back when
		/// nodes with the same identity are added again later.
		/// </summary>
		private void WipeExpandedNodes()
		{
			HashSet<string> allNodes = [];
			AppendNodes(m_root!, allNodes);
			m_expandedNodes.IntersectWith(allNodes);
		}
		private void WipeSelectedNodes()
		{
			HashSet<string> allNodes = [];
			AppendNodes(m_root!, allNodes);
			m_selectedNodes.IntersectWith(allNodes);
		}
		private void WipeFocusedNode()
		{
			if (m_focusedNodeIdentity != null)
			{
				HashSet<string> allNodes = [];
				AppendNodes(m_root!, allNodes);
				if (!allNodes.Contains(m_focusedNodeIdentity))
				{
					m_focusedNodeIdentity = null;
				}
			}
		}


		/// <summary>
		/// Collects the identity of every node below the root, including those under collapsed
		/// parents; the root itself is never added.
		/// </summary>
		private void AppendNodes(UiTreeNode node, HashSet<string> nodes)
		{
			if (node == null || node == m_root)
			{
				foreach (UiTreeNode child in m_root!.Children)
				{
					AppendNodes(child, nodes);
				}
				return;
			}
			nodes.Add(node.Identity);

			foreach (UiTreeNode child in node.Children)
			{
				AppendNodes(child, nodes);
			}
		}

		/// <summary>
		/// Walks the whole tree, not just visible rows, so nodes under collapsed parents also get
		/// their saved state.
		/// </summary>
		private void ApplyExpandedState(UiTreeNode node)
		{
			if (node == null || node == m_root)
			{
				foreach (UiTreeNode child in m_root!.Children)
				{
					ApplyExpandedState(child);
				}
				return;
			}
			node.IsExpanded = m_expandedNodes.Contains(node.Identity);
			foreach (UiTreeNode child in node.Children)
			{
				ApplyExpandedState(child);
			}
		}

		private void RebuildCache()
		{
			m_cachedVisibleNodes.Clear();
			Cache(m_root!);
		}

		/// <summary>
		/// Adds a node and then, only if it is expanded, its children; with A expanded over A1 and
		/// A2 and B collapsed over B1, the list is A, A1, A2, B.
		/// </summary>
		private void Cache(UiTreeNode node)
		{
			if (node == null || node == m_root)
			{
				foreach (UiTreeNode child in m_root!.Children)
				{
					Cache(child);
				}
				return;
			}

			m_cachedVisibleNodes.Add(node);

			if (node.IsExpanded)
			{
				foreach (UiTreeNode child in node.Children)
				{
					Cache(child);
				}
			}
		}

		/// <summary>
		/// Sizes the scroll bar in pixels: Maximum is the content height minus one, and LargeChange
		/// is the viewport height. For 30 rows of 25 pixels in a 400-pixel control with Padding 1,
		/// content is 750, viewport 398, Maximum 749, and the highest value the bar allows is 749 -
		/// 398 + 1 = 352, which equals 750 - 398.
		/// </summary>
		private void UpdateScrollBar()
		{
			int totalContentHeight = m_cachedVisibleNodes.Count * RowHeight;
			// Padding.Vertical is top plus bottom padding, 2 with the constructor's Padding(1).
			int viewportHeight = Height - Padding.Vertical;

			// degenerate viewport: defer heavy calculations
			if (viewportHeight <= 0)
			{
				m_vscroll.Visible = false;
				return;
			}

			if (totalContentHeight <= viewportHeight)
			{
				// No vertical scrolling needed - hide scrollbar and reset offset
				m_vscroll.Visible = false;
				// Resetting the offset here keeps rows from staying shifted up after the content
				// shrinks to fit.
				m_scrollOffset = 0;
				return;
			}

			// Vertical scrollbar needed
			m_vscroll.Visible = true;
			m_vscroll.Minimum = 0;
			// Maximum must allow user to reach the true bottom: set to totalContentHeight - 1
			m_vscroll.Maximum = totalContentHeight - 1;
			m_vscroll.LargeChange = Math.Max(1, viewportHeight);
			m_vscroll.SmallChange = RowHeight; // scroll by one row
			// Clamps the offset so the last row sits at the bottom edge at most; a stale offset
			// after collapsing nodes is pulled back into range.
			m_scrollOffset = Math.Max(0, Math.Min(m_scrollOffset, totalContentHeight - viewportHeight));
			// Keep the scrollbar value consistent with the current scroll offset
			{
				int effectiveMaximum = Math.Max(0, m_vscroll.Maximum - m_vscroll.LargeChange + 1);
				m_vscroll.Value = Math.Max(0, Math.Min(m_scrollOffset, effectiveMaximum));
			}
		}

		private void OnVScrollBarScroll(object? sender, ScrollEventArgs e)
		{
			m_scrollOffset = e.NewValue;
			Invalidate();
		}

		/// <summary>
		/// Takes focus first so later key presses come here; a press on a node's expander toggles
		/// expansion and leaves selection and focus unchanged.
		/// </summary>
		private void OnMouseDown(object? sender, MouseEventArgs e)
		{
			this.Focus();
			int nodeIndex = GetNodeIndexFromPoint(e.Location);

			if (nodeIndex >= 0 && nodeIndex < m_cachedVisibleNodes.Count)
			{
				UiTreeNode node = m_cachedVisibleNodes[nodeIndex];

				// Uses the same geometry as DrawNode: with Padding.Left 1, IndentWidth 20,
				// RowHeight 25 and Level 0, indentX is 21, expanderSize 8, expanderLeft 9, and the
				// hit zone spans x from 5 up to 21, four pixels wider than the triangle on each
				// side.
				int indentX = Padding.Left + ((node.Level + 1) * IndentWidth);
				int expanderSize = Math.Max(6, RowHeight / 3);
				int expandBoxInset = expanderSize + 4;
				int expanderLeft = indentX - expandBoxInset;

				if (node.HasChildren && (e.X >= expanderLeft - 4 && e.X < expanderLeft + expanderSize + 4))
				{
					ToggleNodeExpansion(node);
					return;
				}

				OnMouseDown(node, ModifierKeys);
			}
		}

		/// <summary>
		/// Shift with an anchor selects the visible rows between anchor and node, adding to the
		/// current selection when Ctrl is also held; Ctrl alone toggles the node and moves the
		/// anchor; a plain press selects only this node. SelectionChanged is raised in every case,
		/// even if nothing changed.
		/// </summary>
		private void OnMouseDown(UiTreeNode node, Keys modifierKeys)
		{
			if ((modifierKeys & Keys.Shift) == Keys.Shift && m_anchorNodeIdentity != null)
			{
				this.SelectNodesRange(m_anchorNodeIdentity, node.Identity, (modifierKeys & Keys.Control) == Keys.Control);
				m_focusedNodeIdentity = node.Identity;
			}
			else if ((modifierKeys & Keys.Control) == Keys.Control)
			{
				ToggleNodeSelection(node.Identity);
				m_focusedNodeIdentity = node.Identity;
				m_anchorNodeIdentity = node.Identity;
			}
			else
			{
				DeselectAllNodes();
				SelectNode(node.Identity);
				m_focusedNodeIdentity = node.Identity;
				m_anchorNodeIdentity = node.Identity;
			}

			EmitSelectionChanged();

			Invalidate();
		}

		/// <summary>
		/// The identity is stored next to the index because painting compares identities, while the
		/// index is only used to notice when the pointer moves to another row.
		/// </summary>
		private void OnMouseMove(object? sender, MouseEventArgs e)
		{
			int nodeIndex = GetNodeIndexFromPoint(e.Location);

			if (nodeIndex != m_hoveredNodeIndex)
			{
				m_hoveredNodeIndex = nodeIndex;
				// The index can point past the last row when the pointer is below the content, so
				// it is range-checked before use.
				m_hoveredNodeIdentity = (nodeIndex >= 0 && nodeIndex < m_cachedVisibleNodes.Count)
					? m_cachedVisibleNodes[nodeIndex].Identity
					: null;
				Invalidate();
			}
		}

		/// <summary>
		/// Raised after OnMouseDown has already updated the selection, including presses on the
		/// expander; the row is found again from the click location.
		/// </summary>
		private void OnMouseClick(object? sender, MouseEventArgs e)
		{
			int nodeIndex = GetNodeIndexFromPoint(e.Location);
			if (nodeIndex >= 0 && nodeIndex < m_cachedVisibleNodes.Count)
			{
				UiTreeNode node = m_cachedVisibleNodes[nodeIndex];
				NodeClick?.Invoke(this, new NodeClickEventArgs
				{
					Node = node,
					Button = e.Button,
					Location = e.Location
				});
			}
		}

		private void OnMouseLeave(object? sender, EventArgs e)
		{
			if (m_hoveredNodeIndex != -1)
			{
				m_hoveredNodeIndex = -1;
				m_hoveredNodeIdentity = null;
				Invalidate();
			}
		}

		/// <summary>
		/// The wheel moves the focus one row per event, in the direction of Delta's sign, instead
		/// of scrolling by pixels; the selection follows the same modifier rules as a mouse press,
		/// except that Shift never adds to the current selection.
		/// </summary>
		private void OnMouseWheel(object? sender, MouseEventArgs e)
		{
			if (m_cachedVisibleNodes.Count == 0)
			{
				return;
			}

			int currentIndex = -1;

			if (m_focusedNodeIdentity != null)
			{
				currentIndex = m_cachedVisibleNodes.FindIndex(n => n.Identity == m_focusedNodeIdentity);
			}

			// Falls back to the first selected node, or row 0 if nothing is selected; if that node
			// is hidden, FindIndex gives -1 and both wheel directions then land on row 0.
			if (currentIndex < 0)
			{
				if (m_selectedNodes.Count > 0)
				{
					string selectedIdentity = m_selectedNodes.First();
					currentIndex = m_cachedVisibleNodes.FindIndex(n => n.Identity == selectedIdentity);
				}
				else
				{
					currentIndex = 0;
				}
			}

			int newIndex = currentIndex;

			if (e.Delta > 0)
			{
				newIndex = currentIndex > 0 ? currentIndex - 1 : 0;
			}
			else if (e.Delta < 0)
			{
				newIndex = currentIndex < m_cachedVisibleNodes.Count - 1 ? currentIndex + 1 : m_cachedVisibleNodes.Count - 1;
			}

			if (newIndex != currentIndex && newIndex >= 0 && newIndex < m_cachedVisibleNodes.Count)
			{
				m_focusedNodeIdentity = m_cachedVisibleNodes[newIndex].Identity;

				Keys modifiers = ModifierKeys;
				if ((modifiers & Keys.Shift) == Keys.Shift && m_anchorNodeIdentity != null)
				{
					SelectNodesRange(m_anchorNodeIdentity, m_focusedNodeIdentity, false);
				}
				else if ((modifiers & Keys.Control) == Keys.Control)
				{
					ToggleNodeSelection(m_focusedNodeIdentity);
					m_anchorNodeIdentity = m_focusedNodeIdentity;
				}
				else
				{
					DeselectAllNodes();
					SelectNode(m_focusedNodeIdentity);
					m_anchorNodeIdentity = m_focusedNodeIdentity;
				}

				EmitSelectionChanged();

				EnsureNodeInView(newIndex);
				Invalidate();
			}
		}

		/// <summary>
		/// Returns -1 above the top padding; below the last row it returns an index of at least
		/// Count, which callers must reject. With Padding.Top 1, no scrolling and RowHeight 25, y =
		/// 60 gives 59 / 25 = 2.
		/// </summary>
		private int GetNodeIndexFromPoint(Point point)
		{
			// Account for padding (top)
			if (point.Y < Padding.Top)
			{
				return -1;
			}

			int relativeY = point.Y - Padding.Top + m_scrollOffset;
			return relativeY / RowHeight;
		}

		private void OnKeyDown(object? sender, KeyEventArgs e)
		{
			// Read once here, so the Left and Right branches act on the node that had focus before
			// the key was handled.
			UiTreeNode? focusedNode = FocusedNode;

			// Ctrl+A: Select all nodes
			if (e.Control && e.KeyCode == Keys.A)
			{
				// Only nodes in visible rows are selected; descendants of collapsed nodes stay
				// unselected.
				SelectAllNodes();
				e.Handled = true;
				return;
			}

			// Space: Toggle current node selection
			if (e.KeyCode == Keys.Space)
			{
				if (m_focusedNodeIdentity != null)
				{
					ToggleNodeSelection(m_focusedNodeIdentity);
					EmitSelectionChanged();
					Invalidate();
				}
				e.Handled = true;
				return;
			}

			// Arrow Up/Down: Navigate through nodes
			if (e.KeyCode == Keys.Up)
			{
				if (e.Shift)
				{
					// Shift+Up: Extend selection up
					SelectUpExtended(true, false, false);
				}
				else if (e.Control)
				{
					// Ctrl+Up: Move up and toggle selection of that node
					SelectUpExtended(false, false, true);
				}
				else
				{
					// Up: Select previous node
					SelectUpExtended(false, true, false);
				}
				e.Handled = true;
				return;
			}

			if (e.KeyCode == Keys.Down)
			{
				if (e.Shift)
				{
					// Shift+Down: Extend selection down
					SelectDownExtended(true, false, false);
				}
				else if (e.Control)
				{
					// Ctrl+Down: Move down and toggle selection of that node
					SelectDownExtended(false, false, true);
				}
				else
				{
					// Down: Select next node
					SelectDownExtended(false, true, false);
				}
				e.Handled = true;
				return;
			}

			// Home: Select first node
			if (e.KeyCode == Keys.Home)
			{
				if (e.Shift)
				{
					// Shift+Home: Extend selection to first node
					SelectFirstExtended(true, false, false);
				}
				else if (e.Control)
				{
					// Ctrl+Home: Move to first node and toggle its selection
					SelectFirstExtended(false, false, true);
				}
				else
				{
					// Home: Select first node
					SelectFirstExtended(false, true, false);
				}
				e.Handled = true;
				return;
			}

			// End: Select last node
			if (e.KeyCode == Keys.End)
			{
				if (e.Shift)
				{
					// Shift+End: Extend selection to last node
					SelectLastExtended(true, false, false);
				}
				else if (e.Control)
				{
					// Ctrl+End: Move to last node and toggle its selection
					SelectLastExtended(false, false, true);
				}
				else
				{
					// End: Select last node
					SelectLastExtended(false, true, false);
				}
				e.Handled = true;
				return;
			}

			// PageUp: Jump up by viewport page
			if (e.KeyCode == Keys.PageUp)
			{
				if (e.Shift)
				{
					// Shift+PageUp: Extend selection by page up
					SelectPageUpExtended(true, false, false);
				}
				else if (e.Control)
				{
					// Ctrl+PageUp: Move a page up and toggle selection of that node
					SelectPageUpExtended(false, false, true);
				}
				else
				{
					// PageUp: Select prev page
					SelectPageUpExtended(false, true, false);
				}
				e.Handled = true;
				return;
			}

			// PageDown: Jump down by viewport page
			if (e.KeyCode == Keys.PageDown)
			{
				if (e.Shift)
				{
					// Shift+PageDown: Extend selection by page down
					SelectPageDownExtended(true, false, false);
				}
				else if (e.Control)
				{
					// Ctrl+PageDown: Move a page down and toggle selection of that node
					SelectPageDownExtended(false, false, true);
				}
				else
				{
					// PageDown: Select next page
					SelectPageDownExtended(false, true, false);
				}
				e.Handled = true;
				return;
			}

			// Left Arrow: Collapse or select parent
			if (e.KeyCode == Keys.Left)
			{
				// Left first collapses an expanded node; only when it is already collapsed or has
				// no children does focus move to its parent, and never onto the hidden root.
				if (focusedNode != null && focusedNode.IsExpanded && focusedNode.HasChildren)
				{
					ToggleNodeExpansion(focusedNode);
				}
				else if (focusedNode != null && focusedNode.Parent != null && focusedNode.Parent != m_root)
				{
					m_focusedNodeIdentity = focusedNode.Parent.Identity;
					// With Ctrl or Shift held, focus moves to the parent but the selection and
					// anchor stay as they were.
					if (!e.Control && !e.Shift)
					{
						DeselectAllNodes();
						SelectNode(m_focusedNodeIdentity);
						m_anchorNodeIdentity = m_focusedNodeIdentity;
						EmitSelectionChanged();
					}
					EnsureNodeInView(m_cachedVisibleNodes.FindIndex(n => n.Identity == m_focusedNodeIdentity));
					Invalidate();
				}
				e.Handled = true;
				return;
			}

			// Right Arrow: Expand or select first child
			if (e.KeyCode == Keys.Right)
			{
				// Right first expands a collapsed node; a second press on an expanded node moves
				// focus to its first child, which is then the next visible row.
				if (focusedNode != null && focusedNode.HasChildren)
				{
					if (!focusedNode.IsExpanded)
					{
						ToggleNodeExpansion(focusedNode);
					}
					else if (focusedNode.Children.Count > 0)
					{
						m_focusedNodeIdentity = focusedNode.Children[0].Identity;
						if (!e.Control && !e.Shift)
						{
							DeselectAllNodes();
							SelectNode(m_focusedNodeIdentity);
							m_anchorNodeIdentity = m_focusedNodeIdentity;
							EmitSelectionChanged();
						}
						EnsureNodeInView(m_cachedVisibleNodes.FindIndex(n => n.Identity == m_focusedNodeIdentity));
						Invalidate();
					}
				}
				e.Handled = true;
				return;
			}
		}

		/// <summary>
		/// Returns -1 when nothing has focus or the focused node sits under a collapsed parent; the
		/// Select*Extended methods then land on row 0, or one page below it for PageDown.
		/// </summary>
		private int GetFocusedNodeIndex()
		{
			return m_focusedNodeIdentity != null
				? m_cachedVisibleNodes.FindIndex(n => n.Identity == m_focusedNodeIdentity)
				: -1;
		}

		/// <summary>
		/// Number of whole rows that fit, at least 1; a 398-pixel viewport with 25-pixel rows gives
		/// 15.
		/// </summary>
		private int GetPageRowCount()
		{
			int viewHeight = Height - Padding.Vertical;
			return Math.Max(1, viewHeight / RowHeight);
		}

		/// <summary>
		/// Toggle takes priority over single selection, which takes priority over extending; with
		/// extend and no anchor yet, only the focus moves. Every path scrolls the new row into view
		/// and repaints.
		/// </summary>
		private void MoveFocusToIndex(int newIndex, bool extendSelection, bool singleSelection, bool toggleSelection)
		{
			m_focusedNodeIdentity = m_cachedVisibleNodes[newIndex].Identity;

			if (toggleSelection)
			{
				ToggleNodeSelection(m_focusedNodeIdentity);
				m_anchorNodeIdentity = m_focusedNodeIdentity;
				EmitSelectionChanged();
			}
			else if (singleSelection)
			{
				DeselectAllNodes();
				SelectNode(m_focusedNodeIdentity);
				m_anchorNodeIdentity = m_focusedNodeIdentity;
				EmitSelectionChanged();
			}
			else if (extendSelection && m_anchorNodeIdentity != null)
			{
				SelectNodesRange(m_anchorNodeIdentity, m_focusedNodeIdentity, false);
				EmitSelectionChanged();
			}

			EnsureNodeInView(newIndex);
			Invalidate();
		}

		private void SelectUpExtended(bool extendSelection, bool singleSelection = false, bool toggleSelection = false)
		{
			if (m_cachedVisibleNodes.Count == 0)
			{
				return;
			}

			int currentIndex = GetFocusedNodeIndex();
			// Clamped at row 0, so Up on the first row stays there but still reselects it under
			// the plain-key rules.
			int newIndex = currentIndex > 0 ? currentIndex - 1 : 0;
			MoveFocusToIndex(newIndex, extendSelection, singleSelection, toggleSelection);
		}

		private void SelectDownExtended(bool extendSelection, bool singleSelection = false, bool toggleSelection = false)
		{
			if (m_cachedVisibleNodes.Count == 0)
			{
				return;
			}

			int currentIndex = GetFocusedNodeIndex();
			int newIndex = currentIndex < m_cachedVisibleNodes.Count - 1 ? currentIndex + 1 : m_cachedVisibleNodes.Count - 1;
			MoveFocusToIndex(newIndex, extendSelection, singleSelection, toggleSelection);
		}

		private void SelectFirstExtended(bool extendSelection, bool singleSelection = false, bool toggleSelection = false)
		{
			if (m_cachedVisibleNodes.Count == 0)
			{
				return;
			}

			MoveFocusToIndex(0, extendSelection, singleSelection, toggleSelection);
		}

		private void SelectLastExtended(bool extendSelection, bool singleSelection = false, bool toggleSelection = false)
		{
			if (m_cachedVisibleNodes.Count == 0)
			{
				return;
			}

			MoveFocusToIndex(m_cachedVisibleNodes.Count - 1, extendSelection, singleSelection, toggleSelection);
		}

		private void SelectPageUpExtended(bool extendSelection, bool singleSelection = false, bool toggleSelection = false)
		{
			if (m_cachedVisibleNodes.Count == 0)
			{
				return;
			}

			int currentIndex = GetFocusedNodeIndex();
			// Moves by one page of rows: from row 20 with 15 rows per page, PageUp goes to row 5
			// and a further press to row 0.
			int newIndex = Math.Max(0, currentIndex - GetPageRowCount());
			MoveFocusToIndex(newIndex, extendSelection, singleSelection, toggleSelection);
		}

		private void SelectPageDownExtended(bool extendSelection, bool singleSelection = false, bool toggleSelection = false)
		{
			if (m_cachedVisibleNodes.Count == 0)
			{
				return;
			}

			int currentIndex = GetFocusedNodeIndex();
			int newIndex = Math.Min(m_cachedVisibleNodes.Count - 1, currentIndex + GetPageRowCount());
			MoveFocusToIndex(newIndex, extendSelection, singleSelection, toggleSelection);
		}

		/// <summary>
		/// Does nothing while the scroll bar is hidden, since then every row already fits. Scrolls
		/// just far enough to bring the row fully into view: row 20 with 25-pixel rows has its top
		/// at 500, so in a 398-pixel viewport at offset 0 the offset becomes 525 - 398 = 127.
		/// </summary>
		private void EnsureNodeInView(int nodeIndex)
		{
			if (!m_vscroll.Visible || nodeIndex < 0) return;

			int nodeTop = nodeIndex * RowHeight;
			int viewHeight = Height - Padding.Vertical;

			if (nodeTop < m_scrollOffset)
			{
				m_scrollOffset = nodeTop;
				m_vscroll.Value = Math.Max(0, m_scrollOffset);
				Invalidate();
			}
			else if (nodeTop + RowHeight > m_scrollOffset + viewHeight)
			{
				m_scrollOffset = nodeTop + RowHeight - viewHeight;
				// Clamped to the highest value the scroll bar allows, Maximum - LargeChange + 1,
				// to keep the assignment in range.
				m_vscroll.Value = Math.Max(0, Math.Min(m_scrollOffset, m_vscroll.Maximum - m_vscroll.LargeChange + 1));
				Invalidate();
			}
		}
		private void DeselectAllNodes()
		{
			m_selectedNodes.Clear();
		}

		private void SelectNode(string identity)
		{
			m_selectedNodes.Add(identity);
		}
		private void DeselectNode(string identity)
		{
			m_selectedNodes.Remove(identity);
		}
		private void ToggleNodeSelection(string identity)
		{
			if (m_selectedNodes.Contains(identity))
			{
				m_selectedNodes.Remove(identity);
			}
			else
			{
				m_selectedNodes.Add(identity);
			}
		}

		/// <summary>
		/// Raises SelectionChanged and repaints itself, so the Ctrl+A handler only has to mark the
		/// key handled.
		/// </summary>
		private void SelectAllNodes()
		{
			m_selectedNodes.Clear();
			foreach (UiTreeNode node in m_cachedVisibleNodes)
			{
				m_selectedNodes.Add(node.Identity);
			}
			EmitSelectionChanged();
			Invalidate();
		}

		/// <summary>
		/// Works on visible row positions; if either end is hidden or unknown, the selection is
		/// left as it was. Rows are selected inclusively from the lower index to the higher one,
		/// whichever end comes first.
		/// </summary>
		private void SelectNodesRange(string fromIdentity, string toIdentity, bool append)
		{
			int fromIndex = m_cachedVisibleNodes.FindIndex(n => n.Identity == fromIdentity);
			int toIndex = m_cachedVisibleNodes.FindIndex(n => n.Identity == toIdentity);

			if (fromIndex < 0 || toIndex < 0) return;

			if (!append)
			{
				DeselectAllNodes();
			}

			int start = Math.Min(fromIndex, toIndex);
			int end = Math.Max(fromIndex, toIndex);

			for (int i = start; i <= end; i++)
			{
				SelectNode(m_cachedVisibleNodes[i].Identity);
			}
		}

		private void EmitSelectionChanged()
		{
			SelectionChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Keeps m_expandedNodes in step with IsExpanded so EndUpdate can restore the state, then
		/// rebuilds the rows and the scroll range before repainting.
		/// </summary>
		private void ToggleNodeExpansion(UiTreeNode node)
		{
			if (!node.HasChildren)
			{
				return;
			}

			node.IsExpanded = !node.IsExpanded;
			if (node.IsExpanded)
			{
				m_expandedNodes.Add(node.Identity);
			}
			else
			{
				m_expandedNodes.Remove(node.Identity);
			}

			RebuildCache();
			UpdateScrollBar();
			Invalidate();
		}

		/// <summary>
		/// Depth-first search that stops at the first node whose Identity matches; the root itself
		/// is never compared.
		/// </summary>
		private UiTreeNode? FindNode(UiTreeNode node, string identity)
		{
			if (node == null || node == m_root)
			{
				foreach (UiTreeNode child in m_root!.Children)
				{
					UiTreeNode? result = FindNode(child, identity);
					if (result != null)
					{
						return result;
					}
				}
				return null;
			}

			if (node.Identity == identity)
			{
				return node;
			}

			foreach (UiTreeNode child in node.Children)
			{
				UiTreeNode? result = FindNode(child, identity);
				if (result != null)
				{
					return result;
				}
			}

			return null;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			Graphics g = e.Graphics;
			g.Clear(BackColor);
			
			DrawNodes(g);

			if (ShowBorder)
			{
				// The border is drawn only when ShowBorder is set, in the highlight color while
				// the control has focus.
				if (this.Focused)
				{
					using Pen focusPen = new Pen(SystemColors.Highlight);
					g.DrawRectangle(focusPen, 0, 0, Width - 1, Height - 1);
				}
				else
				{
					using Pen borderPen = new Pen(Ui.GridBorderColor);
					g.DrawRectangle(borderPen, 0, 0, Width - 1, Height - 1);
				}
			}
		}

		private void DrawNodes(Graphics g)
		{
			// Rows stop short of the scroll bar when it is shown, so the bar does not cover node
			// content.
			int availableWidth = Width - (m_vscroll.Visible ? m_vscroll.Width : 0) - Padding.Horizontal;
			// Y of row 0 after scrolling; rows above the viewport get negative or small tops and
			// are skipped below.
			int baseY = Padding.Top - m_scrollOffset;

			for (int i = 0; i < m_cachedVisibleNodes.Count; i++)
			{
				int rowTop = baseY + (i * RowHeight);

				// Skip rows outside the visible area
				if (rowTop + RowHeight < Padding.Top)
					continue;

				if (rowTop > Height - Padding.Bottom)
					continue;

				// Every row in the list is still visited; only the drawing of off-screen rows is
				// skipped.
				var node = m_cachedVisibleNodes[i];
				bool isSelected = m_selectedNodes.Contains(node.Identity);
				bool isFocused = node.Identity == m_focusedNodeIdentity;
				bool isNodeHovered = node.Identity == m_hoveredNodeIdentity;

				var rowRect = new Rectangle(Padding.Left, rowTop, availableWidth, RowHeight);
				DrawNode(g, node, rowRect, isSelected, isFocused, isNodeHovered, i);
			}
		}

		/// <summary>
		/// Selection color takes priority over hover, which takes priority over the striping of odd
		/// row indexes; stripes follow the list index, so they stay fixed to rows and do not shift
		/// as the view scrolls.
		/// </summary>
		private void DrawNode(Graphics g, UiTreeNode node, Rectangle rowRect, bool isSelected, bool isFocused, bool isHovered, int rowIndex)
		{
			Color backgroundColor = Ui.GridEvenRowBackColor;
			if (isSelected)
			{
				backgroundColor = Ui.GridSelectedBackColor;
			}
			else if (isHovered)
			{
				backgroundColor = Ui.GridHoverBackColor;
			}
			else if (rowIndex % 2 == 1)
			{
				backgroundColor = Ui.GridOddRowBackColor;
			}

			m_backgroundBrush.Color = backgroundColor;
			g.FillRectangle(m_backgroundBrush, rowRect);

			// Unlike OnMouseDown, Padding.Left enters through rowRect.X, so the expander lands
			// where the hit test looks for it.
			int indentX = (node.Level + 1) * IndentWidth;
			int nodeX = rowRect.X + indentX;

			if (node.HasChildren)
			{
				int expanderSize = Math.Max(6, RowHeight / 3);
				int expandBoxInset = expanderSize + 4;
				int expanderLeft = nodeX - expandBoxInset;
				int expanderTop = rowRect.Y + (rowRect.Height - expanderSize) / 2;
				m_backgroundBrush.Color = Color.FromArgb(100, 100, 100);
				// An expanded node gets a downward-pointing triangle and a collapsed node a
				// rightward one, both centred vertically in the row.
				if (node.IsExpanded)
				{
					m_expanderPolygonExpanded[0] = new Point(expanderLeft, expanderTop);
					m_expanderPolygonExpanded[1] = new Point(expanderLeft + expanderSize, expanderTop);
					m_expanderPolygonExpanded[2] = new Point(expanderLeft + expanderSize / 2, expanderTop + expanderSize);
					g.FillPolygon(m_backgroundBrush, m_expanderPolygonExpanded);
				}
				else
				{
					m_expanderPolygonCollapsed[0] = new Point(expanderLeft, expanderTop);
					m_expanderPolygonCollapsed[1] = new Point(expanderLeft + expanderSize, expanderTop + expanderSize / 2);
					m_expanderPolygonCollapsed[2] = new Point(expanderLeft, expanderTop + expanderSize);
					g.FillPolygon(m_backgroundBrush, m_expanderPolygonCollapsed);
				}
			}

			if (node.Caption != null)
			{
				Color foreColor = isSelected ? Ui.GridSelectedForeColor : Ui.GridNormalForeColor;
				m_backgroundBrush.Color = foreColor;

				SizeF textSize = g.MeasureString(node.Caption, Font);
				int textY = rowRect.Y + (rowRect.Height - (int)textSize.Height) / 2;

				g.DrawString(node.Caption, Font, m_backgroundBrush, nodeX, textY);

				// Moves the start past the caption plus a 4-pixel gap, so RenderNode handlers can
				// draw after the text.
				nodeX += (int)textSize.Width + 4;
			}

			// The clip keeps handler drawing inside its own row, and it is put back afterwards so
			// later rows and the border are not clipped.
			if (RenderNode != null)
			{
				var oldClip = g.Clip;
				g.SetClip(rowRect);

				m_renderArgs.Graphics = g;
				m_renderArgs.Bounds = rowRect;
				m_renderArgs.Node = node;
				m_renderArgs.IsSelected = isSelected;
				m_renderArgs.IsFocused = isFocused;
				m_renderArgs.DefaultFont = Font;
				m_renderArgs.SetRenderStartX(nodeX);

				RenderNode(this, m_renderArgs);

				g.Clip = oldClip;
			}
		}
	}
}
