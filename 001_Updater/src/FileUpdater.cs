using System.Windows.Forms;
using System.IO;
using System.IO.Compression;

public enum FileTypes
{
    File = 1,
    Installer = 2,
    Updater = 3
}

public enum MoveFileFlags : uint
{
    MOVEFILE_REPLACE_EXISTING = 0x00000001,
    MOVEFILE_COPY_ALLOWED = 0x00000002,
    MOVEFILE_DELAY_UNTIL_REBOOT = 0x00000004,
    MOVEFILE_WRITE_THROUGH = 0x00000008,
    MOVEFILE_CREATE_HARDLINK = 0x00000010,
    MOVEFILE_FAIL_IF_NOT_TRACKABLE = 0x00000020,
}
