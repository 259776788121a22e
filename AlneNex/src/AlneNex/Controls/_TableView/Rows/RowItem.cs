using System.Drawing;

using AlneNex.Controls._TableView.Columns;
using AlneNex.Controls._TableView.EventArgs;

namespace AlneNex.Controls._TableView.Rows
{
    /// <summary>
    /// The RowItem class, a derived implementation of the ItemBase class, 
    /// defining how a RowItem should look.
    /// </summary>
    public class RowItem : ItemBase
    {
        /// <summary>
        /// Holds the private field for the Columns property.
        /// </summary>
        private ColumnCollection mColumns;

        /// <summary>
        /// This delegate is separate from the collection's own AddedEventHandler. ColumnAdded
        /// re-raises column additions with the row as sender.
        /// </summary>
        public delegate void AddedEventHandler(object sender, AddedEventArgs e);
        public event AddedEventHandler ColumnAdded;
        protected virtual void OnColumnAdded(AddedEventArgs e)
        {
            // If an event handler or delegate exists then invoke all subscribers
            ColumnAdded?.Invoke(this, e);
        }

        /// <summary>
        /// Constructor for RowItem class.
        /// </summary>
        public RowItem()
        {
        }

        /// <summary>
        /// The Columns property.
        /// </summary>
        public ColumnCollection Columns
        {
            get
            {
                // The column collection is created on first access. The handler is therefore
                // subscribed exactly once per row.
                if (this.mColumns == null)
                {
                    this.mColumns = new ColumnCollection(this);
                    this.mColumns.Added += Columns_Added;
                }
                return this.mColumns;
            }
        }

        /// <summary>
        /// The AddedEventArgs from the column collection are forwarded unchanged, so Item is the
        /// ColumnItem and Index is its position in this row.
        /// </summary>
        private void Columns_Added(object sender, AddedEventArgs e)
        {
            OnColumnAdded(e);
        }

        /// <summary>
        /// The Bounds property.<br />
        /// Uses method Location and Size to create the bounds.
        /// </summary>
        public Rectangle Bounds {
            get {
                Point rLocation = this.Location;
                Size rSize = this.Size;
                // The scroll offset is subtracted only while the vertical bar is visible. With a
                // hidden bar the rows are drawn at their unscrolled positions.
                return new Rectangle(rLocation.X, rLocation.Y - (this.GetParent.VsbBar.Visible ? (int)this.GetParent.VsbBar.Value : 0), rSize.Width, rSize.Height);
            } 
        }

        /// <summary>
        /// The Location method, defines the position on screen, relative to its header.
        /// </summary>
        public Point Location {
            get {
                int headerHeight = this.GetParent.HeaderHeight;
                // The Y position is the header height plus the heights of all rows before this
                // one. With a header height of 20 and rows 18 tall, the row at index 2 sits at Y
                // 56. A row that is not in Rows, or that belongs to a table with no headers, gets
                // the header height only.
                if ( this.GetParent.Headers.Count > 0 && this.GetParent.Rows.Count > 0) {                
                    int thisRowIndex = this.GetParent.Rows.IndexOf(this);
                    if ( thisRowIndex > 0 ) {
                        for ( int i = 0; i < this.GetParent.Rows.Count - 1; i++ ) {
                            // Each earlier row adds Size.Height, which is the table's RowHeight,
                            // not the per-row Height property.
                            headerHeight += this.GetParent.Rows[i].Size.Height;
                            if ( i == thisRowIndex - 1 ) {
                                break;
                            }
                        }
                    }
                }
                
                return new Point(0, headerHeight);
            }
        }

        /// <summary>
        /// The Size method, defines the size of the item.
        /// </summary>
        public Size Size {
            get {
                // The width shrinks by the scroll bar's width while the bar is visible, so rows do
                // not run under it.
                return new Size(this.GetParent.Width - (this.GetParent.VsbBar.Visible ? this.GetParent.VsbBar.Width : 0), this.GetParent.RowHeight);
            }
        }

        /// <summary>
        /// The Height property, defines how tall the item should be.
        /// </summary>
        public int Height { get { return this.GetHeight; } set { this.SetHeight = value; } }

        /// <summary>
        /// The Index property.
        /// </summary>
        public int Index {
            get {
                // -1 means the row has no table. It is also the value when the row is not found in
                // the table's Rows.
                if ( this.GetParent == null )
                    return -1;
                return this.GetParent.Rows.IndexOf(this);
            }
        }

        /// <summary>
        /// The Parent property, defines which object is associated with this item.
        /// </summary>
        public TableView Parent { get { return this.GetParent; } set { this.SetParent = value; } }
    }
}
