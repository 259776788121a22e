/*
 * Enumerations tagging tree nodes by kind, file availability and file format; NodeTypes and
 * FileTypes are byte-sized, with file and zip kinds set apart at 50, 51 and 255.
 */
namespace Infrastructure.TreeView
{
    public enum NodeTypes : byte
    {
        None = 0,        
        Root=1,
        Series=2,
        Game=3,
        Rom=4,
        File=50,
        ZipFile=51,
    }

    public enum FileStatusTypes
    {
        Missing=0,
        Available=1,
        NA=2,
    }

    public enum FileTypes : byte
    {
        None=0,    
        ADF=1,
        LHA=2,
        HDR=3,

        ZIP=255,
    }
}
