/*
 * Ties a push button list to the panel that owns it. Collection.Add sets the owner as each
 * button's Parent before appending, so handlers of the base Added event already see the link.
 */
using System.Collections;

namespace AlneNex.Controls._PushButtonScrollablePanel
{
    public class PushButtonCollection : Collection
    {
        public PushButtonCollection(PushButtonScrollablePanel Owner) : base(Owner) { }
    }

    public class Collection : CollectionBase
    {
        private PushButtonScrollablePanel mOwner;
        /// <summary>
        /// With this constructor Owner stays null, so Add sets each button's Parent to null and its
        /// Index reads -1.
        /// </summary>
        public Collection() { }
        public Collection(PushButtonScrollablePanel Owner)
        {
            mOwner = Owner;
        }

        public PushButtonScrollablePanel Owner => mOwner;

        public new void Add(PushButton pushbutton)
        {
            // Parent is set before base.Add, because base.Add raises Added and handlers may read
            // the button's Parent.
            pushbutton.Parent = Owner;
            base.Add(pushbutton);
        }

        public new void Clear()
        {
            base.Clear();
        }
    }
}
