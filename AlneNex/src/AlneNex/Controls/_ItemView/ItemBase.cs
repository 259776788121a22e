using System.Drawing;

namespace AlneNex.Controls._ItemView
{
    /// <summary>
    /// Provides a base for creating a control, defining the behaviour for 
    /// how an item should be listed.
    /// </summary>
    public class ItemBase
    {
        /// <summary>
        /// The Location property, defines the position of the item.
        /// </summary>
        protected Point GetLocation { get { return mLocation; } }
        /// <summary>
        /// Setter-only property. Equal values are not reassigned.
        /// </summary>
        protected Point SetLocation { set { if (this.mLocation != value) this.mLocation = value; } }

        /// <summary>
        /// The Parent property, defines which ItemView object is associated with this item.
        /// </summary>
        protected ItemView GetParent { get { return this.mParent; } }
        /// <summary>
        /// The assignment is skipped when the same ItemView is set again.
        /// </summary>
        protected ItemView SetParent { set { if (this.mParent != value) this.mParent = value; } }

        /// <summary>
        /// Holds the private field for the Location property.
        /// </summary>
        private Point mLocation;
        /// <summary>
        /// Holds the private field for the Text property.
        /// </summary>
        private string mText;
        /// <summary>
        /// Holds the private field for the Parent property.
        /// </summary>
        private ItemView mParent;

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
