/*
 * List of Key items that raises Added after each Add call; Add hides List.Add, so AddRange, Insert
 * or a call through a List<Key> reference raises nothing.
 */
using System;
using System.Collections.Generic;

namespace Databases.SQL
{
    public class KeysCollection : System.Collections.Generic.List<Key>
    {
        public event AddedKeyEventHandler Added;
        public delegate void AddedKeyEventHandler(object sender, EventArgs e);

        public virtual void OnAdded(EventArgs e)
        {
            if (Added != null)
                Added(this, e);
        }

        public new void Add(Key item)
        {
            base.Add(item);
            this.OnAdded(EventArgs.Empty);
        }
    }
}
