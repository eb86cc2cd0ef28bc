/*
 * Shows a vehicle-planning timeline. Each vehicle in a bbVPlan, loaded for two months either side
 * of opening, is drawn as rows of orders, driver plans and drivers on a bbTimeGraph. The graph's
 * PaintToGraphics event calls Paint(Graphics), which lays out the header and then every vehicle,
 * and stores on each vehicle and item the vertical range it was drawn at. The mouse handlers read
 * those ranges to find the vehicle or item under the cursor, so hit tests always use the layout of
 * the last paint. Mouse state kept in fields gives a selected time span, a selected item and a
 * vertical scroll offset. The toolbar actions use them to insert, edit or delete orders and driver
 * plans, reload the affected vehicle or order in the plan and redraw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Ctrls;
using lornerex.Libs.FastII;
using lornerex.Libs.DataModel;

using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.WELMERIO;

using lornerex.Libs.Report;
using lornerex.Welmerio.Reports;
using bbReport = lornerex.Welmerio.Reports.bbReport;

namespace lornerex.Welmerio.WELMERIO
{
	public class frmPlanovaniVozidel : System.Windows.Forms.Form
	{
		/// <summary>
		/// Null in the design-time constructor. Every database call and right check in the run-time
		/// paths reads it.
		/// </summary>
		bbDBAppInfo app;

		/// <summary>
		/// Localized message texts, passed to MessageBox and TG_MESSAGE as captions, prompts and
		/// button labels.
		/// </summary>
		public static bbL strAno = new bbL("strAno", "StrAno");
		public static bbL strChceteSkutecneOdstranitRidice = new bbL("strChceteSkutecneOdstranitRidice", "StrChceteSkutecneOdstranitRidice");
		public static bbL strChceteSkutecneOdstranitZakazku = new bbL("strChceteSkutecneOdstranitZakazku", "StrChceteSkutecneOdstranitZakazku");
		public static bbL strChyba = new bbL("strChyba", "StrChyba");
		public static bbL strNe = new bbL("StrNe", "StrNe");
		public static bbL strNeniVybranoVozidlo = new bbL("strNeniVybranoVozidlo", "StrNeniVybranoVozidlo");
		public static bbL strPriVlozeniPlanuNastalaChyba = new bbL("strPriVlozeniPlanuNastalaChyba", "StrPriVlozeniPlanuNastalaChyba");
		public static bbL strUdalostNemuzeBytNaplanovanaDoMinulosti = new bbL("strUdalostNemuzeBytNaplanovanaDoMinulosti", "StrUdalostNemuzeBytNaplanovanaDoMinulosti");
		public static bbL strUpozorneni = new bbL("strUpozorneni", "StrUpozorneni");
		public static bbL strZavrit = new bbL("strZavrit", "StrZavrit");

		/// <summary>
		/// Holds the vehicles and their items. The Refresh methods reload one vehicle or order
		/// inside it instead of replacing it.
		/// </summary>
		bbVPlan plan;

		/// <summary>
		/// Set on every MouseMove, not only when a button is pressed. The double-click handler and
		/// the horizontal guide line in the header use them.
		/// </summary>
		int lastMouseDownX;
		int lastMouseDownY;
        /// <summary>
        /// Vertical scroll offset in pixels, changed by right-drag and reset to 0 by the 24-hour
        /// view.
        /// </summary>
        int centerY = 0;
        /// <summary>
        /// Y where the current right-drag started or was last applied. Each move adds its distance
        /// from here to centerY.
        /// </summary>
        int lastCenterMouseDownY;

		/// <summary>
		/// Both stay DateTime.MinValue until the first left click in the graph area.
		/// </summary>
		DateTime selectedTimestart = DateTime.MinValue;
		DateTime selectedTimeend = DateTime.MinValue;

		/// <summary>
		/// Backing values of CAS_OD and CAS_DO, with defaults of DateTime.MinValue and
		/// DateTime.MaxValue.
		/// </summary>
		DateTime timestart = DateTime.MinValue;
		DateTime timeend = DateTime.MaxValue;

		/// <summary>
		/// Time under the cursor, from the last MouseMove. MouseDown uses it as the click time.
		/// </summary>
		DateTime graphMousePos = DateTime.MinValue;

		/// <summary>
		/// Builds only the controls: no plan is loaded and app stays null.
		/// </summary>
		public frmPlanovaniVozidel(bbLng lng)
		{
			InitializeComponent();
			bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
		}

		public frmPlanovaniVozidel(bbDBAppInfo info)
		{
			app = info;

			InitializeComponent();
			bbLocalizationWinForms.Localize(bbApp.Lng, this);

			// Runs after InitializeComponent, so the plan holds data before the graph first raises
			// its paint event.
			InitializePlan();

			// All editing buttons follow the same order-editing right.
			butPridatZakazku.Enabled = bbPRAVA.PravoEditaceZakazek(info);
			butAddRidic.Enabled = bbPRAVA.PravoEditaceZakazek(info);
			butUpravit.Enabled = bbPRAVA.PravoEditaceZakazek(info);
			butSmazat.Enabled = bbPRAVA.PravoEditaceZakazek(info);
		}

		/// <summary>
		/// Loads two months either side of the moment the form opens.
		/// </summary>
		public void InitializePlan()
		{
			// Each call creates a new plan, so any earlier plan and its layout data are discarded.
			plan = new bbVPlan();
			plan.Load(app, DateTime.Now.AddMonths(-2), DateTime.Now.AddMonths(2));

		}

		private void butCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void butAccept_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Reloads the vehicle whose plate is typed in the toolbar and then repaints.
		/// </summary>
		public void RefreshSelectedSPZ()
		{
			plan.RefreshVozidlo(app, text.Text);
			graph.Invalidate();
		}

		public void RefreshByID_VOZIDLA(long ID_VOZIDLA)
		{
			plan.RefreshVozidlo(app, ID_VOZIDLA);
			graph.Invalidate();
		}

		public void RefreshByID_ZAKAZKY(long ID_ZAKAZKY)
		{
			plan.RefreshZakazka(app, ID_ZAKAZKY);
			graph.Invalidate();
		}

		/// <summary>
		/// Header strip. It shows the time under the mouse and advances ty by one text line, so
		/// GraphTop ends up below it.
		/// </summary>
		void Paint(Graphics g, ref int ty)
		{
			// Shows DateTime.MinValue until the mouse first moves over the graph.
			string TimeNow = graphMousePos.ToString();
			g.DrawString(TimeNow, this.Font, Brushes.White, 4, ty );
			// Measured with the form's font, while the item rows in Paint(Graphics) use the
			// graph's font.
			ty += (int)g.MeasureString(bbVPlan.strVozidlo, this.Font).Height;
			
			//gradient pro aktualni cas
			int xx = (int)graph.TimeToX(System.DateTime.Now);
			// A 256-pixel orange fade ends at the current-time line. It is skipped when that line
			// is left of the graph or more than 100 px past its right edge.
			if (xx > 0 && xx < graph.Width +100)
			{
				// The box ends at the current-time x. For example, with xx = 400 it spans x from
				// 144 to 400, and with angle 0 the fade runs from transparent at the left to
				// orange at the line.
				Rectangle r = new Rectangle(xx-256, 0, 256, graph.Height);
				using (Brush b = new LinearGradientBrush(r, Color.Transparent, Color.FromArgb(128,Color.Orange), 0, false))
				{
					g.FillRectangle(b, r);
				}
			}

			//svisla linie pro mysi pozici
			graph.DrawLineLoc(g, Pens.Silver, graphMousePos, ty, graphMousePos, graph.Height);

			//vodorovna linie horni
            g.DrawLine(Pens.Silver, 0, lastMouseDownY, graph.Width, lastMouseDownY);

			//vykleslej je kliknuty usek
			using (Brush warn = new SolidBrush(Color.FromArgb(64, 255, 255, 255)))
			{
                // The translucent band covers the selected span from the header bottom to the
                // graph's bottom edge.
                graph.FillRectangleLoc(g, warn, selectedTimestart, ty, selectedTimeend, graph.Height);
			}

			//svisla linie zacatku vyberu
			graph.DrawLineLoc(g, Pens.Lime, selectedTimestart, ty, selectedTimestart, graph.Height);

		}

		/// <summary>
		/// Draws one item: a translucent fill, an outline, the text, the highlight when the item is
		/// the selected one, and then an icon chosen by ICON_NAME.
		/// </summary>
		void PaintPlanItem(Graphics g, bbVPlanIntervalObject item, Color lineColor, Color fontColor, int dynamicLineHeight, int dynamicLineTop)
		{
			using (Pen p = new Pen(lineColor))
			using (SolidBrush bar = new SolidBrush(Color.FromArgb(64, lineColor)))
			using (SolidBrush fnt = new SolidBrush(fontColor))
			using (SolidBrush win = new SolidBrush(Color.FromArgb(100, Color.Orange)))
			{
				// Stores the drawn vertical extent on the item. It is rewritten on every paint, so
				// it always reflects the last layout drawn.
				item.DynamicY = dynamicLineTop;
				item.DynamicYY = dynamicLineTop + dynamicLineHeight;

				graph.FillRectangleLoc(g, bar, item.CAS_OD, dynamicLineTop, item.CAS_DO, dynamicLineTop + dynamicLineHeight);
				graph.DrawRectangleLoc(g, p, item.CAS_OD, dynamicLineTop, item.CAS_DO, dynamicLineTop + dynamicLineHeight);

				// The leading space keeps the text off the bar's left edge.
				graph.DrawStringLoc(g, fnt, item.CAS_OD, item.CAS_DO, dynamicLineTop, " " + item.Text, false);

				if (object.ReferenceEquals(item, selectedObject))
					graph.FillRectangleLoc(g, win, item.CAS_OD, dynamicLineTop, item.CAS_DO, dynamicLineTop + dynamicLineHeight + 1);

				// Only the exact names "*" and "?" draw an icon. Any other ICON_NAME draws none.
				if (item.ICON_NAME == "*")
					graph.DrawImageLoc(g, item.CAS_OD, item.CAS_DO, dynamicLineTop, Properties.Resources.hideinfoplan);

				if (item.ICON_NAME == "?")
					graph.DrawImageLoc(g, item.CAS_OD, item.CAS_DO, dynamicLineTop, Properties.Resources.hidewarnplan);
			}
		}

		/// <summary>
		/// Open: each item sits on its own row, Radek, and the block grows by (max Radek + 1) rows.
		/// For example, a max Radek of 2 at 16 px gives 48 px. Closed: all items overlap on one
		/// row. An empty list still advances one row, because maxradek starts at 0.
		/// </summary>
		void PaintPlanItems(Graphics g, IEnumerable items, Color lineColor, Color fontColor, int dynamicLineHeight, bool invisible, bool opened, ref int dynamicLineTop)
		{
			// Highest row index seen, which sets how tall an open block is.
			int maxradek = 0;

			foreach (bbVPlanIntervalObject bbitem in items)
			{
				// For example, with a top of 100, Radek 2 and rows of 16 px, the item is drawn at
				// 132.
				int dynamicLineTop2 = dynamicLineTop + bbitem.Radek * dynamicLineHeight;

				if (maxradek < bbitem.Radek)
					maxradek = bbitem.Radek;

				// Items that are not drawn still update maxradek, so a hidden vehicle takes up the
				// same height as a drawn one.
				if (invisible == false)
					if (opened)
						PaintPlanItem(g, bbitem, lineColor, fontColor, dynamicLineHeight, dynamicLineTop2);
					else
						PaintPlanItem(g, bbitem, lineColor, fontColor, dynamicLineHeight, dynamicLineTop);
			}

			if (opened)
				dynamicLineTop += (maxradek + 1) * dynamicLineHeight;
			else
				dynamicLineTop += dynamicLineHeight;
		}

		/// <summary>
		/// When the node is closed, the top is reset after orders and after plans, so all three
		/// lists share one row and only the drivers' advance counts. When it is open, the three
		/// blocks stack.
		/// </summary>
		void Paint(Graphics g, bbVPlanVozidlo vozidlo, int itemHeight, bool invisible, bool fillwarn, ref int dynamicLineTop)
		{
			// Records the top before the three lists advance it. With the end set below, this is
			// the range that GetVozidlo and the double-click test against.
			vozidlo.DynamicLineStart = dynamicLineTop;
			int line0 = dynamicLineTop;

			PaintPlanItems(g, vozidlo.Zakazky, Color.SkyBlue, Color.White, itemHeight, invisible, vozidlo.NodeOpened, ref dynamicLineTop);
			if (vozidlo.NodeOpened==false) dynamicLineTop = line0;

			PaintPlanItems(g, vozidlo.Plany, Color.Brown, Color.White, itemHeight, invisible, vozidlo.NodeOpened, ref dynamicLineTop);
			if (vozidlo.NodeOpened == false) dynamicLineTop = line0;

			PaintPlanItems(g, vozidlo.Ridici, Color.Lime, Color.Yellow, itemHeight, invisible, vozidlo.NodeOpened, ref dynamicLineTop);

			vozidlo.DynamicLineEnd = dynamicLineTop;

			if (invisible == false)
			{
				// The label box is drawn at x = 8 and is 100 px wide, the same band that
				// GetVozidlo accepts.
				g.FillRectangle(Brushes.DarkGreen, 8, vozidlo.DynamicLineStart, 100, vozidlo.DynamicLineEnd - vozidlo.DynamicLineStart);
				g.DrawString(vozidlo.Vozidlo.SPZ, graph.Font, Brushes.Yellow, 12, vozidlo.DynamicLineStart+1);
				g.DrawRectangle(Pens.Green, 8, vozidlo.DynamicLineStart, 100, vozidlo.DynamicLineEnd - vozidlo.DynamicLineStart);
				// fillwarn marks the vehicle whose plate matches the toolbar text. The band starts
				// at x = 110, just right of the label box, and stops 2 px short of the right edge.
				if (fillwarn==true)
					using (SolidBrush warn = new SolidBrush(Color.FromArgb(64, Color.White)))
					g.FillRectangle(warn, 110, vozidlo.DynamicLineStart, graph.Width - 112, vozidlo.DynamicLineEnd - vozidlo.DynamicLineStart );

			}

		}

		/// <summary>
		/// Lays out the header, then every vehicle. Vehicles are measured even when not drawn, so
		/// DynamicLineStart and DynamicLineEnd stay current for hit tests on all of them.
		/// </summary>
		void Paint(Graphics g)
		{
			// Row height is one text line plus 2 px of padding.
			int itemHeight = (int)g.MeasureString(bbVPlan.strVozidlo, graph.Font).Height + 2;
			// Layout starts 2 px below the top of the graph.
			int dynamicLineTop = 2;

			Paint(g, ref dynamicLineTop);

			// The graph receives the header's bottom, so the time area starts below the header
			// strip.
			graph.GraphTop = dynamicLineTop;

            // Vehicle rows start below the graph bottom and are shifted by centerY, the
            // accumulated right-drag offset, so dragging scrolls the list vertically.
            int propojY = dynamicLineTop + centerY + (int)graph.GraphBottom;

			// Vehicles are stacked in the order of plan.Vozidla.
			foreach (bbVPlanVozidlo vozidlo in plan.Vozidla)
			{
                // Only a vehicle's top edge is tested. A vehicle starting inside [GraphBottom,
                // Height) is drawn whole, even if its rows run past the bottom.
                bool invisible = propojY < graph.GraphBottom || !(propojY < graph.Height);

				// The same propojY both places the vehicle and comes back advanced past it.
				Paint(g, vozidlo, itemHeight, invisible, text.Text == vozidlo.Vozidlo.SPZ, ref propojY);

                // The 2-pixel gap keeps neighbouring vehicles' inclusive [DynamicLineStart,
                // DynamicLineEnd] ranges apart, so a y hit matches at most one vehicle.
                propojY += 2;
			}
		}


        /// <summary>
        /// Read by the plan report, which converts it to UTC.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime SelTimeStart
        {
            get { return selectedTimestart; }
            set
            {
                selectedTimestart = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime SelTimeEnd
        {
            get { return selectedTimeend; }
            set
            {
                selectedTimeend = value;
            }
        }

        /// <summary>
        /// These two properties only store and return their backing values. Paint does not read
        /// them.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime CAS_OD
        {
            get { return timestart; }
            set
            {
                timestart = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime CAS_DO
        {
            get { return timeend; }
            set
            {
                timeend = value;
            }
        }

		/// <summary>
		/// The range currently shown, read from the graph.
		/// </summary>
		public DateTime SCREEN_CAS_OD
		{
			get { return graph.TimeStart; }
		}

        public DateTime SCREEN_CAS_DO
		{
            get { return graph.TimeEnd; }
        }

		/// <summary>
		/// Compared by reference in PaintPlanItem to draw the highlight.
		/// </summary>
		bbVPlanIntervalObject selectedObject;
		
		/// <summary>
		/// Shows the order or driver panel that matches the item type and hides the other. Setting
		/// the same reference again returns early, so the panels are not reloaded.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bbVPlanIntervalObject SelectedObject
		{
			get { return selectedObject; }
			set
			{
				if (object.ReferenceEquals(selectedObject, value))
					return;

				if (value is bbVPlanZakazka)
				{
					zakazky.Visible = true;
					zakazky.UpdateValues((value as bbVPlanZakazka).Zakazka);
				}
				else
					zakazky.Visible = false;

				if (value is bbVPlanPlan)
				{
					ridiciplan.Visible = true;
					
					// If loading the driver throws, the exception is ignored and the panel stays
					// visible without new values.
					try
					{
						using (bbDBCommander T = app.Database.CreateCommander())
						{
							ridiciplan.UpdateValues(bbRIDIC.LoadByID(T, (value as bbVPlanPlan).Plan.ID_RIDICI));
						}

					}
					catch
					{ }
				} else
					ridiciplan.Visible = false;

				// Assigned last, so the early return above compares against the previous item
				// while the panels are being switched.
				selectedObject = value;
			}
		}

		/// <summary>
		/// Raised only while the left button drags the selection end.
		/// </summary>
		public event System.EventHandler OnSelectionChange;
        
		/// <summary>
		/// True unless the last MouseDown landed on a vehicle label. MouseUp sets it back to true.
		/// </summary>
		bool firstClicked = true;

		/// <summary>
		/// The mouse position is tracked on every move, even without a button pressed. The
		/// crosshair and double-click rely on it.
		/// </summary>
		private void graph_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The position is recorded before the early return below, so the crosshair follows the
			// mouse even while a label drag is ignored.
			graphMousePos = graph.XToTime(e.X);
			lastMouseDownY = e.Y;
			lastMouseDownX = e.X;

			if (!firstClicked) return;

			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
                // Only the end follows the drag. If it is dragged left, the end can be earlier
                // than the start, and it is not reordered.
                selectedTimeend = graphMousePos;

				// Listeners receive null event arguments.
				if (OnSelectionChange!=null)
					OnSelectionChange(this, null);
			}

			if (e.Button == MouseButtons.Right)
			{
                // For example, with the anchor at 200 and a move to 230, centerY grows by 30 and
                // all vehicle rows move down 30 px.
                centerY += e.Y - lastCenterMouseDownY;
                lastCenterMouseDownY = e.Y;
			}

			// Repaints on every move so the crosshair and the time in the header follow the
			// cursor.
			graph.Invalidate();
		}

		/// <summary>
		/// The 8..108 band matches the vehicle label box drawn at x = 8, 100 px wide. Both bounds
		/// are inclusive.
		/// </summary>
		bbVPlanVozidlo GetVozidlo(int x, int y)
		{
			if (x < 8) return null;
			if (x > 108) return null;

			// Returns the first vehicle whose last-painted range contains y.
			foreach (bbVPlanVozidlo item in plan.Vozidla)
				if (y >= item.DynamicLineStart && y <= item.DynamicLineEnd)
					return item;

			return null;
		}

		/// <summary>
		/// Choosing a different vehicle selects it and always opens it. Clicking the one already
		/// selected toggles it open or closed.
		/// </summary>
		void CheckVozidlo(bbVPlanVozidlo item)
		{
			// Typing the plate into the toolbar text is what makes the vehicle current for
			// SelectedVozidlo and the highlight band.
			if (text.Text != item.Vozidlo.SPZ)
			{
				text.Text = item.Vozidlo.SPZ;
				if (item.NodeOpened == false)
					item.NodeOpened = true;
			}
			else
				item.NodeOpened = !item.NodeOpened;

			graph.Invalidate();
		}

		/// <summary>
		/// Clicks in the label column are ignored here because MouseDown has already toggled the
		/// vehicle. The position comes from the last MouseMove, not the click itself.
		/// </summary>
		private void graph_DoubleClick(object sender, System.EventArgs e)
		{
			if (lastMouseDownX >= 8 && lastMouseDownX <= 108) return;

			// Calls CheckVozidlo for every vehicle whose range contains the y; the 2 px gap
			// between vehicles keeps that to at most one.
			foreach (bbVPlanVozidlo item in plan.Vozidla)
				if (lastMouseDownY >= item.DynamicLineStart && lastMouseDownY <= item.DynamicLineEnd)
					CheckVozidlo(item);
		}

		/// <summary>
		/// A hit on a vehicle label clears firstClicked, so the drag that follows leaves the time
		/// selection alone until MouseUp sets it again.
		/// </summary>
		private void graph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The label test comes before the button check, so any button on a label toggles the
			// vehicle.
			bbVPlanVozidlo v = GetVozidlo(e.X, e.Y);

			if (v != null)
			{
				firstClicked = false;
				CheckVozidlo(v);
				return;
			}
			else
				firstClicked = true;

			if (e.Button == MouseButtons.Left)
			{
				// A left click hit-tests plan items and collapses the selection to a single point
				// at the cursor time.
				SelectedObject = plan.TouchObject(graphMousePos, e.Y);

				selectedTimestart = graphMousePos;
				selectedTimeend = graphMousePos;

				graph.Invalidate();
			}
			else if (e.Button == MouseButtons.Right)
			{
                // Anchor for right-drag scrolling. MouseMove adds the y delta from here to
                // centerY.
                lastCenterMouseDownY = e.Y;
            }

		}

		/// <summary>
		/// Looks up the vehicle by the plate typed in the toolbar, within the user's web group.
		/// Each read opens a commander and queries again; callers test for null.
		/// </summary>
		public bbVOZIDLO SelectedVozidlo
		{
			get
			{
				using (bbDBCommander T = app.Database.CreateCommander())
				{
					return bbVOZIDLO.LoadBySPZ(T, text.Text, app.Uzivatel.ID_WEBGROUP);
				}
			}
		}

		private void butPridatZakazku_Click(object sender, EventArgs e)
		{

			// Each read of SelectedVozidlo runs a database query, so it is read once and kept.
			bbVOZIDLO vozidlo = SelectedVozidlo;

			if (vozidlo == null)
			{
				MessageBox.Show(strNeniVybranoVozidlo);
				return;
			}

			// Without any click both values are DateTime.MinValue, which is always earlier than
			// now, so the past-time check below refuses the insert.
			DateTime tmpt0 = selectedTimestart;
			DateTime tmpt1 = selectedTimeend;

			// A selected plan item's own span overrides the dragged selection.
			if (SelectedObject != null)
			{
				tmpt0 = SelectedObject.CAS_OD;
				tmpt1 = SelectedObject.CAS_DO;
			}

			// Only the start is checked, against the current UTC time. A start in the past is
			// refused, and the end is not checked.
			if (tmpt0 < System.DateTime.Now.ToUniversalTime())
			{
				TG_MESSAGE.Show(strUpozorneni, strUdalostNemuzeBytNaplanovanaDoMinulosti, strZavrit);
				return;
			}

			// The new order gets the vehicle's ID and plate and the chosen span. FRM.InsertZakazka
			// then handles the edit dialog and the storage.
			bbZAKAZKY item = new bbZAKAZKY();
			item.ID_VOZIDLA = vozidlo.ID_VOZIDLA;
			item.STR_VOZIDLO = vozidlo.SPZ;
			item.CAS_OD = tmpt0;
			item.CAS_DO = tmpt1;

			FRM.InsertZakazka(app, item, this);

			// The vehicle is reloaded whatever the insert dialog returned.
			RefreshSelectedSPZ();
		}

		private void graph_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			firstClicked = true;
		}

		/// <summary>
		/// The item is captured before SelectedObject is cleared, so its vehicle ID is still at
		/// hand for the refresh. Clearing it also keeps the second block from running after the
		/// first.
		/// </summary>
		private void butSmazat_Click(object sender, EventArgs e)
		{
			if (SelectedObject is bbVPlanZakazka)
			{
				// Any answer other than Yes returns before anything is deleted.
				if (TG_MESSAGE.Show(strUpozorneni, strChceteSkutecneOdstranitZakazku, strAno, strNe) != TG_MESSAGE.TG_MESSAGE_RESULT.TG_YES)
					return;

				bbVPlanZakazka item = SelectedObject as bbVPlanZakazka;

				using (bbDBCommander T = app.Database.CreateCommander())
				{
					// DeleteCascade runs on the order object held by the plan item.
					T.DeleteCascade(item.Zakazka);
				}

				SelectedObject = null;

				RefreshByID_VOZIDLA(item.Zakazka.ID_VOZIDLA);
			}

			if (SelectedObject is bbVPlanPlan)
			{
				if (TG_MESSAGE.Show(strUpozorneni, strChceteSkutecneOdstranitRidice, strAno, strNe) != TG_MESSAGE.TG_MESSAGE_RESULT.TG_YES)
					return;

				bbVPlanPlan item = SelectedObject as bbVPlanPlan;

				using (bbDBCommander T = app.Database.CreateCommander())
				{
					T.DeleteCascade(item.Plan);
				}

				SelectedObject = null;

				RefreshByID_VOZIDLA(item.Plan.ID_VOZIDLA);
			}
		}

		private void butAddRidic_Click(object sender, EventArgs e)
		{
			// SelectedVozidlo is read here and twice more below, and every read queries the
			// database again.
			if (SelectedVozidlo == null)
			{
				TG_MESSAGE.Show(strUpozorneni, strNeniVybranoVozidlo, strZavrit);
				return;
			}

			DateTime tmpt0 = selectedTimestart;
			DateTime tmpt1 = selectedTimeend;

			if (SelectedObject != null)
			{
				tmpt0 = SelectedObject.CAS_OD;
				tmpt1 = SelectedObject.CAS_DO;
			}

			if (tmpt0 < System.DateTime.Now.ToUniversalTime())
			{
				TG_MESSAGE.Show(strUpozorneni, strUdalostNemuzeBytNaplanovanaDoMinulosti, strZavrit);
				return;
			}

			try
			{

				// The driver lookup receives the same span that is inserted into the plan.
				bbRIDIC ridic = FRM.GetRidicAktivni(app, 0, tmpt0, tmpt1, this);
				// A null driver, from a cancelled or empty lookup, means nothing is inserted and
				// the plan is not reloaded.
				if (ridic != null)
				{

					bbRIDICI_PLAN item = new bbRIDICI_PLAN();
					item.CAS_OD = tmpt0;
					item.CAS_DO = tmpt1;
					item.ID_RIDICI = ridic.ID_RIDICI;
					item.STR_RIDIC = ridic.STR_RIDIC;
					item.ID_VOZIDLA = SelectedVozidlo.ID_VOZIDLA;
					item.STR_VOZIDLO = SelectedVozidlo.SPZ;
					// The plan row is stored under the current user's web group.
					item.ID_WEBGROUP = app.Uzivatel.ID_WEBGROUP;

					using (bbDBCommander T = app.Database.CreateCommander())
					{
						item.Insert(T);
					}

					// Reloads the vehicle named in the toolbar, which is the vehicle the plan was
					// inserted for.
					plan.RefreshVozidlo(app, text.Text);
					graph.Invalidate();
				}
			}
			catch (Exception ex)
			{
				// Exceptions from the lookup, the insert or the reload are shown with the
				// insert-failure text followed by the exception message.
				TG_MESSAGE.Show(strChyba, strPriVlozeniPlanuNastalaChyba + ex.Message, strZavrit);
			}
		}

		// zakaza data
		void FromDB(long id)
		{
			// Replaces the data list with the rows of order id and prepares them for display.
			using (bbDBCommander T = app.Database.CreateCommander())
			{
				bbZAKAZKY_DATA[] list = bbZAKAZKY_DATA.Load(T, id);
				ydataView.FromObjects(list);
				ydataView.PrepareRows();
			}
		}

		/// <summary>
		/// Reacts only when the object set on the data panel is an order, and loads that order's
		/// data rows. Other objects are ignored.
		/// </summary>
		private void zakazkyData_OnSetControlValue(object control, object workArea, object newObject)
		{
			if (!(newObject is bbZAKAZKY))
				return;

			FromDB((newObject as bbZAKAZKY).ID_ZAKAZKY);
		}

		/// <summary>
		/// All three actions need a selected order. Each one reloads the data list and the order's
		/// bar afterwards.
		/// </summary>
		private void zakazkyData_OnActionInvoked(object control, string actionID, object workArea)
		{
			bbZAKAZKY_DATA data;

			bbVPlanZakazka item = SelectedObject as bbVPlanZakazka;
			if (item == null)
				return;

			// ADDACTION creates a data row with no actual time yet (CAS_SKUT is
			// DateTime.MinValue).
			if (actionID == "ADDACTION")
			{
				bbZAKAZKY_DATA newItem = new bbZAKAZKY_DATA();

				newItem.ID_ZAKAZKY = item.Zakazka.ID_ZAKAZKY;
				// New data is planned at the order's start.
				newItem.CAS_PLAN = item.CAS_OD;
				newItem.CAS_SKUT = DateTime.MinValue;
				
				// The data list and the order's bar are reloaded after the insert dialog, whatever
				// it returned.
				FRM.InsertZakazkaData(app, newItem, this);
				FromDB(newItem.ID_ZAKAZKY);
				RefreshByID_ZAKAZKY(newItem.ID_ZAKAZKY);
			}

			if (actionID == "EDITACTION")
			{
				// Edit and delete act on the row selected in the data list. They return when that
				// row holds no order data.
				data = ydataView.SelectedRow.DataObject as bbZAKAZKY_DATA;
				if (data == null)
					return;

				FRM.EditZakazkaData(app, item.Zakazka.ID_ZAKAZKY, data.ID_ZAKAZKY_DATA, this);
				FromDB(data.ID_ZAKAZKY);
				RefreshByID_ZAKAZKY(data.ID_ZAKAZKY);
			}

			if (actionID == "DELACTION")
			{
				data = ydataView.SelectedRow.DataObject as bbZAKAZKY_DATA;
				if (data == null)
					return;

				using (bbDBCommander T = app.Database.CreateCommander())
				{
					T.DeleteCascade(data);
				}

				FromDB(data.ID_ZAKAZKY);
				RefreshByID_ZAKAZKY(data.ID_ZAKAZKY);
			}
		}

		/// <summary>
		/// Edits the selected order or driver plan through its FRM dialog and then reloads the
		/// order, or the plan's vehicle.
		/// </summary>
		private void butUpravit_Click(object sender, EventArgs e)
		{
			if (selectedObject is bbVPlanZakazka)
			{
				FRM.EditZakazka(app, (selectedObject as bbVPlanZakazka).Zakazka.ID_ZAKAZKY, this);
				RefreshByID_ZAKAZKY((selectedObject as bbVPlanZakazka).Zakazka.ID_ZAKAZKY);
			}

			if (selectedObject is bbVPlanPlan)
			{
				FRM.EditRidiciPlan(app, (selectedObject as bbVPlanPlan).Plan.ID_RIDICI_PLAN, this);
				RefreshByID_VOZIDLA((selectedObject as bbVPlanPlan).Plan.ID_VOZIDLA);
			}

		}

		private void butPridatVozidlo_Click(object sender, EventArgs e)
		{
		}

		private void ctrlFastActionItem1_Click(object sender, EventArgs e)
		{
			// The plan report covers the dragged selection, converted to UTC. The fact report
			// below asks for its own interval.
			bbReport report = new r038ZakazkyPlan(app, this.SelTimeStart.ToUniversalTime(), this.SelTimeEnd.ToUniversalTime());

			using (frmbbReportPreview form = new frmbbReportPreview(report, bbStorage.TemporaryCSVFile))
			{
				form.ShowDialog(this);
			}
		}

		private void ctrlFastActionItem2_Click(object sender, EventArgs e)
		{
			// The selection dialog asks only for an interval. If it is cancelled, no report is
			// built.
			using (frmREPSelect T = new frmREPSelect(app, null, new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.Interval }))
			{
				if (T.ShowDialog() != System.Windows.Forms.DialogResult.OK)
					return;
				
				// T.CASOD and T.CASDO are passed as they come from the dialog, without the UTC
				// conversion used by the plan report.
				bbReport report = new r039ZakazkyFact(app, T.CASOD, T.CASDO);

				using (frmbbReportPreview form = new frmbbReportPreview(report, bbStorage.TemporaryCSVFile))
				{
					form.ShowDialog(this);
				}
			}
		}

		/// <summary>
		/// A double-click on a data row works the same as the Edit action.
		/// </summary>
		private void tableView1_DoubleClick(object sender, EventArgs e)
		{
			zakazkyData_OnActionInvoked( null, "EDITACTION", null);
		}

		/// <summary>
		/// The 24-hour view also resets vertical scrolling. The 7-day view keeps it.
		/// </summary>
		private void ctrlFastActionItem4_Click(object sender, EventArgs e)
		{
			centerY = 0;
			// Shows from one day before now to one day after.
			graph.SetRange(System.DateTime.Now.AddDays(-1.0), System.DateTime.Now.AddDays(1.0), 10);
		}

		private void ctrlFastActionItem3_Click(object sender, EventArgs e)
		{
			// Shows from seven days before now to one day after.
			graph.SetRange(System.DateTime.Now.AddDays(-7.0), System.DateTime.Now.AddDays(1.0), 10);
		}

		/// <summary>
		/// Created by the designer code. Dispose releases it only when it exists.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStrip toolStrip;
		public System.Windows.Forms.ToolStripButton butAccept;
		public System.Windows.Forms.ToolStripButton butCancel;
		public System.Windows.Forms.ToolStripSeparator sepSearch;
		private System.Windows.Forms.Panel panelSpacer;
		/// <summary>
		/// The timeline control. It raises PaintToGraphics and the mouse events this form handles.
		/// </summary>
		private bbTimeGraph graph;
		private System.Windows.Forms.ToolStripLabel labelSPZ;
		/// <summary>
		/// The plate box. Its text selects the current vehicle for the toolbar actions and the
		/// highlight band.
		/// </summary>
		private System.Windows.Forms.ToolStripTextBox text;
		public System.Windows.Forms.ToolStripButton butPridatZakazku;
		public System.Windows.Forms.ToolStripButton butSmazat;
		public System.Windows.Forms.ToolStripButton butAddRidic;
		/// <summary>
		/// Detail panel for a selected order, hidden at start and shown by the SelectedObject
		/// setter.
		/// </summary>
		private FastIICollapsePanel zakazky;
		private ctrlFastIIDatetime zakazkaCasOd;
		private ctrlFastIIDatetime zakazkaCasDo;
		private ctrlFastIIText zakazkaText1;
		private ctrlFastIIText zakazkaText2;
		private ctrlFastIIPanel zakazkyData;
		/// <summary>
		/// Data rows of the selected order, filled by FromDB.
		/// </summary>
		private FastIITreeList ydataView;
		/// <summary>
		/// Detail panel for a selected driver plan. It shows the driver loaded by ID_RIDICI.
		/// </summary>
		private FastIICollapsePanel ridiciplan;
		private ctrlFastIIText ridicText1;
		private ctrlFastIIText ridicText2;
		private ctrlFastIIText ridicText3;
		private ctrlFastIIText ridicText4;
		private ctrlFastIIText ridicText5;
		public System.Windows.Forms.ToolStripButton butUpravit;
		private System.Windows.Forms.ToolStripSeparator sepTisk;
		private System.Windows.Forms.ToolStripDropDownButton butTisk;
		private System.Windows.Forms.ToolStripMenuItem ctrlFastActionItem1;
		private System.Windows.Forms.ToolStripMenuItem ctrlFastActionItem2;
		private System.Windows.Forms.ToolStripDropDownButton butRozsah;
		private System.Windows.Forms.ToolStripMenuItem ctrlFastActionItem4;
		private System.Windows.Forms.ToolStripSeparator sepZakazky;
		private System.Windows.Forms.ToolStripMenuItem ctrlFastActionItem3;

		/// <summary>
		/// Disposes the designer container before the base form releases its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds all the controls and wires their events. The graph's PaintToGraphics is bound to
		/// the Paint(Graphics) overload, and the data panel's action IDs ADDACTION, EDITACTION and
		/// DELACTION match those tested in zakazkyData_OnActionInvoked. Controls are added with the
		/// graph first and the tool strip last. Docking places the last-added controls first, so
		/// the tool strip and spacer take the top, the two detail panels the bottom, and the graph
		/// fills what remains.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlanovaniVozidel));
			ctrlFastActionItem actionAdd = new ctrlFastActionItem();
			ctrlFastActionItem actionEdit = new ctrlFastActionItem();
			ctrlFastActionItem actionDel = new ctrlFastActionItem();
			FastTreeListHeaderColumn column1 = new FastTreeListHeaderColumn();
			FastTreeListHeaderColumn column2 = new FastTreeListHeaderColumn();
			FastTreeListHeaderColumn column3 = new FastTreeListHeaderColumn();
			FastTreeListHeaderColumn column4 = new FastTreeListHeaderColumn();
			FastTreeListHeaderColumn column5 = new FastTreeListHeaderColumn();
			FastTreeListHeaderColumn column6 = new FastTreeListHeaderColumn();
			FastTreeListHeaderColumn column7 = new FastTreeListHeaderColumn();
			this.zakazky = new FastIICollapsePanel();
			this.zakazkaText1 = new ctrlFastIIText();
			this.zakazkaCasOd = new ctrlFastIIDatetime();
			this.zakazkaCasDo = new ctrlFastIIDatetime();
			this.zakazkaText2 = new ctrlFastIIText();
			this.zakazkyData = new ctrlFastIIPanel();
			this.ydataView = new FastIITreeList();
			this.ridiciplan = new FastIICollapsePanel();
			this.ridicText1 = new ctrlFastIIText();
			this.ridicText2 = new ctrlFastIIText();
			this.ridicText3 = new ctrlFastIIText();
			this.ridicText4 = new ctrlFastIIText();
			this.ridicText5 = new ctrlFastIIText();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.butAccept = new System.Windows.Forms.ToolStripButton();
			this.butCancel = new System.Windows.Forms.ToolStripButton();
			this.sepSearch = new System.Windows.Forms.ToolStripSeparator();
			this.butRozsah = new System.Windows.Forms.ToolStripDropDownButton();
			this.ctrlFastActionItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.ctrlFastActionItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.labelSPZ = new System.Windows.Forms.ToolStripLabel();
			this.text = new System.Windows.Forms.ToolStripTextBox();
			this.sepZakazky = new System.Windows.Forms.ToolStripSeparator();
			this.butPridatZakazku = new System.Windows.Forms.ToolStripButton();
			this.butAddRidic = new System.Windows.Forms.ToolStripButton();
			this.butUpravit = new System.Windows.Forms.ToolStripButton();
			this.butSmazat = new System.Windows.Forms.ToolStripButton();
			this.sepTisk = new System.Windows.Forms.ToolStripSeparator();
			this.butTisk = new System.Windows.Forms.ToolStripDropDownButton();
			this.ctrlFastActionItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.ctrlFastActionItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.panelSpacer = new System.Windows.Forms.Panel();
			this.graph = new bbTimeGraph();
			this.zakazky.Panel.SuspendLayout();
			this.zakazky.SuspendLayout();
			this.zakazkyData.Panel.SuspendLayout();
			this.zakazkyData.SuspendLayout();
			this.ridiciplan.Panel.SuspendLayout();
			this.ridiciplan.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// zakazky
			// 
			this.zakazky.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.zakazky.Header.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.zakazky.Header.Image = ((System.Drawing.Image)(resources.GetObject("zakazky.Header.Image")));
			this.zakazky.Header.Name = "Header";
			this.zakazky.Header.TabIndex = 0;
			this.zakazky.Header.Text = "Zakázka";
			this.zakazky.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("zakazky.Header.ValidationImage")));
			this.zakazky.LastOpenedHeight = 200;
			this.zakazky.Location = new System.Drawing.Point(8, 491);
			this.zakazky.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.zakazky.Name = "zakazky";
			this.zakazky.Panel.Controls.Add(this.zakazkaText1);
			this.zakazky.Panel.Controls.Add(this.zakazkaCasOd);
			this.zakazky.Panel.Controls.Add(this.zakazkaCasDo);
			this.zakazky.Panel.Controls.Add(this.zakazkaText2);
			this.zakazky.Panel.Controls.Add(this.zakazkyData);
			this.zakazky.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.zakazky.Panel.FastLayout = true;
			this.zakazky.Panel.Location = new System.Drawing.Point(0, 34);
			this.zakazky.Panel.Margin = new System.Windows.Forms.Padding(2);
			this.zakazky.Panel.Name = "Panel";
			this.zakazky.Panel.Padding = new System.Windows.Forms.Padding(5);
			this.zakazky.Panel.Size = new System.Drawing.Size(1076, 168);
			this.zakazky.Panel.TabIndex = 2;
			this.zakazky.Panel.UpdateParentWindowClientHeight = false;
			this.zakazky.Size = new System.Drawing.Size(1076, 205);
			this.zakazky.TabIndex = 10;
			this.zakazky.Visible = false;
			// 
			// zakazkaText1
			// 
			this.zakazkaText1.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY";
			this.zakazkaText1.DataConnection.PropertyName = "ID_ZAKAZKY";
			this.zakazkaText1.Location = new System.Drawing.Point(7, 7);
			this.zakazkaText1.Name = "zakazkaText1";
			this.zakazkaText1.ReadOnly = true;
			this.zakazkaText1.Size = new System.Drawing.Size(72, 34);
			this.zakazkaText1.TabIndex = 2;
			this.zakazkaText1.ValidationState = true;
			this.zakazkaText1.Value = "";
			// 
			// zakazkaCasOd
			// 
			this.zakazkaCasOd.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY";
			this.zakazkaCasOd.DataConnection.PropertyName = "CAS_OD";
			this.zakazkaCasOd.Location = new System.Drawing.Point(83, 7);
			this.zakazkaCasOd.Name = "zakazkaCasOd";
			this.zakazkaCasOd.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
			this.zakazkaCasOd.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.zakazkaCasOd.ReadOnly = true;
			this.zakazkaCasOd.Size = new System.Drawing.Size(96, 36);
			this.zakazkaCasOd.TabIndex = 0;
			this.zakazkaCasOd.ValidationState = true;
			this.zakazkaCasOd.Value = new System.DateTime(1989, 12, 31, 23, 0, 0, 0);
			// 
			// zakazkaCasDo
			// 
			this.zakazkaCasDo.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY";
			this.zakazkaCasDo.DataConnection.PropertyName = "CAS_DO";
			this.zakazkaCasDo.Location = new System.Drawing.Point(183, 7);
			this.zakazkaCasDo.Name = "zakazkaCasDo";
			this.zakazkaCasDo.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
			this.zakazkaCasDo.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.zakazkaCasDo.ReadOnly = true;
			this.zakazkaCasDo.Size = new System.Drawing.Size(96, 36);
			this.zakazkaCasDo.TabIndex = 1;
			this.zakazkaCasDo.ValidationState = true;
			this.zakazkaCasDo.Value = new System.DateTime(1989, 12, 31, 23, 0, 0, 0);
			// 
			// zakazkaText2
			// 
			this.zakazkaText2.AutoWidth = true;
			this.zakazkaText2.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY";
			this.zakazkaText2.DataConnection.PropertyName = "POZNAMKA";
			this.zakazkaText2.LineEnd = true;
			this.zakazkaText2.Location = new System.Drawing.Point(283, 7);
			this.zakazkaText2.Name = "zakazkaText2";
			this.zakazkaText2.ReadOnly = true;
			this.zakazkaText2.Size = new System.Drawing.Size(786, 34);
			this.zakazkaText2.TabIndex = 3;
			this.zakazkaText2.ValidationState = true;
			this.zakazkaText2.Value = "";
			// 
			// zakazkyData
			// 
			actionAdd.Caption = "Přidat";
			actionAdd.ID = "ADDACTION";
			actionAdd.Image = ((System.Drawing.Image)(resources.GetObject("actionAdd.Image")));
			actionAdd.Visible = true;
			actionEdit.Caption = "Upravit";
			actionEdit.ID = "EDITACTION";
			actionEdit.Image = ((System.Drawing.Image)(resources.GetObject("actionEdit.Image")));
			actionEdit.Visible = true;
			actionDel.Caption = "Odstranit";
			actionDel.ID = "DELACTION";
			actionDel.Image = ((System.Drawing.Image)(resources.GetObject("actionDel.Image")));
			actionDel.Visible = true;
			this.zakazkyData.Actions.Add(actionAdd);
			this.zakazkyData.Actions.Add(actionEdit);
			this.zakazkyData.Actions.Add(actionDel);
			this.zakazkyData.AutoWidth = true;
			this.zakazkyData.Caption.Caption = "Data zakázky";
			this.zakazkyData.Caption.Used = true;
			this.zakazkyData.ControlHeight = 100;
			this.zakazkyData.Location = new System.Drawing.Point(7, 47);
			this.zakazkyData.Margin = new System.Windows.Forms.Padding(2);
			this.zakazkyData.Name = "zakazkyData";
			this.zakazkyData.Panel.Controls.Add(this.ydataView);
			this.zakazkyData.Panel.FastLayout = false;
			this.zakazkyData.Panel.Location = new System.Drawing.Point(0, 14);
			this.zakazkyData.Panel.Name = "Panel";
			this.zakazkyData.Panel.Size = new System.Drawing.Size(1036, 100);
			this.zakazkyData.Panel.TabIndex = 1;
			this.zakazkyData.Panel.UpdateParentWindowClientHeight = false;
			this.zakazkyData.Size = new System.Drawing.Size(1062, 114);
			this.zakazkyData.TabIndex = 3;
			this.zakazkyData.Text = "zakazkyData";
			this.zakazkyData.ValidationState = true;
			this.zakazkyData.OnSetControlValue += new FastIIOnSetControlValue(this.zakazkyData_OnSetControlValue);
			this.zakazkyData.OnActionInvoked += new FastIIActionInvoked(this.zakazkyData_OnActionInvoked);
			// 
			// ydataView
			// 
			this.ydataView.BackColor = System.Drawing.SystemColors.InactiveBorder;
			column1.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY_DATA";
			column1.DataConnection.PropertyName = "CAS_PLAN";
			column1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
			column1.DateTimeToLocalTime = true;
			column2.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY_DATA";
			column2.DataConnection.PropertyName = "TYP";
			column2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
			column3.Caption.Used = true;
			column3.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY_DATA";
			column3.DataConnection.PropertyName = "MNOZSTVI";
			column3.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
			column3.MeasureValue.MeasureValue = "ks";
			column3.MeasureValue.Used = true;
			column4.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY_DATA";
			column4.DataConnection.PropertyName = "CAS_SKUT";
			column4.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
			column4.DateTimeNullHide = true;
			column4.DateTimeToLocalTime = true;
			column5.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY_DATA";
			column5.DataConnection.PropertyName = "MISTO";
			column5.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
			column6.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY_DATA";
			column6.DataConnection.PropertyName = "STAV";
			column6.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
			column7.Autosize = true;
			column7.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbZAKAZKY_DATA";
			column7.DataConnection.PropertyName = "POPIS";
			column7.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
			this.ydataView.Columns = new FastTreeListHeaderColumn[] { column1, column2, column3, column4, column5, column6, column7 };
			this.ydataView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ydataView.DoubleClickedRow = false;
			this.ydataView.Location = new System.Drawing.Point(0, 0);
			this.ydataView.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.ydataView.Name = "ydataView";
			this.ydataView.RowHeight = 16;
			this.ydataView.SelectedIndex = 0;
			this.ydataView.Size = new System.Drawing.Size(1036, 100);
			this.ydataView.TabIndex = 0;
			this.ydataView.UseFilter = false;
			this.ydataView.DoubleClick += new System.EventHandler(this.tableView1_DoubleClick);
			// 
			// ridiciplan
			// 
			this.ridiciplan.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ridiciplan.Header.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ridiciplan.Header.Image = ((System.Drawing.Image)(resources.GetObject("ridiciplan.Header.Image")));
			this.ridiciplan.Header.Name = "Header";
			this.ridiciplan.Header.TabIndex = 0;
			this.ridiciplan.Header.Text = "Řidič";
			this.ridiciplan.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("ridiciplan.Header.ValidationImage")));
			this.ridiciplan.LastOpenedHeight = 200;
			this.ridiciplan.Location = new System.Drawing.Point(8, 368);
			this.ridiciplan.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.ridiciplan.Name = "ridiciplan";
			this.ridiciplan.Panel.Controls.Add(this.ridicText1);
			this.ridiciplan.Panel.Controls.Add(this.ridicText2);
			this.ridiciplan.Panel.Controls.Add(this.ridicText3);
			this.ridiciplan.Panel.Controls.Add(this.ridicText4);
			this.ridiciplan.Panel.Controls.Add(this.ridicText5);
			this.ridiciplan.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.ridiciplan.Panel.FastLayout = true;
			this.ridiciplan.Panel.Location = new System.Drawing.Point(0, 34);
			this.ridiciplan.Panel.Margin = new System.Windows.Forms.Padding(2);
			this.ridiciplan.Panel.Name = "Panel";
			this.ridiciplan.Panel.Padding = new System.Windows.Forms.Padding(5);
			this.ridiciplan.Panel.Size = new System.Drawing.Size(1076, 86);
			this.ridiciplan.Panel.TabIndex = 2;
			this.ridiciplan.Panel.UpdateParentWindowClientHeight = false;
			this.ridiciplan.Size = new System.Drawing.Size(1076, 123);
			this.ridiciplan.TabIndex = 11;
			this.ridiciplan.Visible = false;
			// 
			// ridicText1
			// 
			this.ridicText1.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbRIDIC";
			this.ridicText1.DataConnection.PropertyName = "ID_RIDICI";
			this.ridicText1.Location = new System.Drawing.Point(7, 7);
			this.ridicText1.Name = "ridicText1";
			this.ridicText1.ReadOnly = true;
			this.ridicText1.Size = new System.Drawing.Size(72, 34);
			this.ridicText1.TabIndex = 1;
			this.ridicText1.ValidationState = true;
			this.ridicText1.Value = "";
			// 
			// ridicText2
			// 
			this.ridicText2.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbRIDIC";
			this.ridicText2.DataConnection.PropertyName = "STR_RIDIC";
			this.ridicText2.Location = new System.Drawing.Point(83, 7);
			this.ridicText2.Name = "ridicText2";
			this.ridicText2.ReadOnly = true;
			this.ridicText2.Size = new System.Drawing.Size(72, 34);
			this.ridicText2.TabIndex = 3;
			this.ridicText2.ValidationState = true;
			this.ridicText2.Value = "";
			// 
			// ridicText3
			// 
			this.ridicText3.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbRIDIC";
			this.ridicText3.DataConnection.PropertyName = "JMENO";
			this.ridicText3.Location = new System.Drawing.Point(159, 7);
			this.ridicText3.Name = "ridicText3";
			this.ridicText3.ReadOnly = true;
			this.ridicText3.Size = new System.Drawing.Size(72, 34);
			this.ridicText3.TabIndex = 0;
			this.ridicText3.ValidationState = true;
			this.ridicText3.Value = "";
			// 
			// ridicText4
			// 
			this.ridicText4.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbRIDIC";
			this.ridicText4.DataConnection.PropertyName = "PRIJMENI";
			this.ridicText4.LineEnd = true;
			this.ridicText4.Location = new System.Drawing.Point(235, 7);
			this.ridicText4.Name = "ridicText4";
			this.ridicText4.ReadOnly = true;
			this.ridicText4.Size = new System.Drawing.Size(72, 34);
			this.ridicText4.TabIndex = 2;
			this.ridicText4.ValidationState = true;
			this.ridicText4.Value = "";
			// 
			// ridicText5
			// 
			this.ridicText5.AutoWidth = true;
			this.ridicText5.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbRIDIC";
			this.ridicText5.DataConnection.PropertyName = "POZNAMKA";
			this.ridicText5.Location = new System.Drawing.Point(7, 45);
			this.ridicText5.Name = "ridicText5";
			this.ridicText5.ReadOnly = true;
			this.ridicText5.Size = new System.Drawing.Size(1062, 34);
			this.ridicText5.TabIndex = 5;
			this.ridicText5.ValidationState = true;
			this.ridicText5.Value = "";
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.butAccept,
				this.butCancel,
				this.sepSearch,
				this.butRozsah,
				this.labelSPZ,
				this.text,
				this.sepZakazky,
				this.butPridatZakazku,
				this.butAddRidic,
				this.butUpravit,
				this.butSmazat,
				this.sepTisk,
				this.butTisk});
			this.toolStrip.Location = new System.Drawing.Point(8, 8);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(1076, 31);
			this.toolStrip.TabIndex = 7;
			// 
			// butAccept
			// 
			this.butAccept.AutoToolTip = false;
			this.butAccept.Image = ((System.Drawing.Image)(resources.GetObject("butAccept.Image")));
			this.butAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.butAccept.Name = "butAccept";
			this.butAccept.Size = new System.Drawing.Size(95, 28);
			this.butAccept.Text = "Potvrdit";
			this.butAccept.Click += new System.EventHandler(this.butAccept_Click);
			// 
			// butCancel
			// 
			this.butCancel.AutoToolTip = false;
			this.butCancel.Image = ((System.Drawing.Image)(resources.GetObject("butCancel.Image")));
			this.butCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(65, 28);
			this.butCancel.Text = "Zavřít";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// sepSearch
			// 
			this.sepSearch.Name = "sepSearch";
			this.sepSearch.Size = new System.Drawing.Size(6, 31);
			// 
			// butRozsah
			// 
			this.butRozsah.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butRozsah.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ctrlFastActionItem4,
				this.ctrlFastActionItem3});
			this.butRozsah.Image = ((System.Drawing.Image)(resources.GetObject("butRozsah.Image")));
			this.butRozsah.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.butRozsah.Name = "butRozsah";
			this.butRozsah.Size = new System.Drawing.Size(37, 28);
			this.butRozsah.Text = "butRozsah";
			// 
			// ctrlFastActionItem4
			// 
			this.ctrlFastActionItem4.Image = ((System.Drawing.Image)(resources.GetObject("ctrlFastActionItem4.Image")));
			this.ctrlFastActionItem4.Name = "ctrlFastActionItem4";
			this.ctrlFastActionItem4.Size = new System.Drawing.Size(184, 30);
			this.ctrlFastActionItem4.Text = "24 hodin";
			this.ctrlFastActionItem4.Click += new System.EventHandler(this.ctrlFastActionItem4_Click);
			// 
			// ctrlFastActionItem3
			// 
			this.ctrlFastActionItem3.Image = ((System.Drawing.Image)(resources.GetObject("ctrlFastActionItem3.Image")));
			this.ctrlFastActionItem3.Name = "ctrlFastActionItem3";
			this.ctrlFastActionItem3.Size = new System.Drawing.Size(184, 30);
			this.ctrlFastActionItem3.Text = "7 dní";
			this.ctrlFastActionItem3.Click += new System.EventHandler(this.ctrlFastActionItem3_Click);
			// 
			// labelSPZ
			// 
			this.labelSPZ.Name = "labelSPZ";
			this.labelSPZ.Size = new System.Drawing.Size(51, 28);
			this.labelSPZ.Text = "SPZ:";
			// 
			// text
			// 
			this.text.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.text.Name = "text";
			this.text.Size = new System.Drawing.Size(80, 31);
			// 
			// sepZakazky
			// 
			this.sepZakazky.Name = "sepZakazky";
			this.sepZakazky.Size = new System.Drawing.Size(6, 31);
			// 
			// butPridatZakazku
			// 
			this.butPridatZakazku.AutoToolTip = false;
			this.butPridatZakazku.Image = ((System.Drawing.Image)(resources.GetObject("butPridatZakazku.Image")));
			this.butPridatZakazku.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.butPridatZakazku.Name = "butPridatZakazku";
			this.butPridatZakazku.Size = new System.Drawing.Size(110, 28);
			this.butPridatZakazku.Text = "Přidat zakázku";
			this.butPridatZakazku.Click += new System.EventHandler(this.butPridatZakazku_Click);
			// 
			// butAddRidic
			// 
			this.butAddRidic.AutoToolTip = false;
			this.butAddRidic.Image = ((System.Drawing.Image)(resources.GetObject("butAddRidic.Image")));
			this.butAddRidic.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.butAddRidic.Name = "butAddRidic";
			this.butAddRidic.Size = new System.Drawing.Size(98, 28);
			this.butAddRidic.Text = "Přidat řidiče";
			this.butAddRidic.Click += new System.EventHandler(this.butAddRidic_Click);
			// 
			// butUpravit
			// 
			this.butUpravit.AutoToolTip = false;
			this.butUpravit.Image = ((System.Drawing.Image)(resources.GetObject("butUpravit.Image")));
			this.butUpravit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.butUpravit.Name = "butUpravit";
			this.butUpravit.Size = new System.Drawing.Size(73, 28);
			this.butUpravit.Text = "Upravit";
			this.butUpravit.Click += new System.EventHandler(this.butUpravit_Click);
			// 
			// butSmazat
			// 
			this.butSmazat.AutoToolTip = false;
			this.butSmazat.Image = ((System.Drawing.Image)(resources.GetObject("butSmazat.Image")));
			this.butSmazat.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.butSmazat.Name = "butSmazat";
			this.butSmazat.Size = new System.Drawing.Size(73, 28);
			this.butSmazat.Text = "Smazat";
			this.butSmazat.Click += new System.EventHandler(this.butSmazat_Click);
			// 
			// sepTisk
			// 
			this.sepTisk.Name = "sepTisk";
			this.sepTisk.Size = new System.Drawing.Size(6, 31);
			// 
			// butTisk
			// 
			this.butTisk.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ctrlFastActionItem2,
				this.ctrlFastActionItem1});
			this.butTisk.Image = ((System.Drawing.Image)(resources.GetObject("butTisk.Image")));
			this.butTisk.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.butTisk.Name = "butTisk";
			this.butTisk.Size = new System.Drawing.Size(65, 28);
			this.butTisk.Text = "Tisk";
			// 
			// ctrlFastActionItem2
			// 
			this.ctrlFastActionItem2.Name = "ctrlFastActionItem2";
			this.ctrlFastActionItem2.Size = new System.Drawing.Size(172, 22);
			this.ctrlFastActionItem2.Text = "Zakázky - skutečnost";
			this.ctrlFastActionItem2.Click += new System.EventHandler(this.ctrlFastActionItem2_Click);
			// 
			// ctrlFastActionItem1
			// 
			this.ctrlFastActionItem1.Name = "ctrlFastActionItem1";
			this.ctrlFastActionItem1.Size = new System.Drawing.Size(172, 22);
			this.ctrlFastActionItem1.Text = "Zakázky - plán";
			this.ctrlFastActionItem1.Click += new System.EventHandler(this.ctrlFastActionItem1_Click);
			// 
			// panelSpacer
			// 
			this.panelSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSpacer.Location = new System.Drawing.Point(8, 39);
			this.panelSpacer.Name = "panelSpacer";
			this.panelSpacer.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
			this.panelSpacer.Size = new System.Drawing.Size(1076, 8);
			this.panelSpacer.TabIndex = 8;
			// 
			// graph
			// 
			this.graph.BackColor = System.Drawing.Color.LightSlateGray;
			this.graph.DayColor = System.Drawing.Color.Yellow;
			this.graph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.graph.GraphTop = 0F;
			this.graph.HourColor = System.Drawing.Color.White;
			this.graph.Location = new System.Drawing.Point(8, 47);
			this.graph.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.graph.MonthColor = System.Drawing.Color.Lime;
			this.graph.Name = "graph";
			this.graph.ScaleX = 52225069637.883011D;
			this.graph.SelectionColor = System.Drawing.Color.White;
			this.graph.SelectionLineColor = System.Drawing.Color.Lime;
			this.graph.SelectionStartColor = System.Drawing.Color.Silver;
			this.graph.Size = new System.Drawing.Size(1076, 321);
			this.graph.TabIndex = 9;
			this.graph.Translate = 636513552000000000D;
			this.graph.ViewTranslate = -538D;
			this.graph.WeekColor = System.Drawing.Color.Lime;
			this.graph.YearColor = System.Drawing.Color.Silver;
			this.graph.PaintToGraphics += new bbTimeGraph.OnPaintToGraphics(this.Paint);
			this.graph.DoubleClick += new System.EventHandler(this.graph_DoubleClick);
			this.graph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graph_MouseDown);
			this.graph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.graph_MouseMove);
			this.graph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.graph_MouseUp);
			// 
			// frmPlanovaniVozidel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(1092, 704);
			this.Controls.Add(this.graph);
			this.Controls.Add(this.ridiciplan);
			this.Controls.Add(this.zakazky);
			this.Controls.Add(this.panelSpacer);
			this.Controls.Add(this.toolStrip);
			this.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmPlanovaniVozidel";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ShowInTaskbar = false;
			this.Text = "Plánování vozidel";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.zakazky.Panel.ResumeLayout(false);
			this.zakazky.Panel.PerformLayout();
			this.zakazky.ResumeLayout(false);
			this.zakazkyData.Panel.ResumeLayout(false);
			this.zakazkyData.ResumeLayout(false);
			this.zakazkyData.PerformLayout();
			this.ridiciplan.Panel.ResumeLayout(false);
			this.ridiciplan.Panel.PerformLayout();
			this.ridiciplan.ResumeLayout(false);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
