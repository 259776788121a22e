/*
 * Data holders for the files scanned into the tree. DiskFile stands for a file on disk with its
 * checksums and found flag. When its name ends in .zip, it also holds a lazily built list of
 * ZipFile entries for the files inside it. A ZipFile keeps its own checksums plus a ROM ID and XML
 * node set on it. FileNode is the tree node that shows a file, tied to a ROM ID, a path, a file
 * type and a status.
 */
#region Libraries

using System;
using System.Collections.Generic;
using System.IO;

#endregion

namespace Infrastructure.TreeView
{
    #region Data Source

    public class DiskFile
    {
        private List<ZipFile> mZippedFiles;

        private bool mIsZipFile;

        public string Name { get { return Path.GetFileName(FullName); } }

        public string FullName { get; }

        public string CRC32 { get; set; }
        public string MD5 { get; set; }
        public string SHA1 { get; set; }

        public bool IsZipFile { get { return mIsZipFile; } }

        public bool IsFound { get; set; }

        public DiskFile(string fullname)
        {
            this.FullName = fullname;
            // Zip handling rests only on the extension, compared case-insensitively, so "GAME.ZIP"
            // counts.
            mIsZipFile = fullname.EndsWith(".zip", StringComparison.OrdinalIgnoreCase);
        }

        public List<ZipFile> ZippedFiles
        {
            get
            {
                // Created on first read, so callers can add entries without null checks.
                if (mZippedFiles == null) mZippedFiles = new List<ZipFile>();
                return mZippedFiles;
            }
        }
    }

    public class FileNode : TempTreeViewNode
    {
        public int FileID
        {
            get; set;
        }

        public int RomID { get; }

        public string FullName { get; }

        public FileTypes FileType { get; }

        public FileStatusTypes FileStatusType { get; }

        /// <summary>
        /// Leaves FileID at 0; its setter lets it be filled in later.
        /// </summary>
        public FileNode(string text, int romid, string fullname, FileTypes filetype, FileStatusTypes filestatustype) : base(NodeTypes.File, text)
        {
            this.RomID = romid;
            this.FullName = fullname;
            this.FileType = filetype;
            this.FileStatusType = filestatustype;
        }

        public FileNode(int fileid, string text, int romid, string fullname, FileTypes filetype, FileStatusTypes filestatustype) : base(NodeTypes.File, text)
        {
            this.FileID = fileid;
            this.RomID = romid;
            this.FullName = fullname;
            this.FileType = filetype;
            this.FileStatusType = filestatustype;
        }
    }

    public class ZipFile
    {
        public string FullName { get; set; }
        public string Name { get; set; }

        public string CRC32 { get; set; }
        public string MD5 { get; set; }
        public string SHA1 { get; set; }

        public bool IsFound { get; set; }

        public int RomID { get; set; }

        public System.Xml.XmlNode Rom { get; set; }

        public ZipFile(string fullname, string name)
        {
            FullName = fullname;
            Name = name;
        }
    }


    #endregion
}
