using System;
using System.Drawing;
using System.Windows.Forms;
using AlneNex.Controls._ItemView;
using AlneNex.Controls._TableView;
using AlneNex.Controls._TableView.EventArgs;

namespace AlneNex.Controls {
    public class ItemView : System.Windows.Forms.UserControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public delegate void DrawItemEventHandler(object sender, _ItemView.EventArgs.DrawItemEventArgs e);
        public delegate void HeaderAddedEventHandler(object sender, AddedEventArgs e);
        public delegate void DrawHeaderEventHandler(object sender, _TableView.EventArgs.DrawEventArgs e);
        public delegate void DrawRowEventHandler(object sender, _TableView.EventArgs.DrawRowEventArgs e);
        public delegate void ColumnAddedEventHandler(object sender, AddedEventArgs e);
        public delegate void DrawColumnEventHandler(object sender, DrawColumnEventArgs e);
        public delegate void SelectedRowChangedEventHandler(object sender, SelectedEventArgs e);
        public delegate void SelectedColumnChangedEventHandler(object sender, SelectedEventArgs e);
        public delegate void HoverChangedEventHandler(object sender, HoverEventArgs e);
        public delegate void HoverClearedEventHandler(object sender, HoverClearedEventArgs e);
        public delegate void ClearingEventHandler(object sender, System.EventArgs e);
        public delegate void ClearedEventHandler(object sender, System.EventArgs e);

        public ItemView() {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            InitializeComponent();

            this.table1.Header_Added += new TableView.HeaderAddedEventHandler(_Table_HeaderAdded);
            this.table1.HeaderDraw += new TableView.DrawHeaderEventHandler(_Table_HeaderDraw);
            this.table1.Row_Added += new TableView.RowAddedEventHandler(_Table_RowAdded);
            this.table1.Row_Removed += new TableView.RowRemovedEventHandler(_Table_Row_Removed);
            this.table1.RowDraw += new TableView.DrawRowEventHandler(_Table_RowDraw);
            this.TableView.ColumnDraw += new TableView.DrawColumnEventHandler(_Table_ColumnDraw);
            this.TableView.SelectedRowChanged += new TableView.SelectedRowChangedEventHandler(_Table_SelectedRowChanged);
            this.TableView.SelectedColumnChanged += new TableView.SelectedColumnChangedEventHandler(_Table_SelectedColumnChanged);
            this.TableView.HoverChanged += new TableView.HoverChangedEventHandler(_Table_HoverChanged);
            this.TableView.HoverCleared += new TableView.HoverClearedEventHandler(_Table_HoverCleared);
            this.TableView.Clearing += new TableView.ClearingEventHandler(_Table_Clearing);
            this.TableView.Cleared += new TableView.ClearEventHandler(_Table_Cleared);
            this.TableView.SizeChanged += new System.EventHandler(this.Table_SizeChanged);
        }

        private void _Table_Clearing(object sender, System.EventArgs e) { OnTable_Clearing(e); }

        private void _Table_Cleared(object sender, System.EventArgs e) { OnTable_Cleared(e); }

        private void _Table_HoverCleared(object sender, HoverClearedEventArgs e) { OnTable_HoverCleared(e); }

        private void _Table_HoverChanged(object sender, HoverEventArgs e) { OnTable_HoverChanged(e); }

        #region Event Definition
        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Occurs in owner-draw mode, when an item needs to be drawn.")]
        public event DrawItemEventHandler DrawItem;
        public virtual void OnDrawItem(_ItemView.EventArgs.DrawItemEventArgs e) {
            if (DrawItem != null) DrawItem(this, e);
        }

        public event HeaderAddedEventHandler Table_HeaderAdded;
        protected virtual void OnTable_HeaderAdded(AddedEventArgs e) {
            if (Table_HeaderAdded != null) Table_HeaderAdded(this, e);
        }

        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Occurs in owner-draw mode, when an header needs to be drawn.")]
        public event DrawHeaderEventHandler Table_HeaderDraw;
        public virtual void OnTable_DrawHeader(_TableView.EventArgs.DrawEventArgs e) {
            if (Table_HeaderDraw != null) Table_HeaderDraw(this, e);
        }

        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Occurs in owner-draw mode, when an row needs to be drawn.")]
        public event DrawRowEventHandler Table_RowDraw;
        public virtual void OnTable_DrawRow(_TableView.EventArgs.DrawRowEventArgs e) {
            if (Table_RowDraw != null) Table_RowDraw(this, e);
        }

