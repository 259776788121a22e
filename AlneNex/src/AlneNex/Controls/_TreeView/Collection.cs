using System.Collections.Generic;

namespace AlneNex.Controls._TreeView
{
    /// <summary>
    /// Collection
    /// 
    /// Provides a collection of nodes within a TreeView
    /// </summary>
    /// <example>
    /// TreeView TV = new TreeView();
    /// </example>
    public class Collection : CollectionBase
    {
        #region Store Variables
        /// <summary>
        /// Owner that holds all of these collections (To get from one node to the next)
        /// </summary>
        private object mOwner;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructors
        /// 
        /// Create new instance of Collection (With no specified items)
        /// </summary>
        public Collection()
        {

        }

        /// <summary>
        /// Constructors
        /// 
        /// Create a new instance of Collection and assign an owner to it
        /// </summary>
        /// <param name="Owner">
        /// The owner of this collection.
        /// </param>
        public Collection(object Owner)
        {
            // Nodes added through Add or AddRange get this owner as their Parent; Insert does not
            // set it.
            mOwner = Owner;
        }
        #endregion

        #region Functional Implementation
        /// <summary>
        /// Owner
        /// 
        /// Gets the owner of the collection
        /// </summary>
        public object Owner { get { return mOwner; } }

        /// <summary>
        /// Add
        /// 
        /// Add a new node to the collection
        /// </summary>
        /// <param name="item">
        /// item: The node to add.
        /// </param>
        public void Add(TreeViewNode item)
        {
            // The parent is set before the base add, so Added handlers already see the node's
            // Parent.
            item.Parent = mOwner;
            base.Add(item);
        }

        /// <summary>
        /// AddRange
        /// 
        /// Add a range of nodes to the collection
        /// </summary>
        /// <param name="items">
        /// items: The array of nodes to add
        /// </param>
        public void AddRange(TreeViewNode[] items)
        {
            // A null array skips the parent loop; base AddRange then receives null.
            if (items != null)
            {
                // A null entry in the array throws here before anything is added to the list.
                foreach (TreeViewNode node in items)
                    node.Parent = mOwner;
            }
            // All parents are assigned before any node enters the list, so range handlers see
            // consistent parents.
            base.AddRange(items);
        }
        #endregion
    }

    /// <summary>
    /// Collection (Base)
    /// 
    /// Provides a list of nodes
    /// </summary>
    public class CollectionBase : List<TreeViewNode>
    {
        #region Events
        /// <summary>
        /// Added
        /// 
        /// The event to fire when adding a node
        /// </summary>
        public event AddedEventHandler Added;

        /// <summary>
        /// Added EventHandler
        /// 
        /// The event that has fired when a node has been added
        /// </summary>
        /// <param name="sender">
        /// sender: The object that has fired the event
        /// </param>
        /// <param name="e">
        /// e: Arguments that can been passed from with the object
        /// </param>
        public delegate void AddedEventHandler(object sender, AddedEventArgs e);

        /// <summary>
        /// AddedRange
        /// 
        /// The event to fire when a range of nodes are added into the collection
        /// </summary>
        public event AddedRangeEventHandler AddedRange;

        /// <summary>
        /// AddedRange EventHandler
        /// 
        /// The vent that has fired when a rage of nodes have been added into the collection
        /// </summary>
        /// <param name="sender">
        /// sender: The object that has fired the event
        /// </param>
        /// <param name="e">
        /// e: Arguments that can been passed from with the object
        /// </param>
        public delegate void AddedRangeEventHandler(object sender, AddedRangeEventArgs e);

        /// <summary>
        /// Inserted 
        /// 
        /// The event to fire when inserting a node into the collection
        /// </summary>
        public event InsertedEventHandler Inserted;

        /// <summary>
        /// Inserted EventHandler
        /// 
        /// The event that has fired when a node has been inserted into the collection
        /// </summary>
        /// <param name="sender">
        /// Sender: The object that has fired the event
        /// </param>
        /// <param name="e">
        /// e: Arguments that can been passed from with the object
        /// </param>
        public delegate void InsertedEventHandler(object sender, InsertedEventArgs e);

        /// <summary>
        /// RemovedAt
        /// 
        /// The event to fire when removing a node at the specified location
        /// </summary>
        public event RemovedAtEventHandler RemovedAt;

        /// <summary>
        /// RemoveAt EventHandler
        /// 
        /// The event that has fired when a node has been removed from the specified location
        /// </summary>
        /// <param name="sender">
        /// Sender: The object that has fired the event
        /// </param>
        /// <param name="e">
        /// Arguments that can been passed from with the object
        /// </param>
        public delegate void RemovedAtEventHandler(object sender, RemovedAtEventArgs e);

