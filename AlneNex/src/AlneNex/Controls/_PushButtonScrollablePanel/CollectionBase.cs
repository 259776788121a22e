/*
 * A list of push buttons that raises Added after each append through its Add. Its RemoveAt and
 * Clear only forward to the list and raise no event.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace AlneNex.Controls._PushButtonScrollablePanel
{
    public class CollectionBase : List<PushButton>
    {
        public event AddedEventHandler Added;
        public delegate void AddedEventHandler(object sender, AddedEventArgs e);
        protected virtual void OnAdded(AddedEventArgs e) => Added?.Invoke(this, e);

        /// <summary>
        /// These members hide List members rather than override them, so calls made through a
        /// List&lt;PushButton&gt; reference bypass them and the event.
        /// </summary>
        public new void Add(PushButton pushbutton)
        {
            base.Add(pushbutton);
            OnAdded(new AddedEventArgs(pushbutton, base.IndexOf(pushbutton)));
        }
        public new void RemoveAt(int index)
        {
            base.RemoveAt(index);
        }

        public new void Clear()
        {
            base.Clear();
        }
    }
}
