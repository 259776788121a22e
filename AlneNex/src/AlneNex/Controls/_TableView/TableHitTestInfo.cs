using AlneNex.Controls._TableView.Columns;

namespace AlneNex.Controls._TableView
{
    /// <summary>
    /// Pairs a column index with its column item for a table hit test.
    /// </summary>
    public class TableHitTestInfo
    {
        #region Properties
        /// <summary>
        /// Index
        /// 
        /// Gets the index of the column that has been selected
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// Column
        /// 
        /// Gets the details of the column that has been selected
        /// </summary>
        public ColumnItem Column { get; }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructors
        /// 
        /// Create a new instance of TableHitTestInfo
        /// </summary>
        /// <param name="index">
        /// index: The index of the column selected
        /// </param>
        /// <param name="column">
        /// column: The detail of the column selected
        /// </param>
        public TableHitTestInfo(int index, ColumnItem column)
        {
            // The index is kept as given and not checked against the column.
            Index = index;
            Column = column;
        }
        #endregion
    }
}
