namespace AlneNex.Controls._TableView.Rows
{
    /// <summary>
    /// Provides a base for creating a control, defining the behaviour for 
    /// how an item should be listed.
    /// </summary>
    public class ItemBase
    {
        /// <summary>
        /// The Height property, defines how tall the item should be.
        /// </summary>
        protected int GetHeight { get { return this.mHeight; } }
        /// <summary>
        /// Setter-only property paired with GetHeight. Assigning through it is the only way
        /// subclasses change the height, because mHeight is private.
        /// </summary>
        protected int SetHeight { set { this.mHeight = value; } }

        /// <summary>
        /// The Parent property, defines which TableView object is associated with this item.
        /// </summary>
        protected TableView GetParent { get { return this.mParent; } }
        /// <summary>
        /// The assignment is skipped when the same TableView is set again, so re-parenting to the
        /// current owner leaves the field as it is.
        /// </summary>
        protected TableView SetParent { set { if (this.mParent != value) this.mParent = value; } }

        /// <summary>
        /// Holds the private field for the Height property.
        /// </summary>
        private int mHeight;
        /// <summary>
        /// Holds the private field for the Parent property.
        /// </summary>
        private TableView mParent;

        /// <summary>
        /// Constructor for ItemBase class.
        /// </summary>
        public ItemBase()
        {
        }

        /// <summary>
        /// Constructor for ItemBase class.
        /// </summary>
        /// <param name="height">The value for the height property.</param>
        public ItemBase(int height)
        {
            // Only this constructor sets a height. The parameterless one leaves mHeight at 0.
            this.mHeight = height;
        }
    }
}
