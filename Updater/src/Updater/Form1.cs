/*
 * Starts the update as soon as the borderless form loads. It builds a FileUpdater that reads from
 * the configured address, or from the startup folder when the manifest is already there,
 * subscribes to its events and calls CheckForUpdates. Bytes of the current download drive the
 * outer ring of PbrFile, and the count of finished files drives the inner ring. When downloading
 * ends, the same updater installs the files, and both the install-finished and close events end
 * the application.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace Updater
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Created in Form1_Load and used again by Updater_FinishedDownloading to install.
        /// </summary>
        FileUpdater mUpdater;

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            string pRemotePath = Properties.Settings.Default.UpdateAddress;
            string pLocalPath = Application.StartupPath;
            string pTempPath = Path.GetTempPath();
            string pXmlFile = "AmigaSuite.xml";
            
            // When the manifest already sits in the startup folder, a null remote path makes the
            // updater read the manifest and every file from that folder.
            if (File.Exists(string.Format(@"{0}\{1}", pLocalPath, pXmlFile)))
            {
                // Use the .xml file that is present
                pRemotePath = null;
            }

            // Global.BufferSize may have been set from the command line before the form was
            // created.
            mUpdater = new FileUpdater(pRemotePath, pLocalPath, pTempPath, pXmlFile, Global.BufferSize);
            mUpdater.OverAllMaximum += new FileUpdater.OverAllMaximumEventHandler(Updater_OverAllMaximum);
            mUpdater.OverAllValue += new FileUpdater.OverAllValueEventHandler(Updater_OverAllValue);
            mUpdater.OverAllAddToValue += new FileUpdater.OverAllAddToValueEventHandler(Updater_OverAllAddToValue);
            mUpdater.OverAllText += new FileUpdater.OverAllTextEventHandler(Updater_OverAllText);
            mUpdater.DownloadFile += new FileUpdater.DownloadFileEventHandler(Updater_DownloadFile);
            mUpdater.DownloadValue += new FileUpdater.DownloadValueEventHandler(Updater_DownloadValue);
            mUpdater.DownloadMaximum += new FileUpdater.DownloadMaximumEventHandler(Updater_DownloadMaximum);
            mUpdater.FileAdded += new FileUpdater.FileAddedEventHandler(Updater_FileAdded);
            mUpdater.FileInstalling += new FileUpdater.FileInstallingEventHandler(Updater_FileInstalling);
            mUpdater.FileInstalled += new FileUpdater.FileInstalledEventHandler(Updater_FileInstalled);
            mUpdater.FinishedDownloading += new FileUpdater.FinishedDownloadingEventHandler(Updater_FinishedDownloading);
            mUpdater.FinishedInstalling += new FileUpdater.FinishedInstallingEventHandler(Updater_FinishedInstalling);
            mUpdater.CloseUpdater += new FileUpdater.CloseUpdaterEventHandler(Updater_CloseUpdater);
            mUpdater.CheckForUpdates();
        }

		/// <summary>
		/// Reached when nothing needs updating and also after any error while checking or
		/// downloading.
		/// </summary>
		void Updater_CloseUpdater()
		{
            Application.Exit();
		}

		/// <summary>
		/// Exits whether or not the install succeeded.
		/// </summary>
		void Updater_FinishedInstalling(bool InstalledFiles)
		{
            Application.Exit();
		}

		void Updater_FinishedDownloading()
		{
			// FinishedDownloading is raised directly on the download thread, so InstallFiles, with
			// all its file copies, runs on that thread too.
			mUpdater.InstallFiles();
		}

		void Updater_FileInstalled(int filenumber, FileItem file)
		{
			Console.WriteLine("Updater_FileInstalled: " + file.NameWithExtension);
		}

		void Updater_FileInstalling(int filenumber, FileItem file)
		{
            Console.WriteLine("Updater_FileInstalling: " + file.NameWithExtension);
		}

		void Updater_FileAdded(int filenumber, FileItem file)
		{
			Console.WriteLine("Updater_FileAdded: " + file.NameWithExtension);
		}

		void Updater_DownloadFile(FileItem file)
		{
            // This event will be raised from the worker thread instead of the UI thread
            // Use .Invoke/.BeginInvoke to marshal the call to the UI thread
            this.Invoke(new MethodInvoker(delegate { LblTitle.Text = file.NameWithExtension; }));

            Console.WriteLine(string.Format("Updater_DownloadValue: Text:- {0}, Name:- {1}", file.Name, file.NameWithExtension));
        }

		void Updater_DownloadMaximum(long maximum)
		{
            // These handlers only set ring values and maximums, whose setters marshal to the UI
            // thread themselves, so no Invoke is needed here.
            PbrFile.OuterProgressValue = 0;
            PbrFile.OuterProgressMaximum = maximum;
        }

        void Updater_DownloadValue(int filenumber, int value, FileItem file)
		{
            PbrFile.OuterProgressValue = value;
        }

		void Updater_OverAllText(string text)
		{
            Console.WriteLine("Updater_OverAllText: " + text);
        }

		void Updater_OverAllAddToValue(long value)
		{
            // Adds one per finished download, so with 4 files the inner ring steps by a quarter
            // each time.
            PbrFile.InnerProgressValue = PbrFile.InnerProgressValue + value;
        }

		void Updater_OverAllValue(long value)
		{
            PbrFile.InnerProgressValue = value;
        }

		void Updater_OverAllMaximum(int maximum)
		{
            // Raised before downloading and again before installing, each time with the file
            // count, so the inner ring restarts from zero for the install.
            PbrFile.InnerProgressValue = 0;
            PbrFile.InnerProgressMaximum = maximum;
        }
    }
}