        public event ColumnAddedEventHandler TableRowColumn;
        protected virtual void OnTable_ColumnAdded(AddedEventArgs e) {
            if (TableRowColumn != null) TableRowColumn(this, e);
        }

        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Occurs in owner-draw mode, when an column needs to be drawn.")]
        public event DrawColumnEventHandler Table_ColumnDraw;
        public virtual void OnTable_DrawColumn(DrawColumnEventArgs e) {
            if (Table_ColumnDraw != null) Table_ColumnDraw(this, e);
        }

        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Event raised when the selection state of an row has changed.")]
        public event SelectedRowChangedEventHandler Table_SelectedRowChanged;
        protected virtual void OnTable_SelectedRowChanged(SelectedEventArgs e) {
            if (Table_SelectedRowChanged != null) Table_SelectedRowChanged(this, e);
        }

        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Event raised when the selection state of an column has changed.")]
        public event SelectedColumnChangedEventHandler Table_SelectedColumnChanged;
        protected virtual void OnTable_SelectedColumnChanged(SelectedEventArgs e) {
            if (Table_SelectedColumnChanged != null) Table_SelectedColumnChanged(this, e);
        }

        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Event raised when the mouse moves.")]
        public event HoverChangedEventHandler Table_HoverChanged;
        protected virtual void OnTable_HoverChanged(HoverEventArgs e) {
            if (Table_HoverChanged != null) Table_HoverChanged(this, e);
        }

        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Event raised when the hover is getting rest.")]
        public event HoverClearedEventHandler Table_HoverCleared;
        protected virtual void OnTable_HoverCleared(HoverClearedEventArgs e) {
            if (Table_HoverCleared != null) Table_HoverCleared(this, e);
        }

        public event ClearingEventHandler Table_Clearing;
        protected virtual void OnTable_Clearing(EventArgs e) {
            if (Table_Clearing != null) Table_Clearing(this, e);
        }

        public event ClearedEventHandler Table_Cleared;
        protected virtual void OnTable_Cleared(EventArgs e) {
            if (Table_Cleared != null) Table_Cleared(this, e);
        }
        #endregion

        #region Properties
        public TableView TableView { get { return this.table1; } }

        public int ItemHeight { get { return mItemHeight; } set { mItemHeight = value; } }
        public int RowHeight { get { return mRowHeight; } set { mRowHeight = value; } }

        private _ItemView.ItemViewItem mItem = null;
        public _ItemView.ItemViewItem Item {
            get { return mItem; }
            set {
                mItem = value;
                if (mItem != null) mItem.Parent = this;
                this.Refresh();
            }
        }

        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Controls whether the system or the user paints items/subitems.")]
        public bool OwnerDraw {
            get { return mOwnerDraw; }
            set {
                mOwnerDraw = value;
                this.Refresh();
                // Update the Table View
                if (this.TableView != null) {
                    this.TableView.OwnerDraw = mOwnerDraw;
                }
            }
        }
        #endregion

        #region Drawing Methodss
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            if (mItem != null) DrawListViewItem(e.Graphics, mItem);
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);

            if (ItemHeight > 0) {
                table1.Location = new System.Drawing.Point(0, ItemHeight);
                table1.Size = new System.Drawing.Size(this.Width, this.Height - ItemHeight);
            }
        }

        private void DrawListViewItem(Graphics graphics, _ItemView.ItemViewItem item) {
            System.Drawing.Rectangle rc = item.Bounds;
            if (mOwnerDraw)
                OnDrawItem(new _ItemView.EventArgs.DrawItemEventArgs(graphics, item, rc));
            else
                System.Windows.Forms.TextRenderer.DrawText(graphics, item.Text, this.Font, rc, System.Drawing.Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
        #endregion
        
        private bool mOwnerDraw = false;


        #region Dispose
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.table1 = new TableView();
            this.SuspendLayout();
            // 
            // table1
            // 
            this.table1.AutomaticallyResize = false;
            this.table1.BackColor = System.Drawing.Color.Transparent;
            this.table1.GridColour = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.table1.GridLines = true;
            this.table1.GridThickness = 1F;
            this.table1.HeaderHeight = 30;
            this.table1.HotTracking = false;
            this.table1.Location = new System.Drawing.Point(21, 16);
            this.table1.Name = "table1";
            this.table1.OwnerDraw = false;
            this.table1.RowEvenColour = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.table1.RowHeight = 45;
            this.table1.RowHoveredColour = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.table1.RowOddColour = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.table1.Size = new System.Drawing.Size(98, 104);
            this.table1.TabIndex = 4;
            // 
            // ItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.table1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ItemView";
            this.ResumeLayout(false);

        }

        #endregion

        private int mItemHeight;
        private int mRowHeight; 

        private void Table_SizeChanged(object sender, System.EventArgs e) {
            this.Size = new System.Drawing.Size(this.Size.Width, this.ItemHeight + this.TableView.Size.Height);
        }

        private TableView table1;

        private void _Table_Row_Removed(object sender, System.EventArgs e) {
            this.Size = new Size(this.Size.Width, this.ItemHeight + this.TableView.Size.Height);
        }

        private void _Table_SelectedRowChanged(object sender, SelectedEventArgs e) {
            OnTable_SelectedRowChanged(e); 
        }

        private void _Table_SelectedColumnChanged(object sender, SelectedEventArgs e) {
            OnTable_SelectedColumnChanged(e); 
        }

        private void _Table_RowDraw(object sender, _TableView.EventArgs.DrawRowEventArgs e) {
            OnTable_DrawRow(e);
        }

        private void _Table_RowAdded(object sender, AddedEventArgs e) {
        }

        private void _Table_ColumnDraw(object sender, DrawColumnEventArgs e) {
            OnTable_DrawColumn(e);
        }

        private void _Table_HeaderAdded(object sender, AddedEventArgs e) {
            OnTable_HeaderAdded(e);
        }

        private void _Table_HeaderDraw(object sender, _TableView.EventArgs.DrawEventArgs e) {
            OnTable_DrawHeader(e); 
        }

    }
}