        /// <summary>
        /// Removed
        /// 
        /// The event to fire when removing node
        /// </summary>
        public event RemovedEventHandler Removed;

        /// <summary>
        /// Removed EventHandler
        /// 
        /// The event that has fired when a node has been removed
        /// </summary>
        /// <param name="sender">
        /// Sender: The object that has fired the event
        /// </param>
        /// <param name="e">
        /// e: Arguments that can been passed from with the object
        /// </param>
        public delegate void RemovedEventHandler(object sender, RemovedEventArgs e);
        #endregion

        #region Event Registration Functions
        /// <summary>
        /// OnAdded
        /// 
        /// Fires the added event
        /// </summary>
        /// <param name="e">
        /// e: The arguments used within the fired event
        /// </param>
        protected virtual void OnAdded(AddedEventArgs e)
        {
            if (Added != null)
                Added(this, e);
        }

        /// <summary>
        /// OnAddedRange
        /// 
        /// Fires the addrange event
        /// </summary>
        /// <param name="e">
        /// e: The arguments used within the fired event
        /// </param>
        protected virtual void OnAddedRange(AddedRangeEventArgs e)
        {
            if (AddedRange != null)
                AddedRange(this, e);
        }

        /// <summary>
        /// OnInserted
        /// 
        /// Fires the inserted event
        /// </summary>
        /// <param name="e">
        /// e: The arguments used within the fired event
        /// </param>
        protected virtual void OnInserted(InsertedEventArgs e)
        {
            if (Inserted != null)
                Inserted(this, e);
        }

        /// <summary>
        /// OnRemovedAt
        /// 
        /// Fires the removedat event
        /// </summary>
        /// <param name="e">
        /// e: The arguments used within the fired event
        /// </param>
        protected virtual void OnRemovedAt(RemovedAtEventArgs e)
        {
            if (RemovedAt != null)
                RemovedAt(this, e);
        }

        /// <summary>
        /// OnRemove
        /// 
        /// Fires the remove event
        /// </summary>
        /// <param name="e">
        /// e: The arguments used within the fired event
        /// </param>
        protected virtual void OnRemove(RemovedEventArgs e)
        {
            if (Removed != null)
                Removed(this, e);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructors
        /// 
        /// Create a new instance of Collection (Base)
        /// </summary>
        public CollectionBase()
        {

        }
        #endregion

        #region Functions Implemntation
        /// <summary>
        /// Add 
        /// 
        /// Add a node to the collection
        /// </summary>
        /// <param name="item">
        /// item: The node to add
        /// </param>
        public void Add(TreeViewNode item)
        {
            // The event index is the position the node was appended at.
            base.Add(item);
            // Added is raised after the item is in the list, so handlers see the new Count.
            OnAdded(new AddedEventArgs(item, Count - 1));
        }

        /// <summary>
        /// AddRange
        /// 
        /// Add a range of nodes to the collection
        /// </summary>
        /// <param name="items">
        /// items: The nodes to add within this collection
        /// </param>
        public void AddRange(TreeViewNode[] items)
        {
            // List.AddRange copies the items, but the event args keep a reference to the caller's
            // array.
            base.AddRange(items);
            OnAddedRange(new AddedRangeEventArgs(items));
        }

        /// <summary>
        /// Insert
        /// 
        /// Insert a node at the specified location
        /// </summary>
        /// <param name="index">
        /// index: The location of where to insert
        /// </param>
        /// <param name="item">
        /// item: What item to insert
        /// </param>
        public void Insert(int index, TreeViewNode item)
        {
            // Unlike Add, Insert leaves the node's Parent unchanged.
            base.Insert(index, item);
            OnInserted(new InsertedEventArgs(index, item));
        }

        /// <summary>
        /// Remove
        /// 
        /// Remove the specified node
        /// </summary>
        /// <param name="node">
        /// node: Node to remove
        /// </param>
        public void Remove(TreeViewNode node)
        {
            // A node that is not in the list is not removed and raises nothing.
            if (!base.Contains(node))
                return;
            // The parent is read from the node itself, not from this collection's owner.
            object owner = node.Parent;
            // Removed is raised before removal, so handlers still find the node in the list.
            OnRemove(new RemovedEventArgs(owner, node));
            base.Remove(node);
        }

        /// <summary>
        /// RemoveAt
        /// 
        /// Remove the node at the specified location
        /// </summary>
        /// <param name="index">
        /// index: The location of the node to remove
        /// </param>
        public void RemoveAt(int index)
        {
            // The parent is captured before removal because the index no longer points at the node
            // afterwards; an out-of-range index throws here before any change.
            object owner = base[index].Parent;
            base.RemoveAt(index);
            // RemovedAt fires after removal, the reverse order of Remove.
            OnRemovedAt(new RemovedAtEventArgs(owner, index));
        }
        #endregion
    }
}
