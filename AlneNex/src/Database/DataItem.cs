/*
 * Holds an ID and a name plus two flags marking the item as a game or a series; setting either
 * flag to true clears the other, so both are never true together, though both may be false.
 */
namespace Database
{
    public class DataItem
    {
        /*	ID	INTEGER	 1		0	0	0	0			0		 		
			Name	TEXT		0	0	0	0					 		 		
        */

        // Columns
        public int ID { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Both flags start false, so a new item is neither game nor series until Game or Series is
        /// called.
        /// </summary>
        private bool mGame;
        private bool mSeries;

        public void Game(bool value)
        {
            mGame = value;
            if (mGame)
                mSeries = false;
        }

        public void Series(bool value)
        {
            mSeries = value;
            if (mSeries)
                mGame = false;
        }

        public bool IsGame
        {
            get
            {
                return mGame;
            }
        }

        public bool IsSeries
        {
            get
            {
                return mSeries;
            }
        }
    }
}
