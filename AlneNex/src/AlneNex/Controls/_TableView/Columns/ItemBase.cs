using System.Drawing;
using AlneNex.Controls._TableView.Rows;

namespace AlneNex.Controls._TableView.Columns
{
    /// <summary>
    /// Provides a base for creating a control, defining the behaviour for 
    /// how an item should be listed.
    /// </summary>
    public class ItemBase
    {
        /// <summary>
        /// The Bounds property.  Returns an empty Rectangle.
        /// </summary>
        protected Rectangle GetBounds { get { return Rectangle.Empty; } }
        /// <summary>
        /// The Parent property, defines which RowItem object is associated with this item.
        /// </summary>
        protected RowItem GetParent { get { return this.mParent; } }
        /// <summary>
        /// The assignment is skipped when the same RowItem is set again.
        /// </summary>
        protected RowItem SetParent { set { if (this.mParent != value) this.mParent = value; } }

        /// <summary>
        /// Holds the private field for the Text property.
        /// </summary>
        private string mText;
        /// <summary>
        /// Holds the private field for the Parent property.
        /// </summary>
        private RowItem mParent;

        /// <summary>
        /// Constructor for ItemBase class.
        /// </summary>
        public ItemBase()
        {
        }

        /// <summary>
        /// Constructor for ItemBase class.
        /// </summary>
        /// <param name="text">The value for the text property.</param>
        public ItemBase(string text)
        {
            this.mText = text;
        }

        /// <summary>
        /// Holds the string() object, defining the Text property that 
        /// will be displayed within the Items.
        /// </summary>
        protected string GetText { get { return this.mText; } }
        /// <summary>
        /// Text is only written when the new value differs.
        /// </summary>
        protected string SetText { set { if (this.mText != value) this.mText = value; } }
    }
}
