/*
 * Holds the single settings row of the user database and converts it into Field entries for
 * Settings.Insert and Settings.Update, leaving out SettingID. The parameterless constructor leaves
 * every property at its type default, while passing true to the bool constructor applies Reset
 * instead.
 */
using System.Collections.Generic;
using Databases.SQL;

namespace Database.User
{
    public class SettingItem : IFields
    {
        /*	SettingID	INTEGER	 1		0	0	0	0			0		 		
			TableLines	INTEGER		0	0	0	0			1		 		
			TableThickness	INTEGER		0	0	0	0			2		 		
			TableColour	INTEGER		0	0	0	0			0		 		
			DefaultCategory	INTEGER		0	0	0	0			0		 		
			ExpandCategories	NUMERIC		0	0	0	0			0		 		
        */

        // Columns
        public int SettingID { get; set; }
        public byte TableLines { get; set; }
        public byte TableThickness { get; set; }
        public int TableColour { get; set; }
        /// <summary>
        /// Written as TEXT by ToFields; Reset clears it to null.
        /// </summary>
        public string DefaultCategory { get; set; }
        public byte ExpandCategories { get; set; }

        public SettingItem()
        {

        }

        /// <summary>
        /// Passing false behaves like the parameterless constructor.
        /// </summary>
        public SettingItem(bool reset)
        {            
            if (reset)
                Reset();
        }

        /// <summary>
        /// Keeps SettingID and replaces every other property; Settings.Update ignores SettingID and
        /// always writes the row with SettingID 1.
        /// </summary>
        public SettingItem Clone(byte tablelines, byte tablethickness, int tablecolour, string defaultcategory, byte expandcategories)
        {
            return new SettingItem() { SettingID=this.SettingID, TableLines = tablelines, TableThickness = tablethickness, TableColour = tablecolour, DefaultCategory = defaultcategory, ExpandCategories = expandcategories };
        }

        /// <summary>
        /// Overwrites every property except SettingID, giving line and thickness values of 1,
        /// colour 0, no default category and an expand flag of 0.
        /// </summary>
        public void Reset()
        {
            this.TableLines = 1;
            this.TableThickness = 1;
            this.TableColour = 0;
            this.DefaultCategory = null;
            this.ExpandCategories = 0;
        }

        public List<Field> ToFields()
        {
            List<Field> fields = new List<Field>
            {
                new Field("TableLines", TableLines, DataTypes.INTEGER),
                new Field("TableThickness", TableThickness, DataTypes.INTEGER),
                new Field("TableColour", TableColour, DataTypes.INTEGER),
                new Field("DefaultCategory", DefaultCategory, DataTypes.TEXT),
                new Field("ExpandCategories", ExpandCategories, DataTypes.NUMERIC),
            };
            return fields;
        }
    }
}
