using System;
using System.Windows.Forms;

namespace Dialogs
{
    /// <summary>
    /// Folder picker over FolderBrowserDialog, which Mono provides as well. After ShowDialog
    /// returns true, FileName holds the chosen folder.
    /// </summary>
    public class FolderSelectDialog
    {
        public string Title { get; set; }
        public string InitialDirectory { get; set; }
        public string FileName { get; private set; }

        /// <summary>
        /// Returns true when a folder was chosen. A start folder that does not exist (FrmMain's
        /// C:\ under Mono) opens the dialog at its top; OK with nothing picked keeps the start
        /// folder as the choice.
        /// </summary>
        public bool ShowDialog(IntPtr owner)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = Title;
                dialog.SelectedPath = InitialDirectory;

                if (dialog.ShowDialog(new WindowWrapper(owner)) != DialogResult.OK)
                    return false;

                FileName = dialog.SelectedPath;
                return true;
            }
        }
    }
}
