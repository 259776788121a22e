/*
 * Holds the application name and version, plus static helpers. They pack RGB colours into
 * integers, load on/off image pairs from embedded resources, and map a file extension to a
 * FileTypes value.
 */
using System;
using Infrastructure.Shared;

using System.Windows;
using System.Windows.Forms;
using Infrastructure.TreeView;

using System.Drawing;

public class Global
{
    #region Properties

    #region Application

    public static readonly string AppName = "Amiga Disk Validator";
    public static readonly string AppVersion = "v1.0";

    #endregion

    #endregion

    #region Methods

    public static Color? Int32ToColour(int value)
    {
        // Accepts only 0 to 0xFFFFFF; FromArgb(int) gives alpha 0 here, so alpha is forced to 255,
        // e.g. 0x00FF00 becomes opaque green.
        return (value < 0 || value > 16777215) ? null : (Color?)Color.FromArgb(255, Color.FromArgb(value));
    }

    public static int ColourToInt32(Color colour)
    {
        // Packs R, G and B into 0xRRGGBB and drops alpha: (255,128,0) gives 16744448.
        return (colour.R < 0 || colour.R > 255 || colour.G < 0 || colour.G > 255 || colour.B < 0 || colour.B > 255) ?
            -1 : ((256 * 256) * (int)colour.R) + (256 * (int)colour.G) + (int)colour.B;
    }

    #region Data Helpers

    public static ImageItem[] LoadImages(string resourcedirectory, string[] names)
    {
        ImageItem[] items = new ImageItem[names.Length];
        for (int i = 0; i < names.Length; i++)
            items[i] = new ImageItem(
                    Resources.Bitmap(string.Format("{0}.{1}_on.png", resourcedirectory, names[i])),
                    Resources.Bitmap(string.Format("{0}.{1}_off.png", resourcedirectory, names[i]))
                );

        return items;
    }

    public static FileTypes FileExtensionToFileType(string extension)
    {
        FileTypes result = FileTypes.None;
        if (!string.IsNullOrWhiteSpace(extension))
        {
            // Tests every enum name as a case-insensitive substring; a later match overwrites an
            // earlier one, and None stays when nothing matches or the extension is blank.
            foreach (string name in Enum.GetNames(typeof(FileTypes)))
                if (extension.ToLower().Contains(name.ToLower()))
                    result = (FileTypes)Enum.Parse(typeof(FileTypes), name, true);
        }

        return result;
    }

    #endregion

    #endregion
}
