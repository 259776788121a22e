using System.Windows.Forms;

namespace AlneNex.Controls._TableView.Header
{
    /// <summary>
    /// Provides a base for creating a control, defining the behaviour for 
    /// how an item should be listed.
    /// </summary>
    public class ItemBase
    {
        /// <summary>
        /// The Width property, defines how wide the item should be
        /// </summary>
        protected float GetWidth { get { return this.mWidth; } }
        /// <summary>
        /// Setter-only property paired with GetWidth. The width is a percentage of the table width,
        /// or -1 to fill the remaining space.
        /// </summary>
        protected float SetWidth { set { this.mWidth = value; } }

        /// <summary>
        /// The Parent property, defines which TableView object is associated with this item.
        /// </summary>
        protected TableView GetParent { get { return this.mParent; } }
        /// <summary>
        /// The assignment is skipped when the same TableView is set again.
        /// </summary>
        protected TableView SetParent { set { if (this.mParent != value) this.mParent = value; } }

        /// <summary>
        /// Holds the private field for the Text property.
        /// </summary>
        private string mText;
        /// <summary>
        /// Holds the private field for the Width property.
        /// </summary>
        private float mWidth;
        /// <summary>
        /// Holds the private field for the Parent property.
        /// </summary>
        private TableView mParent;

        /// <summary>
        /// Holds the TextFormatFlags for the associated control.
        /// </summary>
        private TextFormatFlags mTextFormatFlagsType;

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
            // This constructor leaves the width at 0 and the flags at their default value. Such a
            // header takes no space until Width is set.
            this.mText = text;
        }

        /// <summary>
        /// Constructor for ItemBase class.
        /// </summary>
        /// <param name="text">The value for the text property.</param>
        /// <param name="width">The value for the width property.</param>
        /// <param name="textformatflagstype">The text format flags for the associated control.</param>
        public ItemBase(string text, float width, TextFormatFlags textformatflagstype)
        {
            this.mText = text;
            this.mWidth = width;
            this.mTextFormatFlagsType = textformatflagstype;
        }

        /// <summary>
        /// Holds the string() object, defining the Text property that 
        /// will be displayed within the Items.
        /// </summary>
        protected string GetText { get { return this.mText; } }
        /// <summary>
        /// Text and the format flags are only written when the new value differs. Assigning an
        /// equal value leaves the fields as they are.
        /// </summary>
        protected string SetText { set { if (this.mText != value) this.mText = value; } }
        protected TextFormatFlags GetTextFormatFlagsType { get { return this.mTextFormatFlagsType; } }
        protected TextFormatFlags SetTextFormatFlagsType { set { if (this.mTextFormatFlagsType != value) this.mTextFormatFlagsType = value; } }
    }
}
