/*
 * Builds and lays out printable reports as a tree of bbReportItem nodes, each holding a designed
 * rectangle, an alignment, padding, a frame and an ordered child list with a Parent back-link.
 * Absolute rectangles are recomputed on every call: an item asks its parent's GetChildRect for the
 * area that earlier docked siblings leave, then applies its own alignment, so child order decides
 * layout. bbReportPages fills a build page by cloning named template blocks (BlockAdd, then
 * BlockSetValue on the active block), and Prepare flows those blocks onto page documents, opening
 * a new page whenever CanPlaceItem fails. Items serialize themselves as key/value pairs through
 * bbPropStreamFormatter, with nested frame, padding and children written inline after marker keys.
 * bbReportParams is a small name/value list.
 */
using d;
using lornerex.IO;
using lornerex.Libs.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace lornerex.Libs.Report
{
    using Graphics = System.Drawing.Graphics;
    #region Item

    /// <summary>
    /// Base node of the report tree. Layout code adds mPreparedSizes to mPosition component by
    /// component, so PrepareSizes can grow an item without changing its designed size.
    /// </summary>
    [Serializable()]
	public class bbReportItem : ICloneable
	{
		/// <summary>
		/// Docking modes read by GetItemRect and GetChildRect. Left, Top, Right and Bottom dock
		/// against the area left by earlier siblings and use up part of it. Fill takes whatever
		/// remains. ClientNone is an offset from that remaining area. None is an offset from the
		/// parent's full item rectangle.
		/// </summary>
		public enum bbReportItemAlign
		{
			None,
            ClientNone,
			Left,
			Top,
			Right,
			Bottom,
			Fill
		}
		bbReportItemAlign	mAlign;

		#region Locked 
        
        /// <summary>
        /// When ActiveHighlights is on, Paint overlays items with this flag set in a
        /// half-transparent ActiveColor.
        /// </summary>
        bool		mActive;
        /// <summary>
        /// Set by AddItem, CloneReferences and LoadFromStream. A null value marks a root, which
        /// GetItemRect positions absolutely and which ends the walks in GetDocument, IsUniqueName
        /// and GetFullPath.
        /// </summary>
        public bbReportItem Parent		= null;

        /// <summary>
        /// OptionalField lets serialized data that lacks this field still deserialize. A non-empty
        /// value makes bbReportPages.BuildChildPage copy the item onto each following page.
        /// </summary>
        [OptionalField]
        string mLockID = string.Empty;

		#endregion

        #region Хранимые переменные
        /// <summary>
        /// Designed geometry. Every property setter rounds it to one decimal. For docked items only
        /// the width or the height is used.
        /// </summary>
        protected RectangleF mPosition = new RectangleF(0, 0, 10, 5);
        /// <summary>
        /// Extra offset and size added on top of mPosition wherever the layout reads a size. The
        /// base PrepareSizes resets it to zero.
        /// </summary>
        protected RectangleF mPreparedSizes    = new RectangleF(0, 0, 0, 0);
        /// <summary>
        /// Table cell coordinates used by export and shown as a label by PaintDesignTime.
        /// </summary>
        int     mExportX;
        int     mExportY;

        bool mExportEnabled        = false;               // Выводится ли элемент в таблицу при экспорте
		protected bbReportPadding	mPadding		= new bbReportPadding();		            // Внутренние поля
		/// <summary>
		/// SetUniqueName treats a name equal to this initial dp.큦() value as one that must be
		/// replaced.
		/// </summary>
		string						mName			= dp.큦();		                            // Имя элемента
		/// <summary>
		/// Children in layout order. GetChildRect walks them in this order and Paint draws them in
		/// this order, so later children appear over earlier ones.
		/// </summary>
		protected ArrayList			mItems			= new ArrayList();			                // Под-элементы
		bbReportItemFrame			mFrame			= new bbReportItemFrame();
        #endregion

        #region Конструкторы
        #endregion

        #region ICloneable
        #region CloneReference

        /// <summary>
        /// Completes a MemberwiseClone. It gives dest its own frame, padding and child list so that
        /// edits to the copy do not reach the source. With clonesubitems false the copy has no
        /// children. With true, each child is deep-cloned and re-parented to dest. The copy's own
        /// Parent still points at the source's parent until a caller adds it elsewhere.
        /// </summary>
        public virtual void CloneReferences(object obj, bool clonesubitems)
		{
			// obj must be a bbReportItem; otherwise dest is null and the next line throws
			// NullReferenceException.
			bbReportItem dest = obj as bbReportItem;

			dest.mFrame			= mFrame.Clone() as bbReportItemFrame;
			dest.mName			= mName.Clone() as string;
			dest.mPadding		= mPadding.Clone() as bbReportPadding;

            // MemberwiseClone shares the source's ArrayList, so without this new list, adding
            // children to the copy would also add them to the source.
            dest.mItems = new ArrayList();
                        
                        if (clonesubitems)
                        {
                            foreach (bbReportItem i in this.mItems)
                            {
                                bbReportItem newitem = i.Clone() as bbReportItem;
                                // Re-parenting makes the cloned child's GetItemRect resolve
                                // against the copy rather than the source.
                                newitem.Parent = dest;
                                
                                dest.mItems.Add(newitem);
                            }
                        }
        }

        #endregion
        #region ICloneable

        #endregion
        #endregion

        #region Локализация
        /// <summary>
        /// Локализация
        /// </summary>
        /// <param name="reptype"></param>
        /// <param name="code"></param>
        public void LocalizeItems(Type reptype, string code)
        {
            // Depth-first over the whole subtree. Each child that implements IbbReportLocalizable
            // localizes itself, then its own children are visited. The item this is called on is
            // not localized itself.
            foreach (bbReportItem i in Items)
            {
                if (i is IbbReportLocalizable)
                {
                    (i as IbbReportLocalizable).Localize(reptype, code);
                }
                i.LocalizeItems(reptype, code);
            }
        }
        #endregion

        public string LockID
        {
            get { return mLockID; }
            set { mLockID = value; }
        }

        /// <summary>
        /// Deep copy including every descendant. It returns object, so callers cast.
        /// </summary>
        public object Clone()
        {
            object res = this.MemberwiseClone();

            CloneReferences(res, true);

            return res;
        }

        /// <summary>
        /// bbReportPages calls this with false to get empty page shells from the template and from
        /// earlier pages.
        /// </summary>
        public object Clone(bool clonesubitems)
        {
            object res = this.MemberwiseClone();

            CloneReferences(res, clonesubitems);

            return res;
        }
        

		#region Методы
		/// <summary>
		/// Rounds each component to one decimal, e.g. X 12.34 becomes 12.3 and Width 7.06 becomes
		/// 7.1.
		/// </summary>
		public void RoundPosition()
		{
			mPosition.X			= (float)System.Math.Round(mPosition.X,		1);
			mPosition.Y			= (float)System.Math.Round(mPosition.Y,		1);
			mPosition.Width		= (float)System.Math.Round(mPosition.Width, 1);
			mPosition.Height	= (float)System.Math.Round(mPosition.Height,	1);
		}


		/// <summary>
		/// Moves the top-left corner while the bottom-right corner stays put. For example, X=10,
		/// W=50 and addx=5 give X=15, W=45, so the right edge stays at 60.
		/// </summary>
		public void MoveLT(float addx, float addy)
		{
			mPosition.X		+= addx;
			mPosition.Y		+= addy;

			mPosition.Width -= addx;
			mPosition.Height -= addy;

			RoundPosition();
		}

		/// <summary>
		/// Moves only the bottom-right corner; X and Y are unchanged.
		/// </summary>
		public void MoveRB(float addx, float addy)
		{
            mPosition.Width += addx;
            mPosition.Height += addy;

			RoundPosition();
		}

        /// <summary>
        /// Shifts the item without resizing it.
        /// </summary>
        public void Move(float addx, float addy)
        {
            mPosition.X += addx;
            mPosition.Y += addy;

            RoundPosition();
        }


		/// <summary>
		/// Designer hit test that returns the deepest item under the point, or null when the point
		/// lies outside this item. All children are asked; if several report a hit, the last one in
		/// mItems wins, which matches paint order. Only when no child hits does the item test
		/// itself, writing LT, RB or MOVE into touchMode. touchMode is only written alongside a
		/// non-null result, so it always belongs to the returned item.
		/// </summary>
		public bbReportItem TouchItem(PointF touchPoint, ref bbReportTouchMode touchMode)
		{
			bbReportItem res	= null;

			// Если касание не на элементе, то пропускаем
            if (!this.GetItemRect().Contains(touchPoint))
            {
				return null;
            }

			// Ищущем в каждом из под-элемкентов
			if (mItems != null)
			{
				foreach (bbReportItem i in mItems)
				{
					bbReportItem touch = i.TouchItem(touchPoint, ref touchMode);
					if (touch != null)
						res = touch;
				}
			}

			// Если в подэлементе нет, то срабатываем на себя
			if (res == null)
			{
				// The handles lie inside the body, so they are tested before it. On an item
				// smaller than two button sizes the handles overlap, and LT wins.
				if (GetLTRect().Contains(touchPoint))
				{
					touchMode = bbReportTouchMode.LT;
					return this;
				}
				else
				if (GetRBRect().Contains(touchPoint))
				{
					touchMode = bbReportTouchMode.RB;
					return this;
				}
				else
				if (GetItemRect().Contains(touchPoint))
				{
					touchMode = bbReportTouchMode.MOVE;
					return this;
				}
			
			}
			return res;
		}

		/// <summary>
		/// Square of side EditButtonSize at the item's top-left corner. It needs GetDocument to
		/// find a bbReportItemDocument above the item; otherwise doc is null and this throws.
		/// </summary>
		public RectangleF GetLTRect()
		{
			bbReportItemDocument	doc		= GetDocument();
			RectangleF				rect	= GetItemRect();

			rect.Width	= doc.EditButtonSize;
			rect.Height = doc.EditButtonSize;
			return rect;
		}

		/// <summary>
		/// Square at the bottom-right corner, e.g. rect X=10, W=50 and a button of 2 give X=58,
		/// W=2.
		/// </summary>
		public RectangleF GetRBRect()
		{
			RectangleF				rect	= GetItemRect();
			bbReportItemDocument	doc		= GetDocument();

			rect.X		+= rect.Width	- doc.EditButtonSize;
			rect.Y		+= rect.Height	- doc.EditButtonSize;
			rect.Width	= doc.EditButtonSize;
			rect.Height = doc.EditButtonSize;
			return rect;
		}
		#endregion

		#region Свойства
		public bbReportItemAlign Align
		{
			get { return mAlign; }
			set { mAlign = value; }
		}

		public bbReportPadding Padding
		{
			get { return mPadding; }
			set { mPadding = value; }
		}
		#endregion


		#region ПОЗИЦИИ
		/// <summary>
		/// Computes the absolute rectangle fresh on every call by recursing through the parents;
		/// nothing is cached. A root uses mPosition plus mPreparedSizes as absolute coordinates.
		/// Any other item starts from the area its parent leaves after earlier docked siblings. For
		/// example, with a parent client area of 0,0,100,50, a Left child of width 20 gets
		/// 0,0,20,50, and a following Right child of width 30 gets X=70, W=30.
		/// </summary>
		public RectangleF GetItemRect()
		{
		// Документ
			if (Parent == null)
			{
				return new RectangleF(mPosition.X + mPreparedSizes.X, 
									  mPosition.Y + mPreparedSizes.Y, 
									  mPosition.Width + mPreparedSizes.Width, 
									  mPosition.Height + mPreparedSizes.Height);
			}

		// Элемент
			RectangleF rc = Parent.GetChildRect(this);

			if (mAlign == bbReportItemAlign.Left)
			{
				rc.Width = mPosition.Width + mPreparedSizes.Width;
				return rc;
			}
			else
			if (mAlign == bbReportItemAlign.Top)
			{
				rc.Height = mPosition.Height + mPreparedSizes.Height;
				return rc;
			}
			else
			if (mAlign == bbReportItemAlign.Right)
			{
				// Continuing the example: the remaining rect is X=20, W=80, so Right=100 and
				// X=100-30=70.
				rc.X = rc.Right - (mPosition.Width + mPreparedSizes.Width);
				rc.Width = mPosition.Width + mPreparedSizes.Width;
				return rc;
			}
			else
			if (mAlign == bbReportItemAlign.Bottom)
			{
				rc.Y = rc.Bottom - (mPosition.Height + mPreparedSizes.Height);
				rc.Height = mPosition.Height + mPreparedSizes.Height;
				return rc;
			}
			else
			if (mAlign == bbReportItemAlign.Fill)
			{
				return rc;
			}
			else
			if (mAlign == bbReportItemAlign.ClientNone)
			{
				// Offset relative to the remaining area, so padding and docked siblings before
				// this item shift it.
				rc.X += mPosition.X + mPreparedSizes.X;
				rc.Y += mPosition.Y + mPreparedSizes.Y;
				rc.Width	= mPosition.Width + mPreparedSizes.Width;
				rc.Height	= mPosition.Height + mPreparedSizes.Height; 
				return rc;
			}
			else
			if (mAlign == bbReportItemAlign.None)
			{
				// Ignores padding and siblings: the offset is measured from the parent's full item
				// rectangle, which is also the reference AddItem(i, pt) uses when it converts a
				// drop point.
				rc			= Parent.GetItemRect();
				rc.X		+= mPosition.X + mPreparedSizes.X;
				rc.Y		+= mPosition.Y + mPreparedSizes.Y;
				rc.Width	= mPosition.Width + mPreparedSizes.Width;
				rc.Height	= mPosition.Height + mPreparedSizes.Height; 
				return rc;
			}
			else
			{
				// Reached only for a value outside the declared enum members.
				throw new Exception(dp.퀳퀸() + mAlign.ToString());
			}
		}

		// Клиентская область (за вычетом внутренних полей)
		public RectangleF GetClientRect()
		{
			// Shrinks the item rectangle by the padding, e.g. item 10,10,100,50 with 5 on every
			// side gives 15,15,90,40. Nothing here clamps a negative result.
			RectangleF rc = GetItemRect();

			rc.X		+= mPadding.Left;
			rc.Y		+= mPadding.Top;
			rc.Width	-= mPadding.Left + mPadding.Right;
			rc.Height	-= mPadding.Top + mPadding.Bottom;
			return rc;
		}

		/// <summary>
		/// Rounds each component to a whole number separately, so the rounded right edge can differ
		/// by one from a rounded X plus a rounded Width.
		/// </summary>
		public RectangleF GetPixelClientRect()
		{
			RectangleF rc = GetClientRect();

			rc.X		= (int)System.Math.Round(rc.X);
			rc.Y		= (int)System.Math.Round(rc.Y);
			rc.Width	= (int)System.Math.Round(rc.Width);
			rc.Height	= (int)System.Math.Round(rc.Height);
			return rc;
		}

		// Область, оставшаяся для под-элемента после выравненных предшественников
		public RectangleF GetChildRect(bbReportItem child)
		{
			// Walks the children in order, cutting each docked sibling's extent out of the client
			// area, until it reaches child. Passing null walks all of them and gives the space
			// left for a new item. Right and Bottom only shrink the size because the area stays
			// anchored at its top-left corner. None and ClientNone siblings use up nothing. For
			// example, a client area of 0,0,100,80 with a Top of height 10 and then a Left of
			// width 20 leaves 20,10,80,70.
			RectangleF rc = GetClientRect();

			foreach (bbReportItem i in mItems)
			{
				if (i == child)
					return rc;

				// Once a Fill sibling is met, later siblings get the same area that the Fill
				// received.
				if (i.Align == bbReportItemAlign.Fill)
					return rc;

				if (i.Align == bbReportItemAlign.Left)
				{
					rc.X		+= i.mPosition.Width + i.mPreparedSizes.Width;
					rc.Width	-= i.mPosition.Width + i.mPreparedSizes.Width;
				}

				if (i.Align == bbReportItemAlign.Top)
				{
					rc.Y		+= i.mPosition.Height + i.mPreparedSizes.Height;
					rc.Height	-= i.mPosition.Height + i.mPreparedSizes.Height;
				}

				if (i.Align == bbReportItemAlign.Right)
				{
					rc.Width	-= i.mPosition.Width + i.mPreparedSizes.Width;
				}

				if (i.Align == bbReportItemAlign.Bottom)
				{
					rc.Height	-= i.mPosition.Height + i.mPreparedSizes.Height;
				}
			}

			return rc;
		}

		// Помещается ли элемент в оставшуюся область
		public bool CanPlaceItem(bbReportItem i)
		{
			// None and ClientNone items always fit. Other alignments are checked against the area
			// left after all current children. Fill needs any positive area. Left and Right need
			// enough width, Top and Bottom enough height, including prepared sizes. For example, a
			// remaining height of 30 against a Top block of 25 plus a prepared 10 gives false, and
			// Prepare then opens a new page.
			if ((i.Align == bbReportItemAlign.None) || (i.Align == bbReportItemAlign.ClientNone))
				return true;

			RectangleF rc = GetChildRect(null);

			if ((i.Align == bbReportItemAlign.Fill) && (rc.Width > 0) && (rc.Height > 0))
				return true;

			if ((i.Align == bbReportItemAlign.Left) || (i.Align == bbReportItemAlign.Right))
			{
				if (rc.Width >= i.Width + i.mPreparedSizes.Width)
					return true;
			}

			if ((i.Align == bbReportItemAlign.Top) || (i.Align == bbReportItemAlign.Bottom))
			{
				if (rc.Height >= i.Height + i.mPreparedSizes.Height)
					return true;
			}

			return false;
		}

		// Отступы
		public float Left
		{
			// These four properties expose mPosition without prepared sizes. Each setter re-rounds
			// all four components, not just the one it sets.
			get { return mPosition.X; }
			set { mPosition.X = value; RoundPosition(); }
		}

		public float Top  
		{
			get { return mPosition.Y; }
			set { mPosition.Y = value; RoundPosition(); }
		}

		public float Width  
		{
			get { return mPosition.Width; }
			set { mPosition.Width = value; RoundPosition(); }
		}

		public float Height 
		{
			get { return mPosition.Height; }
			set { mPosition.Height = value; RoundPosition(); }
		}
		#endregion

		#region Вычисление размеров элемента
		public virtual void PrepareSizes(bbReportGraphics g)
		{
			// The base version clears its own extra size and then prepares the children in order.
			mPreparedSizes = new RectangleF(0, 0, 0, 0);

			foreach (bbReportItem i in this.Items)
			{
				i.PrepareSizes(g);
			}
		}
		#endregion

        #region Свойства
        public string Name
		{
			get { return mName; }
			set { mName = value; }
		}


		public bool Active
		{
			get { return mActive; }
			set { mActive = value; }
		}


        #region SubItems расширение
			
		/// <summary>
		/// Returns the live list, not a copy. Adding to it directly skips setting Parent.
		/// </summary>
		public ArrayList Items	
        {																                    // Под-элементы
            get { return mItems; }
        }
			
		/// <summary>
		/// Drops an item at an absolute point: it converts pt to an offset from this item's
		/// rectangle, sets Parent and makes the name unique among siblings. Parent must be set
		/// before SetUniqueName because IsUniqueName searches Parent.Items. For example, with this
		/// item at 20,30, a drop at 25,40 stores an offset of 5,10.
		/// </summary>
		public void AddItem(bbReportItem i, PointF pt)				                        // Добавить
		{
			if (mItems != null) 
			{
				mItems.Add(i);
				
				pt.X		= pt.X - GetItemRect().X;
				pt.Y		= pt.Y - GetItemRect().Y;

				i.Parent		= this;

				i.SetUniqueName();
                
				i.mPosition.X	= pt.X;
				i.mPosition.Y	= pt.Y;
			}
		}

		/// <summary>
		/// Appends without touching position or name. Page layout uses it because positions there
		/// come from alignment.
		/// </summary>
		public void AddItem(bbReportItem i)				                                    // Добавить
		{
			if (mItems != null) 
			{
				i.Parent		= this;
				mItems.Add(i);
			}
		}
        #endregion
        #endregion

        #region Режим дизайна

		/// <summary>
		/// Walks up the Parent chain to the first bbReportItemDocument. It returns null when the
		/// root is not a document.
		/// </summary>
		public bbReportItemDocument GetDocument()                                           // Получить документ
		{
			// Если это документ, то вернуть документ, не продолжая рекурсию
			if (this is bbReportItemDocument)
				return this as bbReportItemDocument;

			// Если корень, то выходим
			if (Parent == null)
				return null;

            return Parent.GetDocument();
		}

		/// <summary>
		/// Checks direct siblings only, using an exact ordinal comparison. A root item is always
		/// considered unique.
		/// </summary>
		public bool IsUniqueName(string name)				                                // Проверка имени на уникальность
		{
			if (Parent == null)
				{
					return true;
				}

			foreach(bbReportItem b in Parent.Items)
			{
				if ((b.Name == name) && (b != this))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Keeps the current name if it differs from the dp.큦() value and is unique among siblings.
		/// Otherwise it tries the dp.퀳쿼() base with 0, 1, 2 and so on; if siblings already hold the
		/// suffixes 0 and 1, this item gets suffix 2.
		/// </summary>
		public void SetUniqueName()				                                            // Установить уникальное имя
		{
            if ((Name != dp.큦()) && (IsUniqueName(this.Name)))
                {
                    return;
                }

            string BaseName = dp.퀳쿼();
            int x;
            for (x = 0; !IsUniqueName(BaseName + x.ToString()); x++)
				{
				}

			this.Name = BaseName + x.ToString();
		}

		/// <summary>
		/// Renames recursively across the subtree, each child before its own children.
		/// </summary>
		public void SetUniqueNames()				                                        // Установить уникальые имена объекту и детям
		{
			SetUniqueName();

			foreach (bbReportItem i in Items)
			{
				i.SetUniqueName();
				i.SetUniqueNames();
			}
		}

		/// <summary>
		/// Searches direct children only and returns the first match. Deeper items are reached
		/// through dotted paths in GetItem, GetProp and the related methods.
		/// </summary>
		public bbReportItem FindByName(string name)			                                // Найти имя
		{
			foreach (bbReportItem i in mItems)
			{
				if (i.Name == name)
					return i;
			}

            return null;
        }

		public bbReportItem GetLastItem()				                                    // Получить последний
		{
            if (mItems.Count > 0)
                return (bbReportItem) mItems[mItems.Count-1];
            else
                return null;
		}

		/// <summary>
		/// Detaches the children by clearing their Parent, empties the list and then removes this
		/// item from its parent's list. This item's own Parent field stays set, and grandchildren
		/// stay attached to their children.
		/// </summary>
		public void Delete()				                                                // Удалить
		{
			foreach (bbReportItem i in mItems)
			{
				i.Parent = null;
			}
			mItems.Clear();

			if (Parent != null)
				Parent.mItems.Remove(this);
		}

		/// <summary>
		/// Unlike Delete, it leaves the removed children's Parent references unchanged.
		/// </summary>
		public void Clear()				                                                    // Очистить
		{
			mItems.Clear();
		}
        #endregion

        #region Отображение
        public bbReportItemFrame Frame
		{
			get { return mFrame; }
			set { mFrame = value; }
		}
        #endregion

        #region Бэкграунд
        /// <summary>
        /// Transparent, or any colour with zero alpha, makes Paint and PaintToPdf skip the
        /// background.
        /// </summary>
        Color mFillColor = Color.Transparent;
        Color mActiveColor = Color.Yellow;

        public Color FillColor
		{
			get { return mFillColor; }
			set { mFillColor = value; }
		}

		public Color ActiveColor
		{
			get { return mActiveColor; }
			set { mActiveColor = value; }
		}
        #endregion

        #region Печать
        /// <summary>
        /// Only in edit mode combined with export mode, and only for ExportEnabled items, it draws
        /// ExportX and ExportY joined by dp.쿵큉() on a yellow box at the top-left corner. It does
        /// not recurse into children.
        /// </summary>
        public void PaintDesignTime(Graphics g, bbReportPaintParams par)
        {
            if (par.EditMode)
            {
                RectangleF rc = GetItemRect();

                if ((ExportEnabled) && (par.ExportMode))
                {
                    string ssid;

                    ssid = ExportX.ToString() + dp.쿵큉() + ExportY.ToString();
                    SizeF size = g.MeasureString(ssid, SystemFonts.DefaultFont);

                    g.FillRectangle(Brushes.Yellow, rc.Left, rc.Top, size.Width, size.Height);
                    g.DrawString(ssid, SystemFonts.DefaultFont, Brushes.Navy, rc.Left, rc.Top);

                }
            }
        }

        
        /// <summary>
        /// Draws the background, then the frame, then the children in list order onto a PDFsharp
        /// page, so children appear over their parent.
        /// </summary>
        public virtual void PaintToPdf(PdfSharp.Drawing.XGraphics g)
        {
            #region Фон блока
            // Colours other than Transparent can also have zero alpha, so both are checked.
            if (mFillColor != Color.Transparent && mFillColor.A != 0)
            {
                using (Brush brush = new SolidBrush(mFillColor))
                {
                    g.DrawRectangle(Extensions.ToXBrush(brush), Extensions.ToXRect(Pt.mm(GetItemRect())));
                }
            }
            #endregion

            #region Рамка Блоков
            Frame.PaintToPdf(GetItemRect(), g);
            #endregion

            #region Подэлементы
            if (mItems != null)
            {
                foreach (bbReportItem i in mItems)
                {
                    i.PaintToPdf(g);
                }
            }
            #endregion
        }
        /// <summary>
        /// Drawing order is background, edit-mode outline, frame, active highlight and then the
        /// children, so children cover the parent's highlight. A pen width of 0 draws one device
        /// pixel wide at any scale.
        /// </summary>
        public virtual void Paint(Graphics g, bbReportPaintParams par)
		{
            #region Фон блока
            if ((mFillColor != Color.Transparent) && (mFillColor.A != 0))
				{
					using (Brush b = new SolidBrush(mFillColor))
					{
						g.FillRectangle(b, GetItemRect());
					}
				}
            #endregion

            #region Замщение режима дизайна
            if (par.EditMode)
			{
				RectangleF rc = GetItemRect();
				using (Pen p = new Pen(Color.LightSteelBlue, 0f))
				{
					g.DrawRectangle(p, rc.Left, rc.Top, rc.Width, rc.Height);
				}
			}
            #endregion

            #region Рамка Блоков
            Frame.Paint(GetItemRect(), g);
            #endregion

            #region Подсветка активных объектов
            if (par.ActiveHighlights && this.Active)
			{
                RectangleF rc = GetItemRect();

                // Alpha 128 of 255 makes the highlight roughly half transparent over the content
                // below.
                using (Brush lightBrush = new SolidBrush(Color.FromArgb(128, mActiveColor)))
                {
                    g.FillRectangle(lightBrush, rc);
                }
            }
            #endregion

            #region Подэлементы
            if (mItems != null)
			{
				foreach(bbReportItem i in mItems)
				{
					i.Paint(g, par);
				}
			}
            #endregion
        }

		/// <summary>
		/// Outlines the body and both resize handles in lime. The pen is disposed in finally even
		/// if a rectangle lookup throws.
		/// </summary>
		public virtual void PaintSelection(Graphics g)
		{
			RectangleF	rc;
			Pen			p = new Pen(Color.Lime,0);
			try
			{
				rc = this.GetItemRect();
				g.DrawRectangle(p, rc.Left, rc.Top, rc.Width, rc.Height);

				rc = this.GetLTRect();
				g.DrawRectangle(p, rc.Left, rc.Top, rc.Width, rc.Height);

				rc = this.GetRBRect();
				g.DrawRectangle(p, rc.Left, rc.Top, rc.Width, rc.Height);
			}
			finally
			{
				if (p != null) p.Dispose();
			}
		}

        #endregion

        #region Доступ к объектам печати через строковый ключ
        /// <summary>
        /// Joins names from the root down with the dp.퀪퀯() separator, e.g. a root Doc, a block B
        /// and an item T give Doc, B and T in that order with separators between them.
        /// </summary>
        public string GetFullPath()
        {
            string res = Name;
            bbReportItem r = Parent;

            while (r != null)
            {
                res = r.Name + dp.퀪퀯() + res;
                r = r.Parent;
            }

            return res;
        }

        /// <summary>
        /// Splits at the first dot, e.g. a.b.c gives obj a and next b.c. Without a dot, next
        /// becomes the dp.퀣() value, which the path methods below treat as the end of the path.
        /// </summary>
        public void ParsePath(string path, out string obj, out string next)
        {
            int n = path.IndexOf('.');

            if (n >= 0)
            {
                obj = path.Substring(0, n);
                next = path.Substring(n + 1, path.Length - (n + 1));
            }
            else
            {
                obj = path;
                next = dp.퀣();
            }
        }

        /// <summary>
        /// Resolves the path one segment at a time through FindByName on direct children, then
        /// reads the property through bbReflection. A missing segment shows a message box and
        /// returns an empty string instead of throwing.
        /// </summary>
        public string GetProp(string path, string propname)
        {
            if (path == dp.퀣())
            {
                return bbReflection.GetProp(this, propname);
            }
            else
            {
                string tip;
                string tail;
                ParsePath(path, out tip, out tail);

                bbReportItem item = FindByName(tip);
                if (item == null)
                {
                    MessageBox.Show(dp.퀳퀧() + path + dp.퀳큢() + tip + dp.퀳퀊() + GetFullPath() + dp.퀳큯());
                    return string.Empty;
                }

                return item.GetProp(tail, propname);
            }
        }

        /// <summary>
        /// Same walk as GetProp. It returns this item for an end-of-path value and null, after a
        /// message box, for a missing segment.
        /// </summary>
        public bbReportItem GetItem(string path)
        {

            if (path == dp.퀣())
            {
                return this;
            }
            else
            {
                string tip;
                string tail;
                ParsePath(path, out tip, out tail);

                bbReportItem item = FindByName(tip);
                if (item == null)
                {
                    MessageBox.Show(dp.퀳퀧() + path + dp.퀳큢() + tip + dp.퀳퀊() + GetFullPath() + dp.퀳큯());
                    return null;
                }

                return item.GetItem(tail);
            }
        }


        /// <summary>
        /// Same walk, but returns the property value as an object through
        /// bbReflection.GetPropertyValue.
        /// </summary>
        public object GetPropertyValue(string path, string propname)
        {
            if (path == dp.퀣())
            {
                return bbReflection.GetPropertyValue(this, propname);
            }
            else
            {
                string tip;
                string tail;
                ParsePath(path, out tip, out tail);

                bbReportItem item = FindByName(tip);
                if (item == null)
                {
                    MessageBox.Show(dp.퀳퀧() + path + dp.퀳큢() + tip + dp.퀳퀊() + GetFullPath() + dp.퀳큯());
                    return null;
                }

                return item.GetPropertyValue(tail, propname);
            }
        }

        /// <summary>
        /// Same walk, then writes a string value. A missing segment shows a message box and changes
        /// nothing.
        /// </summary>
        public void SetProp(string path, string propname, string propvalue)
        {
            if (path == dp.퀣())
            {
                bbReflection.SetProp(this, propname, propvalue);
            }
            else
            {
                string tip;
                string tail;
                ParsePath(path, out tip, out tail);

                bbReportItem item = FindByName(tip);
                if (item == null)
                {
                    MessageBox.Show(dp.퀳퀧() + path + dp.퀳큢() + tip + dp.퀳퀊() + GetFullPath() + dp.퀳큯());
                    return;
                }

                item.SetProp(tail, propname, propvalue);
            }
        }

        /// <summary>
        /// Object-valued variant of the string SetProp with the same path rules.
        /// </summary>
        public void SetProp(string path, string propname, object value)
        {
            if (path == dp.퀣())
            {
                bbReflection.SetProp(this, propname, value);
            }
            else
            {
                string tip;
                string tail;
                ParsePath(path, out tip, out tail);

                bbReportItem item = FindByName(tip);
                if (item == null)
                {
                    MessageBox.Show(dp.퀳퀧() + path + dp.퀳큢() + tip + dp.퀳퀊() + GetFullPath() + dp.퀳큯());
                    return;
                }

                item.SetProp(tail, propname, value);
            }
        }

        #endregion

        #region Экспорт в таблицу
        public int ExportX
        {
            get { return mExportX; }
            set { mExportX = value; }
        }

        public int ExportY
        {
            get { return mExportY; }
            set { mExportY = value; }
        }

        public bool ExportEnabled
        {
            get { return mExportEnabled; }
            set { mExportEnabled = value; }
        }

        /// <summary>
        /// Выполняется метод рекурсивного вызова [Export] - экспорт значений в таблицу
        /// </summary>
        /// <param name="table">Таблица куда идёт экспорт</param>
        public virtual void Export(bbReportExportTable table)         
        {
            // The base version writes nothing itself and passes the table to each child in order.
            foreach (bbReportItem i in this.Items)
            {
                i.Export(table);
            }

        }
        #endregion

        #region Загрузка/сохранения

        #region Сохранения
        /// <summary>
        /// Writes key/value pairs and ends with the dp.큤쿴() key, where LoadFromStream stops. The
        /// first pair is what a parent's loader reads as the class tag to decide which type to
        /// construct. The frame, the padding and each child are written as a marker key with a null
        /// value, followed by that object's own output on the same stream.
        /// </summary>
        public virtual void SaveToStream(Stream stream)
        {
            using (bbPropStreamFormatter propStream = new bbPropStreamFormatter(stream))
            {
                propStream.WriteValue(dp.퀳퀀(), dp.퀳퀒());
                propStream.WriteValue(dp.퀳쿶(),mLockID);
                propStream.WriteValue(dp.퀳큂(), mAlign.ToString());
                propStream.WriteValue(dp.퀳퀅(), mFillColor);
				propStream.WriteValue(dp.퀳퀏(), mActiveColor);

				// The marker must come before the nested data so that the loader knows to hand the
				// stream to mFrame at this point.
				propStream.WriteValue(dp.퀳큦(), null);
				mFrame.SaveToStream(stream);
				propStream.WriteValue(dp.퀳큑(), null);
				mPadding.SaveToStream(stream);

				propStream.WriteValue(dp.퀳퀝(), mName);
				propStream.WriteValue(dp.퀳큮(), mActive);
				propStream.WriteValue(dp.퀳큪(), mPosition);
				propStream.WriteValue(dp.퀳큭(), mPreparedSizes);
                propStream.WriteValue(dp.퀳큠(), mExportEnabled);
                propStream.WriteValue(dp.퀳퀥(), mExportX);
                propStream.WriteValue(dp.퀳큡(), mExportY);
                foreach (bbReportItem r in mItems)
				{
					propStream.WriteValue(dp.퀳큫(), null);
					r.SaveToStream(stream);
				}

				propStream.WriteValue(dp.큤쿴(), null);
			}
		}
        #endregion

        #region Загрузка
        /// <summary>
        /// Reads pairs until the end key or the end of the stream. Each key is compared against all
        /// known keys, and unmatched keys are skipped. Colours arrive as byte arrays decoded by
        /// bbReport.Col, and rectangles as float arrays decoded by bbReport.RectF.
        /// </summary>
        public virtual void LoadFromStream(Stream stream)
		{
            using (bbPropStreamFormatter propStream = new bbPropStreamFormatter(stream))
            {
                while (!propStream.Eof)
                {
                    string key = propStream.ReadKey();
                    // The value is read before dispatch, so for marker keys the null placeholder
                    // is already consumed and the stream sits at the nested data.
                    object obj = propStream.ReadValue().Value;

					if (key == dp.퀳쿶())					// LockID
                    {
                        mLockID = (string)obj;
                    }

					if (key == dp.퀳큂())					// Align
						mAlign = (bbReportItemAlign) Enum.Parse(mAlign.GetType(), (string) obj);

					if (key == dp.퀳퀅())					// FillColor
						mFillColor = bbReport.Col((byte[]) obj);

                    if (key == dp.퀳퀏())					// ActiveColor
                        mActiveColor = bbReport.Col((byte[])obj);

                    if (key == dp.퀳큦())					// mFrame
                        mFrame.LoadFromStream(stream);

                    if (key == dp.퀳큑())					// mPadding
                        mPadding.LoadFromStream(stream);

                    if (key == dp.퀳퀝())					// mName
                        mName = (string)obj;

                    if (key == dp.퀳큮())					// Active
                        mActive = (bool)obj;

                    if (key == dp.퀳큪())					// mPosition
						mPosition = bbReport.RectF((float[]) obj);
                        
                    if (key == dp.퀳큭())					// mPreparedSizes
						mPreparedSizes = bbReport.RectF((float[]) obj);
                        
                    if (key == dp.퀳큠())
                        mExportEnabled = (bool) obj;
                        
                    if (key == dp.퀳퀥())
                        mExportX = (int) obj; 

                    if (key == dp.퀳큡())
                        mExportY = (int) obj;

					if (key == dp.퀳큫())					// mItems
					{
						// Reads the first pair of the child's output: the key is discarded and the
						// value is taken as the class tag.
						propStream.ReadKey();
						string objClass = propStream.ReadValue().AsString;

						bbReportItem r = null;
						if (objClass == dp.퀛큃())	r = new bbReportItemDocument();
						if (objClass == dp.퀛퀦())	r = new bbReportItemBlock();
						if (objClass == dp.퀛퀪())	r = new bbReportItemImage();
						if (objClass == dp.퀛큤())	r = new bbReportItemText();
                        if (objClass == dp.퀛큌())   r = new bbReportItemGraph();

						// A class tag that matches none of the five types stops the load with an
						// exception.
						if (r == null)
							throw new Exception(dp.퀛큜() + objClass + dp.퀦큊());

						mItems.Add(r);
						// Parent is set before the child loads, so a child-level lookup during
						// loading can already reach this item.
						r.Parent = this;
						r.LoadFromStream(stream);
					}
					
                    // Returns at the end of this item's section, and the caller's loop continues
                    // with its next key.
                    if (key == dp.큤쿴())					// Конец элемента
						return;
				}
			}
		}
        #endregion

        #endregion
    }
    #endregion

    #region Графика
    /// <summary>
    /// Wraps either a GDI+ Graphics or a PDFsharp XGraphics. Each constructor sets only one of the
    /// two, leaving the other null.
    /// </summary>
    public class bbReportGraphics
	{
		#region Хранимые переменные
		public Graphics	G;
        public PdfSharp.Drawing.XGraphics XG;
        #endregion

		public bbReportGraphics(Graphics g)
		{
			G = g;
			// Switches the caller's Graphics to millimetre units, and that change stays on the
			// object after this wrapper is gone.
			G.PageUnit = GraphicsUnit.Millimeter;
		}

        public bbReportGraphics(PdfSharp.Drawing.XGraphics xg)
        {
            XG = xg;
        }
    }
    #endregion

    #region Страницы
    /// <summary>
    /// Holds the laid-out pages in order. mBuildPage collects blocks through BlockAdd, and Prepare
    /// flows them into this list.
    /// </summary>
    public class bbReportPages : List<bbReportItemDocument>
    {
        #region Хранимые переменные
        bbReport mReport				= null;
		/// <summary>
		/// Blocks are added here before layout. Prepare re-parents these same instances onto the
		/// pages.
		/// </summary>
		public bbReportItemDocument mBuildPage		= new bbReportItemDocument();	// Активная сборка страниц
		public bool Prepared			= false;										// Страницы подготовлены?
        #endregion

        #region Конструкторы
        public bbReportPages(bbReport report)
		{
			mReport = report;
		}
        #endregion

        #region Доступ
        /// <summary>
        /// Null when no page exists.
        /// </summary>
        public bbReportItemDocument FirstPage
		{
			get
			{
				if (Count == 0)
					return null;
				return this[0];
			}
		}

		public bbReportItemDocument LastPage
		{
			get
			{
				if (Count == 0)
					return null;
				return this[Count-1];
			}
		}

		/// <summary>
		/// Returns null for the first page and for a page not in the list, since IndexOf gives -1.
		/// </summary>
		public bbReportItemDocument PrevPage(bbReportItemDocument page)
		{
			int index = IndexOf(page);
			if (index <=0)
				return null;
			return this[index-1];
		}

		/// <summary>
		/// Returns null for the last page and for a page not in the list.
		/// </summary>
		public bbReportItemDocument NextPage(bbReportItemDocument page)
		{
			int index = IndexOf(page);
			if ((index == -1) || (index == Count-1))
				return null;
			return this[index+1];
		}

        #endregion

		#region BuildPage

		/// <summary>
		/// Starts a fresh, childless build page from the template. mActiveBlock is left as it was.
		/// </summary>
		public void PrepareBuildPage()
		{
			mBuildPage = mReport.Template.Clone(false) as bbReportItemDocument;
		}

        /// <summary>
        /// Выбирает активный блок
        /// </summary>
        public bbReportItem ActiveBlock
		{
			// Throws until BlockSelect or BlockAdd has set a block.
			get
			{
				if (mActiveBlock == null)
				{
					throw new Exception(dp.퀛퀾());
				}
				return mActiveBlock;
			}
		}

        /// <summary>
        /// Выбирает активный блок
        /// </summary>
        /// <param name="name"></param>
        public void BlockSelect(string name)
		{
			// Searches direct children of the build page only. BlockAdd keeps the template name on
			// each copy, so after several adds of the same block this selects the first copy.
			bbReportItem b = mBuildPage.FindByName(name);
			if (b==null)
				throw new Exception(dp.퀛퀯() + name + dp.큌퀪());
			
			mActiveBlock = b;
		}

        /// <summary>
        /// Доступ к объекту в текущем блоке (read)
        /// </summary>
        /// <param name="path"></param>
        /// <param name="propname"></param>
        /// <returns></returns>
        public string BlockGetValue(string path, string propname)
		{
			// The path is resolved inside the active block, and the rules of GetProp apply.
			return ActiveBlock.GetProp(path, propname);
		}

        /// <summary>
        /// Доступ к объекту в текущем блоке (read)
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bbReportItem BlockGetItem(string path)
        {
            // Returns the item at path inside the active block, or null after a message box.
            return ActiveBlock.GetItem(path);
        }
        /// <summary>
        /// Доступ к объекту в текущем блоке (read)
        /// </summary>
        /// <param name="path"></param>
        /// <param name="propname"></param>
        /// <returns></returns>
        public object BlockGetObjValue(string path, string propname)
        {
            // Object-valued read inside the active block.
            return ActiveBlock.GetPropertyValue(path, propname);
        }
        /// <summary>
        /// Доступ к объекту в текущем блоке (write)
        /// </summary>
        /// <param name="path"></param>
        /// <param name="propname"></param>
        /// <param name="propvalue"></param>
        public void    BlockSetValue(string path, string propname, string propvalue)
		{
			// Writes into the active block; a missing path segment only shows a message box.
			ActiveBlock.SetProp(path, propname, propvalue);
		}

        /// <summary>
        /// Доступ к объекту в текущем блоке (write)
        /// </summary>
        /// <param name="path"></param>
        /// <param name="propname"></param>
        /// <param name="value"></param>
        public void BlockSetValue(string path, string propname, object value)
        {
            // Object-valued write into the active block.
            ActiveBlock.SetProp(path, propname, value);
        }

        /// <summary>
        /// Добавить блок в страницу
        /// </summary>
        /// <param name="name"></param>
        public void BlockAdd(string name)
		{
			// Deep-clones the named template block with all its children, appends it to the build
			// page and makes it active, so the following BlockSetValue calls fill this copy. The
			// usual sequence is PrepareBuildPage, then BlockAdd and BlockSetValue per block, then
			// Prepare.
			bbReportItem source = mReport.Template.FindByName(name);
			if (source == null)
				throw new Exception(dp.퀛퀯() + name + dp.큌퀪());

			bbReportItem dest = (bbReportItem) source.Clone();
			mBuildPage.AddItem(dest);
			mActiveBlock = dest;
		}

		/// <summary>
		/// Creates the next page and appends it to the list. The first page is a childless copy of
		/// the build page, sized to PrintWidth and PrintHeight and numbered 1. Each later page is a
		/// childless copy of the previous page, numbered one higher, plus clones of that page's
		/// LockID items. Because these clones keep their LockID, locked items repeat on every
		/// following page.
		/// </summary>
		private bbReportItemDocument BuildChildPage(bbReportItemDocument par)
		{
			bbReportItemDocument page;

			if (par == null)
			{
				page		= mBuildPage.Clone(false) as bbReportItemDocument;
				page.Width	= mBuildPage.PrintWidth;
				page.Height = mBuildPage.PrintHeight;
				page.PageNumber = 1;
			}
			else
			{
				page = par.Clone(false) as bbReportItemDocument;
				page.PageNumber = par.PageNumber+1;

                // Поиск элементов LockID и добавление их на страницу
                foreach (object o in par.Items)
                {
                    if (o is bbReportItem)
                    {
                        bbReportItem i = o as bbReportItem;
                        if ((i.LockID != null) && (i.LockID != string.Empty))
                        {
                            page.AddItem(i.Clone() as bbReportItem);                            
                        }
                    }
                }
            }
			
			// Each page gets the owning report, which the build page copy might not carry.
			page.Report = mReport;

			Add(page);
			return page;
		}

		/// <summary>
		/// Block that the Block* accessors operate on. BlockAdd and BlockSelect set it, and
		/// ClearDocument resets it.
		/// </summary>
		bbReportItem mActiveBlock			= null;

		/// <summary>
		/// Empties the pages and the build page and drops the active block, so blocks must be added
		/// again before the next Prepare.
		/// </summary>
		public void ClearDocument()
		{
			Clear();
			mBuildPage.Clear();
			mActiveBlock = null;
			Prepared = false;
		}


		/// <summary>
		/// Clears the pages, computes prepared sizes and then places each build-page item in order
		/// on a first page at the origin with scale 1. An item that does not fit opens a new page
		/// and is added there without a second check, so an item larger than an empty page still
		/// lands on it.
		/// </summary>
		public void Prepare(bbReportGraphics g) 
		{
			Clear();

			mBuildPage.PrepareSizes(g);

            bbReportItemDocument page = BuildChildPage(null);

			page.Left	= 0;
			page.Top	= 0;
			page.Scale	= 1;

			foreach (object o in mBuildPage.Items)
			{
                if (o is bbReportItem)
                { 
				    bbReportItem i = o as bbReportItem;
				    if (page.CanPlaceItem(i))
				    {
					    // AddItem sets Parent to the page, so the item now takes its layout from
					    // the page while it stays in mBuildPage.Items.
					    page.AddItem(i);
				    }
				    else
				    {
					    page = BuildChildPage(page);
					    page.AddItem(i);
				    }
                }
			}
			Prepared = true;
		}

		/// <summary>
		/// Exports from the build page's blocks, not from the laid-out pages.
		/// </summary>
		public void Export(bbReportExportTable table)
        {
            mBuildPage.Export(table);
        }

        #region Печать
        public void ExportToPdf(PdfSharp.Pdf.PdfDocument doc, bool preparePages)
        {
            // PDFsharp's core build finds no system font outside Windows; its own failsafe resolver
            // then serves the text, so the export does not stop at the first text item.
            PdfSharp.Fonts.GlobalFontSettings.FallbackFontResolver ??= new PdfSharp.Snippets.Font.FailsafeFontResolver();
            // The first PDF page is created before Prepare so that its graphics can be used for
            // sizing. With no laid-out pages, this empty page stays in the document.
            PdfSharp.Pdf.PdfPage page = doc.AddPage();
            if (preparePages)
            {
                using (PdfSharp.Drawing.XGraphics xg = PdfSharp.Drawing.XGraphics.FromPdfPage(page))
                {
                    this.Prepare(new bbReportGraphics(xg));
                }
            }

            for (int x = 0; x < Count; x++)
            {

                bbReportItemDocument doc1 = this[x];

                // Reset because PlacePagesForPreview moves pages side by side, and PDF drawing
                // must start at each page's origin.
                doc1.Left = 0;
                doc1.Top = 0;
                if (x != 0) page = doc.AddPage();

                // Each PDF page takes the size of its laid-out page, which is given in
                // millimetres.
                page.Width = PdfSharp.Drawing.XUnit.FromMillimeter(doc1.Width);
                page.Height = PdfSharp.Drawing.XUnit.FromMillimeter(doc1.Height);

                using (PdfSharp.Drawing.XGraphics xg = PdfSharp.Drawing.XGraphics.FromPdfPage(page))
                {
                    doc1.PaintToPdf(xg);
                }
            }
        }
        #endregion

        #region Отрисовка
        /// <summary>
        /// Places pages left to right, each starting 1.05 times the previous page's width after the
        /// previous page's left edge, e.g. a first page at 0 with width 210 puts the second at
        /// 220.5. Later pages take the first page's scale; the first page is not moved.
        /// </summary>
        public void PlacePagesForPreview()
        {
            bbReportItemDocument prev = null;
            foreach (bbReportItemDocument i in this)
            {
                if (prev != null)
                {
                    i.Left = prev.Left + (prev.Width * 1.05f);
                    i.Top = prev.Top;
					i.Scale = FirstPage.Scale;
				}
                prev = i;
            }
        }

		public void Paint(Graphics g, bbReportPaintParams par)
		{
            if (FirstPage == null) return;

            foreach (bbReportItemDocument i in this)
			{
                // Only the page numbered ActivePageNumber is drawn in full. par is changed in
                // place and keeps the value set for the last page.
                par.FastDrawPage = !(i.PageNumber == par.ActivePageNumber);
                i.Paint(g, par);
			}
		}

		public void Paint(Graphics g, bbReportPaintParams par, int page)
		{
            // Zero-based index; out-of-range values draw nothing.
            if ((page < 0) || (page >= Count)) return;

            this[page].Paint(g, par);
		}
        #endregion
		#endregion
    }
    #endregion

    #region Параметры
    public class bbReportParam
    {
        public string name = string.Empty;
        public string value = string.Empty;
    }

    /// <summary>
    /// Name/value list with linear, case-sensitive lookup that returns the first match.
    /// </summary>
    public class bbReportParams : List<bbReportParam>
    {
        public bbReportParams()
        {
        }

        bbReportParam GetParamClass(string name)
        {
            foreach (bbReportParam p in this)
            {
                if (p.name == name)
                    return p;
            }
            return null;
        }

        /// <summary>
        /// Updates an existing entry, or appends a new one, so each name appears once when set only
        /// through this method.
        /// </summary>
        public void SetParam(string name, string value)
        {
            bbReportParam p = GetParamClass(name);
            if (p == null)
            {
                p = new bbReportParam();
                p.name = name;
                Add(p);
            }
            p.value = value;
        }

        /// <summary>
        /// A missing name returns an empty string, which cannot be told apart from a stored empty
        /// value.
        /// </summary>
        public string GetParam(string name)
        {
            bbReportParam p = GetParamClass(name);
            if (p == null)
                return string.Empty;
            return p.value;
        }
    }
    #endregion
}
