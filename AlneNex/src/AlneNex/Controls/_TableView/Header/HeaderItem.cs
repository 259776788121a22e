using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlneNex.Controls._TableView.Header
{
    /// <summary>
    /// The HeaderItem class, a derived implementation of the ItemBase class, 
    /// defining how a header should look.
    /// </summary>
    public class HeaderItem : ItemBase
    {
        /// <summary>
        /// Constructor for HeaderItem class.
        /// </summary>
        public HeaderItem()
        {
        }

        /// <summary>
        /// Constructor for HeaderItem class.
        /// </summary>
        /// <param name="text">The value for the text property.</param>
        public HeaderItem(string text) : base(text) { }

        /// <summary>
        /// Constructor for HeaderItem class.
        /// </summary>
        /// <param name="text">The value for the text property.</param>
        /// <param name="width">The value for the width property.</param>
        /// <param name="textformatflagstype">The text format flags for the associated control.</param>
        public HeaderItem(string text, float width, TextFormatFlags textformatflagstype) : base(text, width, textformatflagstype) { }

        /// <summary>
        /// The Bounds property.<br />
        /// Uses method Location and Size to create the bounds.
        /// </summary>
        public Rectangle Bounds {
            get {
                Point rLocation = this.Location;
                Size rSize = this.Size;
                return new Rectangle(rLocation.X, rLocation.Y, rSize.Width, rSize.Height);
            } 
        }

        /// <summary>
        /// The Location method, defines the position on screen, relative to its header. 
        /// </summary>
        public Point Location {
            get {
                int newX = 0;
                if ( this.GetParent.Headers != null && this.GetParent.Headers.Count > 0 ) {
                    // X is the sum of the floored pixel widths of every header before this one. In
                    // a 400 px table with headers of 25% and 50%, the third header starts at 100 +
                    // 200 = 300. A header not in the list, or the first one, starts at 0.
                    int thisIndex = this.GetParent.Headers.IndexOf(this);
                    if ( thisIndex > 0 ) {
                        for ( int i = 0; i < this.GetParent.Headers.Count - 1; i++ ) {
                            if ( i == thisIndex ) {
                                break;
                            }
                            newX += (int)Math.Floor(this.GetParent.Width * 0.01f * this.GetParent.Headers[i].Width);
                        }
                    }
                }
                return new Point(newX, 0);
            }
        }

        /// <summary>
        /// The Size method, defines the size of the item, if Width is -1 then it takes the space left by the other cells.  
        /// <br />This creates the effect of the last cell always filling the remaining space.
        /// </summary>
        public Size Size {
            get {   
                // A Width of -1 marks the header that fills whatever the other headers leave.
                if (this.Width != -1)
                    return new Size((int)Math.Floor(this.GetParent.Width * 0.01f * this.Width), this.GetParent.HeaderHeight);
                
                int headerWidth = 0;
                int thisHeaderIndex = this.GetParent.Headers.IndexOf(this);
                for ( int i = 0; i < this.GetParent.Headers.Count; i++ ) {
                    if ( i == thisHeaderIndex ) {
                        // Stops Width from being calculated, as we're at the width to calculate from
                    } else {
                        // Every other header's floored width is subtracted from the table width.
                        // With 400 px and headers of 25%, 50% and -1, the fill header gets 400 -
                        // 100 - 200 = 100. Pixels lost to flooring end up in the fill header.
                        headerWidth += (int)Math.Floor(this.GetParent.Width * 0.01f * this.GetParent.Headers[i].Width);
                    }
                }
                // Calculate the width to calculate from
                headerWidth = this.GetParent.Width - headerWidth;
                return new Size(headerWidth, this.GetParent.HeaderHeight);
            }
        }

        /// <summary>
        /// The Width property, defines how wide the item should be, if -1 the Width
        /// be calculated as the remaining space in the table.
        /// </summary>
        public float Width { get { return this.GetWidth; } set { this.SetWidth = value; } }

        /// <summary>
        /// The Text property, defines the string() that will be displayed with the item.
        /// </summary>
        public string Text { get { return this.GetText; } set { this.SetText = value; } }

        /// <summary>
        /// The Parent property, defines which object is associated with this item.
        /// </summary>
        public TableView Parent { get { return this.GetParent; } set { this.SetParent = value; } }

        /// <summary>
        /// The TextFormatFlags property.
        /// </summary>
        public TextFormatFlags TextFormatFlagsType { get { return this.GetTextFormatFlagsType; } set { this.SetTextFormatFlagsType = value; } }
    }
}
