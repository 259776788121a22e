namespace Database
{
    /// <summary>
    /// One catalogue disk image row: checksums as text and one byte flag per model column.
    /// </summary>
    public class RomItem
    {
        /*	RomID	INTEGER	 1		0	0	0	0			0		 		
			GameID	INTEGER		0	0	0	0			0		 		
			Name	TEXT		0	0	0	0					 		 		
			Extension	TEXT		0	0	0	0					 		 		
			Region	TEXT		0	0	0	0					 		 		
			Language	TEXT		0	0	0	0					 		 		
			FileSizeID	INTEGER		0	0	0	0			0		 		
			FileSize	REAL		0	0	0	0			0.0		 		
			DiskNumber	INTEGER		0	0	0	0			0		 		
			NumberOfDisks	INTEGER		0	0	0	0			0		 		
			EmulationSlot1	BIT		0	0	0	0			0		 		
			EmulationSlot2	BIT		0	0	0	0			0		 		
			EmulationSlot3	BIT		0	0	0	0			0		 		
			EmulationSlot4	BIT		0	0	0	0			0		 		
			EmulationSlot5	BIT		0	0	0	0			0		 		
			A500	BIT		0	0	0	0			0		 		
			A500+	BIT		0	0	0	0			0		 		
			A600	BIT		0	0	0	0			0		 		
			A1200	BIT		0	0	0	0			0		 		
			CD32	BIT		0	0	0	0			0		 		
			CDTV	BIT		0	0	0	0			0		 		
			A1000	BIT		0	0	0	0			0		 		
			A2000	BIT		0	0	0	0			0		 		
			A3000	BIT		0	0	0	0			0		 		
			A4000	BIT		0	0	0	0			0		 		
			CRC32	TEXT		0	0	0	0					 		 		
			MD5	TEXT		0	0	0	0					 		 		
			SHA1	TEXT		0	0	0	0					 		 		
			Active	BIT		1	0	0	0			1		 		
        */

        // Columns
        public int RomID { get; set; }
        public int GameID { get; set; }
        public string Name { get; set; }
        public string Extension { get; set; }
        public string Region { get; set; }
        public string Language { get; set; }
        /// <summary>
        /// FileSize is a REAL column, held here as a float.
        /// </summary>
        public int FileSizeID { get; set; }
        public float FileSize { get; set; }
        public int DiskNumber { get; set; }
        public int NumberOfDisks { get; set; }
        /// <summary>
        /// BIT columns are held as bytes; their schema default is 0.
        /// </summary>
        public byte EmulationSlot1 { get; set; }
        public byte EmulationSlot2 { get; set; }
        public byte EmulationSlot3 { get; set; }
        public byte EmulationSlot4 { get; set; }
        public byte EmulationSlot5 { get; set; }
        public byte A500 { get ; set; }
        /// <summary>
        /// The schema column is A500+, and '+' cannot appear in a C# name.
        /// </summary>
        public byte A500Plus { get; set; }
        public byte A600 { get; set; }
        public byte A1200 { get; set; }
        public byte CD32 { get; set; }
        public byte CDTV { get; set; }
        public byte A1000 { get; set; }
        public byte A2000 { get; set; }
        public byte A3000 { get; set; }
        public byte A4000 { get; set; }
        public string CRC32 { get; set; }
        public string MD5 { get; set; }
        public string SHA1 { get; set; }
        /// <summary>
        /// Schema default is 1, unlike the other BIT columns.
        /// </summary>
        public byte Active { get; set; }


        // Extra
        public string GameName { get; set; }
    }
}
