using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Genel;

public partial class Updater : Form
{
    public class WebClientWithTimeout : WebClient
    {
        public int Timeout;

        public WebClientWithTimeout(int Timeout)
        {
            this.Timeout = Timeout;
        }

        /// <summary>
        /// Applies the per-request timeout in milliseconds to every request this client makes,
        /// since WebClient itself exposes no timeout setting.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = Timeout;
            if (request is HttpWebRequest httpRequest)
            {
                // Turns off connection reuse so each request opens its own connection and none
                // stays pooled after the call.
                httpRequest.KeepAlive = false;
            }
            return request;
        }
    }

    public partial class UpdateWorker
    {
        public const string WebDomain = "http://www.updates.example/";

        public const string UpdaterFolderWeb = "http://www.updates.example/app/ekuygulamalar/";

        public const string DocumentFolderWeb = "http://www.updates.example/app/dokuman/";

        public const string UpdaterExeName = "Updater.exe";

        public const string UpdaterZipName = "updater.zip";

        /// <summary>
        /// The trailing backslash lets callers append a file name directly to this folder name.
        /// </summary>
        internal static string UpdateFolderName = "UpdateFiles\\";

        internal static string MainAssemblyName = "Genel.dll";

        /// <summary>
        /// Static initializers run in textual order, so UpdaterFolderWeb and the exe name must be
        /// set before these URLs are built; being const they always are.
        /// </summary>
        internal static string UpdaterExeUrl = UpdaterFolderWeb + UpdaterExeName;

        internal static string UpdaterZipUrl = UpdaterFolderWeb + UpdaterZipName;

        internal static string MainAssemblyUrl = UpdaterFolderWeb + MainAssemblyName;

        internal string TargetFolder;

        internal string ZipFilePath;

        internal string RemoteUrl;

        internal string LocalPath;

        internal string PackageName;

        internal string StatusText;

        public event FinishDel Finished;

        internal List<UpdatePackage> Packages;

        public string LastError;

        public string ErrorLog;

        private static string ExecutablePath = Application.ExecutablePath;

        public Commands Status;

        private Timer timer;

        private Commands pendingCommand;

        /// <summary>
        /// Status and the pending command share these values; WaitingResult marks a check still in
        /// progress, and ServerError and UpdateSkipped end a run without updating.
        /// </summary>
        public enum Commands
        {
            NoActionNeed = 0,
            Check = 1,
            WaitingResult = 2,
            OperationComplete = 3,
            CloseMainProgram4Update = 4,
            UpdateMainProgram = 5,
            AutoSelect = 6,
            ServerError = 7,
            IdleTimer = 8,
            UpdateSkipped = 9
        }
    }

    internal class UpdatePackage
    {
        internal string Name;

        internal string Url;

        internal string LocalPath;

        internal List<string> Files;

        internal long FileSize;

        internal long ExpectedSize;

        internal string ZipName;

        internal string Folder;

        internal string DownloadUrl;

        internal string Description;

        internal string ETag;
    }

    internal class ETagEntry
    {
        internal bool NeedsUpdate;

        internal string FileName;

        internal string ETagValue;

        internal string LastModified2;

        internal string LocalFile;
    }

    /// <summary>
    /// Holds the tag, date and size read for one remote file, with Result telling whether that read
    /// succeeded.
    /// </summary>
    public class WebFilePropRes
    {
        public string ETag;

        public string LastModified;

        public string WebFileName;

        /// <summary>
        /// Total size of the remote file in bytes.
        /// </summary>
        public long bytes_total;

        public UpdateWorker.Commands Result;
    }

    private UpdatePackage[] Packages;

    public bool NeedUpdates;

    public bool UpdateConfirmed;

    private List<ETagEntry> PropCache;

    private bool NoUpdate4Genel;

    private bool AlwaysSave2Local;

    private int TotalP;

    private FileStream fs;

    private StreamWriter sw;

    private UpdateWorker Worker;

    private bool NeedWorkerOptionCloning;

    private bool IsDisposed;

    private IContainer components;

    private ProgressBar progressBar1;

    private Label label1;

    private Button button1;

    private Button button2;

    private TextBox textBox1;
}
