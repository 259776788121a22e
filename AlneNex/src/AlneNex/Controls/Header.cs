using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlneNex.Controls._Header;

namespace AlneNex.Controls
{
    public class Header : System.Windows.Forms.Control
    {
        private bool mOwnerDraw;
        private ColumnCollection mColumns;

        #region Events

        public delegate void DrawTitleEventHandler(object sender, DrawTitleEventArgs e);
        [Category("Behavior"), Description("Occurs in owner-draw mode, when the title needs to be drawn.")]
        public event DrawTitleEventHandler DrawTitle;

        protected virtual void OnDrawTitle(DrawTitleEventArgs e)
        {
            if (DrawTitle != null)
                DrawTitle(this, e);
        }

        public delegate void DrawColumnEventHandler(object sender, DrawColumnEventArgs e);
        [Category("Behavior"), Description("Occurs in owner-draw mode, when a column needs to be drawn.")]
        public event DrawColumnEventHandler DrawColumn;

        protected virtual void OnDrawColumn(DrawColumnEventArgs e)
        {
            if (DrawColumn != null)
                DrawColumn(this, e);
        }
        #endregion

        public Header()
        {
            // The control paints itself fully in WM_PAINT with double buffering, a resize triggers
            // a full repaint, and a transparent BackColor shows the parent through it.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        #region Properties

        /// <summary>
        /// Controls whether the system or the user paints the title and the columns.
        /// </summary>
        [Category("Behavior"), Description("Controls whether the system or the user paints the title and the columns.")]
        public bool OwnerDraw
        {
            get { return mOwnerDraw; }
            set
            {
                mOwnerDraw = value;
                Invalidate();
            }
        }

        #endregion

        public ColumnCollection Columns
        {
            get
            {
                // The collection is created on first access, and its Added handler is attached
                // exactly once at that point. Clear raises nothing, so the owner repaints after it
                // (FrmMain resets Text).
                if (mColumns == null)
                {
                    mColumns = new ColumnCollection();
                    mColumns.Added += new ColumnCollection.AddedEventHandler(Columns_Added);
                }

                return mColumns;
            }
        }

        private void Columns_Added(object sender, AddedEventArgs e)
        {
            Calculate_Columns();
            Invalidate();
        }

        /// <summary>
        /// The title takes the upper half of the control and the columns share the lower half in
        /// equal widths. With a width of 848 and 4 columns each column is 212 pixels wide.
        /// </summary>
        private void Calculate_Columns()
        {
            if (mColumns != null && mColumns.Count > 0)
            {
                int width = Width / mColumns.Count;
                for (int x = 0; x < mColumns.Count; x++)
                {
                    mColumns[x].Location = new Point(x * width, Height / 2);
                    mColumns[x].Size = new Size(width, Height - Height / 2);
                }
            }
        }

        private void _Title_Draw(Graphics graphics, Rectangle bounds)
        {
            if (mOwnerDraw)
                OnDrawTitle(new DrawTitleEventArgs(graphics, this.Text, bounds));
            else
                TextRenderer.DrawText(graphics, this.Text, this.Font, bounds, this.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }

        private void _Column_Draw(Graphics graphics, ColumnItem column)
        {
            // The column is split in two: the title above, the value below.
            Rectangle bounds = column.Bounds;
            Rectangle titlebounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height / 2);
            Rectangle valuebounds = new Rectangle(bounds.X, titlebounds.Bottom, bounds.Width, bounds.Height - titlebounds.Height);

            if (mOwnerDraw)
                OnDrawColumn(new DrawColumnEventArgs(graphics, column.Text, column.Value, titlebounds, valuebounds));
            else
            {
                TextRenderer.DrawText(graphics, column.Text, this.Font, titlebounds, this.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
                TextRenderer.DrawText(graphics, column.Value, this.Font, valuebounds, this.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            _Title_Draw(e.Graphics, new Rectangle(0, 0, Width, Height / 2));

            if (mColumns != null && mColumns.Count > 0)
            {
                for (int x = 0; x < mColumns.Count; x++)
                    _Column_Draw(e.Graphics, mColumns[x]);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            Calculate_Columns();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            Invalidate();
        }
    }
}
