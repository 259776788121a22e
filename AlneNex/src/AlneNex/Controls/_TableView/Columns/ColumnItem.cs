using System;
using System.Drawing;

using AlneNex.Controls._TableView.Rows;

namespace AlneNex.Controls._TableView.Columns
{
    /// <summary>
    /// The ColumnItem class, a derived implementation of the ItemBase class, 
    /// defining how a column should look.
    /// </summary>
    public class ColumnItem : ItemBase
    {
        /// <summary>
        /// Constructor for ColumnItem class.
        /// </summary>
        public ColumnItem()
        {
        }

        /// <summary>
        /// Constructor for ColumnItem class.
        /// </summary>
        /// <param name="text">The value for the text property.</param>
        public ColumnItem(string text) : base(text) { }

        /// <summary>
        /// The Bounds property.<br />
        /// Uses method Location and Size to create the bounds.  Allows us to
        /// define where the item should be rendered
        /// </summary>
        public Rectangle Bounds {
            get {
                Point rLocation = this.Location;
                Size rSize = this.Size;
                return new Rectangle(rLocation.X, rLocation.Y, rSize.Width, rSize.Height);
            } 
        }

        public Point Location {
            get {
                int newX = 0;
                if ( this.GetParent.Parent.Headers != null && this.GetParent.Parent.Headers.Count > 0 ) {
                    // A column's index within its row selects the header it lines up with. X is
                    // the sum of the floored widths of the headers to its left, matching
                    // HeaderItem.Location.
                    int thisIndex = this.GetParent.Columns.IndexOf(this);
                    if ( thisIndex >= 0 ) {
                        for ( int i = 0; i < this.GetParent.Parent.Headers.Count - 1; i++ ) {
                            if ( i == thisIndex ) {
                                break;
                            }
                            newX += (int)Math.Floor(this.GetParent.Parent.Width * 0.01f * this.GetParent.Parent.Headers[i].Width);
                        }
                    }
                }
                // Y follows the row's unscrolled position minus the scroll bar's Value. The Value
                // is subtracted whether or not the bar is visible.
                return new Point(newX, this.GetParent.Location.Y - (int)this.GetParent.Parent.VsbBar.Value);
            }
        }

        /// <summary>
        /// The Size method, defines the size of the item.
        /// </summary>
        public Size Size {
            get {
                int thisWidth = 0;
                if ( this.GetParent.Parent.Headers != null && this.GetParent.Parent.Headers.Count > 0 ) {
                    int thisHeaderIndex = this.GetParent.Columns.IndexOf(this);
                    // A column with no matching header, such as a fourth column under three
                    // headers, gets width 0.
                    if ( thisHeaderIndex < 0 || thisHeaderIndex > this.GetParent.Parent.Headers.Count - 1 )
                        return new Size(thisWidth, this.GetParent.Parent.RowHeight);
                    // A -1 header makes this column fill the space left by the others, computed
                    // the same way as HeaderItem.Size.
                    if ( this.GetParent.Parent.Headers[thisHeaderIndex].Width != -1 ) {
                        if ( thisHeaderIndex >= 0 && thisHeaderIndex <= this.GetParent.Parent.Headers.Count - 1 )
                            thisWidth = (int)Math.Floor(this.GetParent.Parent.Width * 0.01f * this.GetParent.Parent.Headers[thisHeaderIndex].Width);
                        else
                            return new Size(thisWidth, this.GetParent.Parent.RowHeight);
                    } else {
                        int headerWidth = 0;
                        for ( int i = 0; i < this.GetParent.Parent.Headers.Count; i++ ) {
                            if ( i == thisHeaderIndex ) {
                                // Stops Width from being calculated, as we're at the width to calculate from
                            } else {
                                headerWidth += (int)Math.Floor(this.GetParent.Parent.Width * 0.01f * this.GetParent.Parent.Headers[i].Width);
                            }
                        }
                        // Calculate the width to calculate from
                        thisWidth = this.GetParent.Parent.Width - headerWidth;
                    }
                }
                
                return new Size(thisWidth, this.GetParent.Parent.RowHeight);
            }
        }

        /// <summary>
        /// The Text property, defines the string() that will be displayed with the item.
        /// </summary>
        public string Text { get { return this.GetText; } set { this.SetText = value; } }
          
        /// <summary>
        /// The Index property.
        /// </summary>
        public int Index {
            get {
                if ( this.GetParent == null )
                    return -1;
                return this.GetParent.Columns.IndexOf(this);
            }
        }

        /// <summary>
        /// The Parent property, defines which object is associated with this item.
        /// </summary>
        public RowItem Parent { get { return this.GetParent; } set { this.SetParent = value; } }
    }
}
