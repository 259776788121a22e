using System.Drawing;

namespace AlneNex.Controls._ItemView
{
    /// <summary>
    /// The Item class, a derived implementation of the ItemBase class, 
    /// defining how an Item should look.
    /// </summary>
    public class ItemViewItem : ItemBase
    {        
        /// <summary>
        /// The Parent property, defines which object is associated with this item.
        /// </summary>
        public ItemView Parent { get { return this.GetParent; } set { this.SetParent = value; } }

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

        /// <summary>
        /// The Location method, defines the position of the item. 
        /// </summary>
        public Point Location { get { return this.GetLocation; } set { this.SetLocation = value; } }

        /// <summary>
        /// The Size method, defines the size of the item.
        /// </summary>
        public Size Size {
            get {                
                // Every item spans the full width of its ItemView and has the view's ItemHeight.
                // Only the Location differs between items.
                return new Size(this.GetParent.Width, this.GetParent.ItemHeight);
            }
        }

        /// <summary>
        /// The Text property, defines the string() that will be displayed with the item.
        /// </summary>
        public string Text { get { return this.GetText; } set { this.SetText = value; } }

        /// <summary>
        /// Constructor for ItemViewItem class.
        /// </summary>
        public ItemViewItem()
        {
        }
    }
}
