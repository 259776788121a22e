/*
 * Draws a table of headers, rows and per-row cells itself, with a custom vertical scrollbar, mouse
 * selection and optional hover tracking. The Headers and Rows getters build their collections on
 * first use, and the Rows getter hooks the collection's add, remove and clear events so the
 * control can resize itself, recompute the scrollbar and repaint. OnPaint walks the rows and their
 * cells at the bounds each item reports, then the headers, either drawing plain boxes or handing
 * each item to an owner-draw event. Mouse handlers hit-test cells to track one selected cell, from
 * which the selected row is derived, and the hovered row. They raise events whose handlers can ask
 * for the affected area to be repainted by setting Updated.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlneNex.Controls;
using AlneNex.Controls._TableView.Columns;
using AlneNex.Controls._TableView.EventArgs;
using AlneNex.Controls._TableView.Header;
using AlneNex.Controls._TableView.Rows;
using AlneNex.Controls._TableView;
using AlneNex.Controls._ScrollBar;

namespace AlneNex.Controls
{
	public class TableView : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Created in InitializeComponent and kept along the right edge below the header band; its
        /// Value is reset to 0 on every resize and on Clear.
        /// </summary>
        internal ScrollBar VsbBar;
        
        /// <summary>
        /// Last pointer position recorded while HotTracking is on, handed to owner-draw row
        /// handlers and reset to Point.Empty when the pointer leaves the control.
        /// </summary>
        private Point mMouseLocation;
        /// <summary>
        /// Mouse arguments of the click that last selected a cell; cleared together with the
        /// selection when a click misses every cell.
        /// </summary>
        private MouseEventArgs mMouseClick;

        private bool mOwnerDraw;
        private HeaderCollection mHeaders;
        private RowCollection mRows;
        private bool mAutomaticallyResize;

        private int mHeaderHeight;
        private int mRowHeight;

        private Color mRowHoveredColour;
        private Color mRowEvenColour;
        private Color mRowOddColour;

        private bool mGridLines;
        private Color mGridColour;
        private float mGridThickness;        
        private bool mHotTracking;
        
		#region Events

		public delegate void HeaderAddedEventHandler(object sender, AddedEventArgs e);	
		public event HeaderAddedEventHandler Header_Added;

		protected virtual void OnHeaderAdded(AddedEventArgs e)
		{
			if (Header_Added != null)
                Header_Added(this, e);
		}

        public delegate void DrawHeaderEventHandler(object sender, DrawEventArgs e);
		[Category("Behavior"), Description("Occurs in owner-draw mode, when an header needs to be drawn.")]
		public event DrawHeaderEventHandler HeaderDraw;

		/// <summary>
		/// Raised only from _Header_Draw and only while OwnerDraw is true; in that case the control
		/// itself paints nothing for the header.
		/// </summary>
		public virtual void OnDrawHeader(DrawEventArgs e)
		{
			if (HeaderDraw != null)
                HeaderDraw(this, e);
		}

		public delegate void RowAddedEventHandler(object sender, AddedEventArgs e);	
		public event RowAddedEventHandler Row_Added;

		protected virtual void OnRowAdded(AddedEventArgs e)
		{
			if (Row_Added != null)
                Row_Added(this, e);
		}

		public delegate void RowRemovedEventHandler(object sender, System.EventArgs e);	
		public event RowRemovedEventHandler Row_Removed;

		protected virtual void OnRowRemoved(System.EventArgs e)
		{
			if (Row_Removed != null)
                Row_Removed(this, e);
		}

        public delegate void DrawRowEventHandler(object sender, DrawRowEventArgs e);
		[Category("Behavior"), Description("Occurs in owner-draw mode, when an row needs to be drawn.")]
		public event DrawRowEventHandler RowDraw;

		public virtual void OnDrawRow(DrawRowEventArgs e)
		{
			if (RowDraw != null)
                RowDraw(this, e);
		}

        public delegate void ColumnAddedEventHandler(object sender, AddedEventArgs e);	
		public event ColumnAddedEventHandler Row_Column;

		protected virtual void OnColumnAdded(AddedEventArgs e)
		{
			if (Row_Column != null)
                Row_Column(this, e);
		}

        public delegate void DrawColumnEventHandler(object sender, DrawColumnEventArgs e);
		[Category("Behavior"), Description("Occurs in owner-draw mode, when an column needs to be drawn.")]
		public event DrawColumnEventHandler ColumnDraw;

		public virtual void OnDrawColumn(DrawColumnEventArgs e)
		{
			if (ColumnDraw != null)
                ColumnDraw(this, e);
		}

        public delegate void SelectedRowChangedEventHandler(object sender, SelectedEventArgs e);
		[Category("Behavior"), Description("Event raised when the selection state of an row has changed.")]
		public event SelectedRowChangedEventHandler SelectedRowChanged;

		/// <summary>
		/// Raised from OnMouseDown before SelectedColumnChanged; a handler that sets Updated on the
		/// arguments gets the row's bounds repainted.
		/// </summary>
		protected virtual void OnSelectedRowChanged(SelectedEventArgs e)
		{
			if (SelectedRowChanged != null)
                SelectedRowChanged(this, e);
		}

        public delegate void SelectedColumnChangedEventHandler(object sender, SelectedEventArgs e);
		[Category("Behavior"), Description("Event raised when the selection state of an column has changed.")]
		public event SelectedColumnChangedEventHandler SelectedColumnChanged;

		protected virtual void OnSelectedColumnChanged(SelectedEventArgs e)
		{
			if (SelectedColumnChanged != null)
                SelectedColumnChanged(this, e);
		}
		
		public delegate void HoverChangedEventHandler(object sender, HoverEventArgs e);
		[Category("Behavior"), Description("Event raised when the mouse moves.")]
		public event HoverChangedEventHandler HoverChanged;

		/// <summary>
		/// Raised on each mouse move over a cell while a hover row is already set, including moves
		/// that stay inside the same row.
		/// </summary>
		protected virtual void OnHoverChanged(HoverEventArgs e)
		{
			if (HoverChanged != null)
                HoverChanged(this, e);
		}

		public delegate void HoverClearedEventHandler(object sender, HoverClearedEventArgs e);
		[Category("Behavior"), Description("Event raised when the hover is getting rest.")]
		public event HoverClearedEventHandler HoverCleared;

		/// <summary>
		/// Raised when the hover moves to another row, leaves all cells, or the pointer leaves the
		/// control; the control repaints the old row's bounds itself.
		/// </summary>
		protected virtual void OnHoverCleared(HoverClearedEventArgs e)
		{
			if (HoverCleared != null)
                HoverCleared(this, e);
		}
		
		public delegate void ClearingEventHandler(object sender, System.EventArgs e);
		public event ClearingEventHandler Clearing;

		/// <summary>
		/// Raised by Rows_Clearing after it has detached the per-row and collection handlers.
		/// </summary>
		protected virtual void OnClearing(System.EventArgs e)
		{
			if (Clearing != null)
                Clearing(this, e);
		}

		public delegate void ClearEventHandler(object sender, System.EventArgs e);
		public event ClearEventHandler Cleared;

		/// <summary>
		/// Raised after the row collection has been dropped, and followed by an immediate Refresh.
		/// </summary>
		protected virtual void OnCleared(System.EventArgs e)
		{
			if (Cleared != null)
                Cleared(this, e);
		}
		#endregion

		/// <summary>
		/// Row under the pointer while hot tracking, or null; passed to owner-draw row handlers
		/// together with the hovered colour.
		/// </summary>
		private RowItem mHoverRowItem = null;        
		/// <summary>
		/// The only selection state kept is this selected cell; SelectedRow is derived from its
		/// Parent.
		/// </summary>
		private ColumnItem mSelectedColumnItem = null;        
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
	    private System.ComponentModel.IContainer components = null;

		public TableView()
		{
            // User painting with double buffering and ResizeRedraw means OnPaint redraws the whole
            // control on every resize, with no separate background pass.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

			// Must run before the scrollbar lines below, since it creates VsbBar.
			InitializeComponent();

			// Defaults: a 30 pixel header band, 45 pixel rows, hover tracking off, dark row
			// colours and visible 2 pixel grid lines.
			mHeaderHeight = 30;
            mRowHeight = 45;
            mHotTracking = false;

            mRowHoveredColour = System.Drawing.Color.FromArgb(128, 128, 128);
			mRowEvenColour = Color.FromArgb(10, 10, 10);
			mRowOddColour = Color.FromArgb(20, 20, 20);

			mGridLines = true;
			mGridColour = Color.FromArgb(40, 40, 40);
			mGridThickness = 2.0f;	
        
            // Places the scrollbar on the right edge, starting just below the header band and
            // filling the rest of the height; with the defaults that is y = 30 and height Height -
            // 30.
            VsbBar.Location = new Point(this.Width-VsbBar.Width, HeaderHeight);
            VsbBar.Size = new Size(VsbBar.Size.Width, this.Height - HeaderHeight);
		}

		#region Properties

		/// <summary>
		/// Defines the height of the headers in a table.
		/// </summary>
		[Category("Behavior"), Description("Defines the height of the headers in a table.")]
		public int HeaderHeight
		{
			get { return mHeaderHeight; }
            // Setting it moves and resizes the scrollbar as the constructor does, so the bar keeps
            // starting under the header band, then repaints.
            set 
            { 
                mHeaderHeight = value;
                VsbBar.Location = new Point(this.Width - VsbBar.Width, HeaderHeight);
                VsbBar.Size = new Size(VsbBar.Size.Width, this.Height - HeaderHeight);

                Invalidate(); 
            }
        }

		/// <summary>
		/// Defines the height of the rows in a table.
		/// </summary>
		[Category("Behavior"), Description("Defines the height of the rows in a table.")]
		public int RowHeight
		{
			get { return mRowHeight; }
			// Changing the height alone neither repaints nor recomputes the scrollbar or the
			// automatic size; those follow on the next row added or removed.
			set { mRowHeight = value; }
		}

		/// <summary>
		/// Controls whether the system or the user paints items/subitems.
		/// </summary>
		[Category("Behavior"), Description("Controls whether the system or the user paints items/subitems.")]
		public bool OwnerDraw
		{
			get { return mOwnerDraw; }
			set 
			{ 
				// Invalidate queues a repaint, so the next OnPaint uses the new drawing mode.
				mOwnerDraw = value;
				Invalidate();
			}
		}

        /// <summary>
        /// Controls whether the hover is registered.
        /// </summary>
        [Category("Behavior"), Description("Controls whether the hover is registered.")]
        public bool HotTracking 
		{
			get { return mHotTracking; }
			// Turning it off stops OnMouseMove from updating the hovered row, but a row already
			// hovered stays set until the pointer leaves the control.
			set { mHotTracking = value; }
		}
		
        [Browsable(true), Category("Appearance")]
		public Color RowHoveredColour
		{
			get { return mRowHoveredColour; }
			set
			{
				mRowHoveredColour = value;
				// Refresh repaints at once rather than waiting for the next paint message; the
				// other colour and grid setters do the same.
				Refresh();
			}
		}

		[Browsable(true), Category("Appearance")]
		public Color RowEvenColour
		{
			get { return mRowEvenColour; }
			set
			{
				mRowEvenColour = value;
				Refresh();
			}
		}

		[Browsable(true), Category("Appearance")]
		public Color RowOddColour
		{
			get { return mRowOddColour; }
			set
			{
				mRowOddColour = value;
				Refresh();
			}
		}

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ColumnItem SelectedColumn
		{
			get { return mSelectedColumnItem; }
            // Assigning a cell directly raises no selection events and does not repaint.
            set { mSelectedColumnItem = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RowItem SelectedRow
        {
            get 
            { 
                // The selected row is not stored separately. It is always the row that owns the
                // selected cell, or null when no cell is selected. Setting a row selects its
                // first cell.
                if (mSelectedColumnItem != null)
                    return mSelectedColumnItem.Parent;
               else
                    return null;
            }
            set { mSelectedColumnItem = (value != null && value.Columns.Count > 0) ? value.Columns[0] : null; }
        }

		/// <summary>
		/// Controls whether the table will grow/shrink when Rows are added/deleted.
		/// </summary>
		[Category("Behavior"), Description("Controls whether the table will grow/shrink when Rows are added/deleted.")]
		public bool AutomaticallyResize
		{
			get { return mAutomaticallyResize; }
			set 
			{ 
				// Turning it on fits the control to its rows at once; turning it off keeps the
				// current size. While it is on, Calculate_VsbBar hides the scrollbar whenever it
				// runs.
				mAutomaticallyResize = value;
				if (mAutomaticallyResize)
				{
					Calculate_AutoResize();
				}
			}
		}

		/// <summary>
		/// Displays gridlines or not on an individual row/column.
		/// </summary>
        [Category("Appearance"), Description("Displays gridlines or not on an individual row/column.")]
        public bool GridLines
		{
			get { return mGridLines; }
			set 
			{ 
				mGridLines = value;
				Refresh();
			}
		}

		/// <summary>
		/// If gridlines are displayed this is what colour they will be displayed in
		/// </summary>
		[Browsable(true), Category("Appearance"), Description("If gridlines are displayed this is what colour they will be displayed in")]
		public Color GridColour
		{
			get { return mGridColour; }
			set 
			{ 
				mGridColour = value;
				Refresh();
			}
		}

		/// <summary>
		/// The thickness of the grid lines
		/// </summary>		
		[Browsable(true), Category("Appearance"), Description("The thickness of the grid lines")]
		public float GridThickness
		{
			get { return mGridThickness; }
			set 
			{ 
				mGridThickness = value;
				Refresh();
			}
		}

		#endregion

		/// <summary>
		/// Called from the AutomaticallyResize setter and after every row added or removed; does
		/// nothing while the option is off.
		/// </summary>
		private void Calculate_AutoResize()
		{
			if (mAutomaticallyResize)
			{
				if (mRows != null && mRows.Count > 0)
				{
					// The new height is one row height per row plus the header height, which is
					// kept for the header band. With 4 rows of 45 pixels and a 30 pixel header this
					// gives 4 * 45 + 30 = 210. When there are no rows the size stays as it is, so
					// clearing the table never shrinks the control to zero.
					this.Size = new System.Drawing.Size(this.Size.Width, mRows.Count * RowHeight + HeaderHeight);
					Invalidate();
				}
			}
		}		

		/// <summary>
		/// Built on first access and kept for the control's life; only its Added event is hooked.
		/// </summary>
		public HeaderCollection Headers
		{
			get 
			{
				if (mHeaders == null)
				{
					mHeaders = new HeaderCollection(this);
					mHeaders.Added += new AlneNex.Controls._TableView.Header.CollectionBase.AddedEventHandler(Headers_Added);
				}

				return mHeaders; 
			}
		}
        
		private void Headers_Added(object sender, AddedEventArgs e)
		{
            
		}

		/// <summary>
		/// Draws one header at the bounds the header itself reports. In owner-draw mode the
		/// HeaderDraw handler does all the work; otherwise a white box with a red outline is drawn,
		/// with the text aligned by the header's own TextFormatFlags.
		/// </summary>
		private void _Header_Draw(Graphics graphics, HeaderItem header, int scrolloffset)
		{
			Rectangle bounds = header.Bounds;

			if (mOwnerDraw)			
				OnDrawHeader(new DrawEventArgs(graphics, header, bounds));
			else
			{
				graphics.FillRectangle(Brushes.White, bounds);
				graphics.DrawRectangle(Pens.Red, bounds);

				TextRenderer.DrawText(graphics, header.Text, this.Font, bounds, Color.Black, (header.TextFormatFlagsType));
			}
		}

		/// <summary>
		/// Built on demand; after a clear the field is null, so the next access builds a fresh
		/// collection and hooks all four of its events again.
		/// </summary>
		public RowCollection Rows
		{
			get 
			{ 
				if (mRows == null)
				{
					mRows = new RowCollection(this);
					mRows.Added += new AlneNex.Controls._TableView.Rows.CollectionBase.AddedEventHandler(Rows_Added);
					mRows.Removed += new AlneNex.Controls._TableView.Rows.CollectionBase.RemovedEventHandler(Rows_Removed);
					mRows.Clearing += new AlneNex.Controls._TableView.Rows.CollectionBase.ClearingEventHandler(Rows_Clearing);
					mRows.Cleared += new AlneNex.Controls._TableView.Rows.CollectionBase.ClearedEventHandler(Rows_Cleared);
				}

				return mRows;
			}
		}

		private void Rows_Clearing(object sender, System.EventArgs e)
		{
			// Clearing detaches every per-row ColumnAdded handler and the collection handlers
			// before the rows go away. Cleared then detaches itself and drops the collection, so
			// the Rows getter builds a new one with fresh handlers on its next use.
			foreach(RowItem item in mRows) 
			{
				item.ColumnAdded -= new AlneNex.Controls._TableView.Rows.RowItem.AddedEventHandler(Column_Added);
			}

			mRows.Added -= new AlneNex.Controls._TableView.Rows.CollectionBase.AddedEventHandler(Rows_Added);
			mRows.Removed -= new AlneNex.Controls._TableView.Rows.CollectionBase.RemovedEventHandler(Rows_Removed);
			mRows.Clearing -= new AlneNex.Controls._TableView.Rows.CollectionBase.ClearingEventHandler(Rows_Clearing);

			OnClearing(System.EventArgs.Empty);
		}

		/// <summary>
		/// Detaches the last collection handler and drops the collection, so the rows it held are
		/// no longer reachable from this control.
		/// </summary>
		private void Rows_Cleared(object sender, System.EventArgs e)
		{
			mRows.Cleared -= new AlneNex.Controls._TableView.Rows.CollectionBase.ClearedEventHandler(Rows_Cleared);
			mRows = null;

			OnCleared(System.EventArgs.Empty);
			Refresh();
		}

		/// <summary>
		/// Raises Row_Removed first, then fits the control and the scrollbar to the new row count
		/// before repainting.
		/// </summary>
		private void Rows_Removed(object sender, System.EventArgs e)
		{
			OnRowRemoved(e);
			Calculate_AutoResize();
            Calculate_VsbBar();
			Invalidate();
		}

		/// <summary>
		/// Each added row gets a ColumnAdded handler, which Rows_Clearing later removes. The
		/// scrollbar starts below the header band only when at least one header exists; otherwise
		/// it spans the full height.
		/// </summary>
		private void Rows_Added(object sender, AddedEventArgs e)
		{
			RowItem item = e.Item as RowItem;
			if (item != null)
			{
				item.ColumnAdded += new AlneNex.Controls._TableView.Rows.RowItem.AddedEventHandler(Column_Added);

                //resize the scrollbar
                VsbBar.Size = new Size(VsbBar.Size.Width, this.Height - (mHeaders != null && mHeaders.Count > 0 ? HeaderHeight : 0));

                VsbBar.Location = new Point(this.Width-VsbBar.Width, (mHeaders != null && mHeaders.Count > 0 ? HeaderHeight : 0));

				Calculate_AutoResize();
                Calculate_VsbBar();
			}
		}
        
        /// <summary>
        /// Decides whether the vertical scrollbar is shown and how far it can scroll.
        /// </summary>
        private void Calculate_VsbBar()
        {
			// An automatically resized control grows to fit its rows, so the bar stays hidden.
			if (mAutomaticallyResize)
			{
				VsbBar.Visible = false;
				return;
			}

			// With no rows the bar's visibility is left as it was; Clear hides it explicitly
			// before calling here.
			if (mRows != null && mRows.Count > 0)
			{
				int iRowTotalHeight = RowHeight * mRows.Count;
				
                // Hidden first so it stays hidden when the rows fit; the comparison uses the full
                // control height, header band included.
                VsbBar.Visible = false;
				if (iRowTotalHeight > Height)
				{
					// The range covers the overflow plus one more row. With 10 rows of 45 pixels
					// (450) in a 300 pixel control, Maximum = 450 - 300 + 45 = 195.
					VsbBar.Maximum = (iRowTotalHeight - Height) + RowHeight;
					VsbBar.Visible = true;
                }
			}
		}

		/// <summary>
		/// Draws a row's background at its own bounds. Owner-draw handlers get the hovered row, the
		/// last pointer position and all three row colours to choose from; otherwise a yellow box
		/// labelled with the row's index is drawn.
		/// </summary>
		private void _Row_Draw(Graphics graphics, RowItem row, int scrolloffset)
		{
			Rectangle bounds = row.Bounds;

			if (mOwnerDraw)
				OnDrawRow(new DrawRowEventArgs(graphics, row,
					false, mHoverRowItem, mMouseLocation, bounds,
					mRowHoveredColour, mRowOddColour, mRowEvenColour));
			else
			{
                graphics.FillRectangle(Brushes.Yellow, bounds);
				graphics.DrawRectangle(Pens.Blue, bounds);

				// The index is looked up in the owning table's Rows on each paint, so the label
				// follows the current order.
				TextRenderer.DrawText(graphics, "Row: " + row.Parent.Rows.IndexOf(row).ToString(), 
                    this.Font, bounds, Color.Black, (TextFormatFlags.VerticalCenter | (TextFormatFlags.HorizontalCenter)));
			}
		}
        
		private void Column_Added(object sender, AddedEventArgs e)
		{

		}

		/// <summary>
		/// Draws one cell over its row. Grid settings reach only owner-draw handlers; the default
		/// drawing is a green box with an aqua outline and centred text.
		/// </summary>
		private void _Column_Draw(Graphics graphics, ColumnItem column)
		{
			if (mOwnerDraw)			
				OnDrawColumn(new DrawColumnEventArgs(graphics, column, column.Bounds, mGridLines, mGridColour, mGridThickness));
			else
			{
				graphics.FillRectangle(Brushes.Green, column.Bounds);
				graphics.DrawRectangle(Pens.Aqua, column.Bounds);

				TextRenderer.DrawText(graphics, column.Text, this.Font, column.Bounds, Color.Black,
					TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
			}
		}

		/// <summary>
		/// Only a click on a cell changes the selection. The row event is raised before the column
		/// event, each with the area a handler can have repainted by setting Updated; the control
		/// does not repaint on its own.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{			
            base.OnMouseDown(e);
            TableHitTestInfo info = HitTest(e.X, e.Y);		

			if (info != null && info.Column != null)
			{
				mMouseClick = e;

				mSelectedColumnItem = info.Column;

				Rectangle invalidatearea = mSelectedColumnItem.Parent.Bounds;

				SelectedEventArgs ev = new SelectedEventArgs(mSelectedColumnItem.Parent, e, invalidatearea);
				OnSelectedRowChanged(ev);
				if (ev.Updated)
					Invalidate(invalidatearea);                        

				//fire the column selected event
				invalidatearea = mSelectedColumnItem.Bounds;
				ev = new SelectedEventArgs(mSelectedColumnItem, e, invalidatearea);
				OnSelectedColumnChanged(ev);
				if (ev.Updated)
					Invalidate(invalidatearea);
			}
			else
			{
				// A click that misses every cell clears the selection silently: no events are
				// raised and nothing is repainted.
				if (mSelectedColumnItem != null)
				{
					mSelectedColumnItem = null;
					mMouseClick = null;
				}
			}			
		}

		/// <summary>
		/// Does its work only while HotTracking is on.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

            if (mHotTracking)
			{
                mMouseLocation = e.Location;

                TableHitTestInfo info = HitTest(e.X, e.Y);
                //We hit the column
                if (info != null && info.Column != null)
                {
                    // Once a row is hovered, every move over a cell raises HoverChanged; the first
                    // cell entered from outside only sets the hover row.
                    if (mHoverRowItem != null)
                    {
                        HoverEventArgs ev = new HoverEventArgs(info.Column, e.X, e.Y, info.Column.Bounds);
                        OnHoverChanged(ev);

                        if (ev.Updated)
                            Invalidate(info.Column.Bounds);

                        // Staying in the same row ends here, so HoverCleared and the row repaint
                        // happen only when the row changes.
                        if (mHoverRowItem == info.Column.Parent)
                            return;

                        // Moving to another row clears the old one first and repaints its bounds,
                        // then falls through to set the new row.
                        Rectangle invalidatearea = mHoverRowItem.Bounds;
                        OnHoverCleared(new HoverClearedEventArgs(mHoverRowItem, mHoverRowItem.Bounds));
                        mHoverRowItem = null;
                        Invalidate(invalidatearea);
                    }

                    //Set the Hover row
                    mHoverRowItem = info.Column.Parent;
                    Invalidate(mHoverRowItem.Bounds);                        
                }
                else
                {
                    //no column was hit, clean up the hover
                    if (mHoverRowItem != null)
                    {
                        Rectangle invalidatearea = mHoverRowItem.Bounds;
                        OnHoverCleared(new HoverClearedEventArgs(mHoverRowItem, mHoverRowItem.Bounds));
                        mHoverRowItem = null;
                        Invalidate(invalidatearea);
                    }
				
                    // Over no cell, focus moves to the scrollbar when it is visible and does not
                    // already have it.
                    if (VsbBar.Visible)
                        if (!VsbBar.Focused)							
                            VsbBar.Focus();                        
                }
			}
		}

		/// <summary>
		/// Clears the hover on leave whether or not HotTracking is on, and repaints the whole
		/// control.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);

            if (mHoverRowItem!=null)
                OnHoverCleared(new HoverClearedEventArgs(mHoverRowItem, mHoverRowItem.Bounds));

            mHoverRowItem = null;		
			mMouseLocation = Point.Empty;
			Invalidate();
		}

		/// <summary>
		/// A wheel turn toward the user (negative Delta) raises Value by LargeChange, and a turn
		/// away lowers it.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel (e);

			if (VsbBar.Visible)
			{				
				int addextravalue;
				if (e.Delta < 0)
					addextravalue = -(VsbBar.LargeChange); 
				else
					addextravalue = (VsbBar.LargeChange);

				// The step is applied only when the result stays within Minimum and Maximum, with
				// no clamping: with LargeChange 15, Value 190 and Maximum 195, scrolling down does
				// nothing.
				if (VsbBar.Value + (-addextravalue) <= VsbBar.Maximum)
				{
					if (!(VsbBar.Value + (-addextravalue) < VsbBar.Minimum ))
					{
						VsbBar.Value += -addextravalue;							
						Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Nothing is drawn without at least one header, even when rows exist.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if (mHeaders != null && mHeaders.Count > 0)
			{
				if (mRows != null && mRows.Count > 0)
				{
					for(int rowindex=0;rowindex<mRows.Count;rowindex++)
					{
						// Rows lying fully above the top or starting below the bottom edge are
						// skipped; a partly visible row is drawn in full.
						if (mRows[rowindex].Bounds.Bottom >= 0 && !(mRows[rowindex].Bounds.Top > this.Height))
						{
							_Row_Draw(e.Graphics, mRows[rowindex], (int)VsbBar.Value);

							// Each visible row is drawn before its cells, so the cells paint over
							// the row background.
							if (mRows[rowindex].Columns != null && mRows[rowindex].Columns.Count > 0)
							{
								for(int columnindex=0;columnindex<mRows[rowindex].Columns.Count;columnindex++)
									_Column_Draw(e.Graphics, mRows[rowindex].Columns[columnindex]);
							}
						}						
					}
				}

				// Headers are drawn last, so they sit on top of any row that overlaps the header
				// band.
				for(int headerindex=0;headerindex<=mHeaders.Count-1;headerindex++)
				{
					_Header_Draw(e.Graphics, mHeaders[headerindex], (int)VsbBar.Value);
				}
			}
		}
        
		/// <summary>
		/// Keeps the scrollbar at the right edge under the header band, rewinds it to the top and
		/// rechecks whether it is needed at the new height.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

            VsbBar.Size = new Size(VsbBar.Size.Width, this.Height - (mHeaders != null && mHeaders.Count > 0 ? HeaderHeight : 0));

            VsbBar.Location = new Point(this.Width-VsbBar.Width, (mHeaders != null && mHeaders.Count > 0 ? HeaderHeight : 0));

            VsbBar.Value = 0;
			Calculate_VsbBar();
        }

		/// <summary>
		/// Going through the Headers and Rows getters builds the collections if they were never
		/// used. mRows is then set to null, so the next access builds a new collection with fresh
		/// handlers.
		/// </summary>
		public void Clear()
		{
			Headers.Clear();
			Rows.Clear();
			mRows = null;

			// The scrollbar is rewound and hidden; Calculate_VsbBar finds no rows and leaves it
			// hidden.
			VsbBar.Value = 0;
			VsbBar.Visible = false;
			Calculate_VsbBar();
			Refresh();
		}
		private void VsbBar_Scroll(System.Object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			Invalidate();
		}

		private void VsbBar_Move(System.Object sender, System.EventArgs e)
		{

		}

		private void HsbBar_Scroll(System.Object sender, System.Windows.Forms.ScrollEventArgs e)
		{

		}

		private void HsbBar_Move(System.Object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Scans rows in order and returns the first cell under the point, together with that
		/// cell's index in its row. Returns null when there are no rows or no cell is hit; headers
		/// are not tested.
		/// </summary>
		private TableHitTestInfo HitTest(int x, int y)
		{
			if (mRows != null && mRows.Count > 0)
			{
				ColumnItem foundColumn = null;
				foreach(RowItem item in mRows)
				{					
					if (item.Bounds.Contains(x, y))
					{
						if (item.Columns.Count > 0)
						{
							foreach(ColumnItem columnitem in item.Columns)
							{							
								if (columnitem.Bounds.Contains(x, y))
								{
									foundColumn = columnitem;
									break;
								}
							}
						}
					}

					// A row that contains the point while none of its cells do lets the scan go on
					// to later rows.
					if (foundColumn != null)
					{
						break;
					}
				}
				
                if (foundColumn != null)
					return new TableHitTestInfo(foundColumn.Parent.Columns.IndexOf(foundColumn), foundColumn);
			}

			return null;
		}

		/// <summary>
		/// Wired to the scrollbar in InitializeComponent; any scroll repaints the whole control.
		/// </summary>
		private void VsbBar_Scroll(object sender, ScrollBarEventArgs e)
		{
			Invalidate();
		}
		#region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
	    protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        
        /// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.VsbBar = new ScrollBar();
            this.SuspendLayout();
            // 
            // VsbBar
            // 
            this.VsbBar.Anchor = AnchorStyles.None;
            this.VsbBar.ArrowButtonsColour = Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.VsbBar.ArrowsColour = Color.White;
            this.VsbBar.BackColor = SystemColors.Control;
            this.VsbBar.LargeChange = 15;
            this.VsbBar.Location = new Point(133, 0);
            this.VsbBar.Maximum = 100;
            this.VsbBar.Minimum = 0;
            this.VsbBar.Name = "VsbBar";
            this.VsbBar.Orientation = ScrollOrientation.VerticalScroll;
            this.VsbBar.OwnerDraw = false;
            this.VsbBar.Size = new Size(17, 150);
            this.VsbBar.SmallChange = 1;
            this.VsbBar.TabIndex = 6;
            this.VsbBar.Text = "scrollBar1";
            this.VsbBar.ThumbColour = Color.White;
            this.VsbBar.TrackColour = Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.VsbBar.Value = 0;
            this.VsbBar.Visible = false;
            this.VsbBar.Scroll += new ScrollBar.ScrollBarEventHandler(this.VsbBar_Scroll);
            // 
            // TableView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.VsbBar);
            this.DoubleBuffered = true;
            this.Name = "TableView";
            this.ResumeLayout(false);
		}

		#endregion
    }
}
