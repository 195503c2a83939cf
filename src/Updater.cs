/*
 * Checks a web folder for a newer main assembly and, on request, downloads it together with the
 * updater executable, reporting progress on a form. The form's Shown handler starts UpdateWorker
 * with Check. The worker defers the work to a one-shot Windows Forms Timer tick, so the network
 * call runs on the UI thread once the current event has finished, and then it raises Finished with
 * the resulting status. Download reads the Packages list that Check fills, so it has to follow a
 * Check that returned OperationComplete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Genel;

public partial class Updater : Form
{
    /// <summary>
    /// Timeout is in milliseconds and applies to every request this client creates.
    /// </summary>
    public class WebClientWithTimeout : WebClient
    {
        public int Timeout;

        public WebClientWithTimeout(int Timeout)
        {
            this.Timeout = Timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = Timeout;
            // KeepAlive exists only on HttpWebRequest, so each HTTP request closes its connection
            // and other URI schemes skip this step.
            if (request is HttpWebRequest httpRequest)
            {
                httpRequest.KeepAlive = false;
            }
            return request;
        }
    }

    public partial class UpdateWorker
    {
        public const string WebDomain = "http://www.updates.example/";

        public const string UpdaterFolderWeb = "https://www.updates.example/app/ekuygulamalar/";

        public const string DocumentFolderWeb = "http://www.updates.example/app/dokuman/";

        public const string UpdaterExeName = "Updater.exe";

        public const string UpdaterZipName = "updater.zip";

        /// <summary>
        /// This is a relative path, so it resolves against the process's current directory, not
        /// TargetFolder.
        /// </summary>
        internal static string UpdateFolderName = "UpdateFiles\\";

        internal static string MainAssemblyName = "Genel.dll";

        /// <summary>
        /// These static initializers build each URL by joining the updater folder with the file
        /// name, e.g. the folder URL plus "Updater.exe".
        /// </summary>
        internal static string UpdaterExeUrl = UpdaterFolderWeb + UpdaterExeName;

        internal static string UpdaterZipUrl = UpdaterFolderWeb + UpdaterZipName;

        internal static string MainAssemblyUrl = UpdaterFolderWeb + MainAssemblyName;

        /// <summary>
        /// Set to the executable's directory; Check looks for the main assembly here.
        /// </summary>
        internal string TargetFolder;

        internal string ZipFilePath;

        internal string RemoteUrl;

        internal string LocalPath;

        internal string PackageName;

        internal string StatusText;

        public delegate void FinishDel(Commands Status);

        /// <summary>
        /// Raised once per tick, carrying the status the tick has just stored.
        /// </summary>
        public event FinishDel Finished;

        internal List<UpdatePackage> Packages;

        public string LastError;

        /// <summary>
        /// ErrorLog collects every failure message, one per line, across calls, while LastError
        /// keeps only the latest one.
        /// </summary>
        public string ErrorLog;

        private static string ExecutablePath = Application.ExecutablePath;

        /// <summary>
        /// Start sets this to WaitingResult and the tick replaces it with the result; the form may
        /// also overwrite it with UpdateSkipped.
        /// </summary>
        public Commands Status;

        private Timer timer;

        private Commands pendingCommand;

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

        public UpdateWorker()
        {
            TargetFolder = Path.GetDirectoryName(ExecutablePath);
            timer = new Timer();
            timer.Tick += timer_Tick;
        }

        /// <summary>
        /// Calling Start again before the tick fires only replaces pendingCommand, so only the last
        /// command runs.
        /// </summary>
        internal void Start(Commands command)
        {
            pendingCommand = command;
            Status = Commands.WaitingResult;
            timer.Start();
        }

        /// <summary>
        /// Stopping the timer first makes it fire once per Start. Any command other than Check,
        /// such as UpdateMainProgram, runs Download.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            Status = pendingCommand == Commands.Check ? Check() : Download();
            Finished?.Invoke(Status);
        }

        private Commands Check()
        {
            // An update is skipped only when the local file has the same length as the remote one
            // and was written no earlier than its Last-Modified time. Example: local 2048 bytes,
            // remote 2048 bytes, local written after the server date gives NoActionNeed; a missing
            // file or a different size queues the packages.
            LocalPath = Path.Combine(TargetFolder, MainAssemblyName);
            WebFilePropRes remote = GetWebFileProp(MainAssemblyUrl);
            if (remote.Result == Commands.ServerError)
            {
                return remote.Result;
            }
            FileInfo local = new FileInfo(LocalPath);
            // The && operators short-circuit, so the header date is parsed only when the file
            // exists and its length matches. AdjustToUniversal converts the parsed date to UTC so
            // it can be compared with LastWriteTimeUtc.
            if (local.Exists && local.Length == remote.bytes_total && local.LastWriteTimeUtc >= DateTime.Parse(remote.LastModified, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal))
            {
                return Commands.NoActionNeed;
            }
            // The updater executable is queued together with the main assembly whenever the
            // assembly needs an update.
            Packages = new List<UpdatePackage> { NewPackage(MainAssemblyName, MainAssemblyUrl), NewPackage(UpdaterExeName, UpdaterExeUrl) };
            return Commands.OperationComplete;
        }

        private static UpdatePackage NewPackage(string name, string url)
        {
            // The local path is relative, e.g. "UpdateFiles\Genel.dll".
            return new UpdatePackage { Name = name, Url = url, LocalPath = UpdateFolderName + name };
        }

        /// <summary>
        /// Opens the response and closes it right away so that only the headers are read, with a 10
        /// second timeout. Any exception, including a missing Content-Length that long.Parse cannot
        /// read, becomes ServerError through Fail.
        /// </summary>
        private WebFilePropRes GetWebFileProp(string url)
        {
            WebFilePropRes res = new WebFilePropRes();
            try
            {
                using WebClientWithTimeout client = new WebClientWithTimeout(10000);
                client.OpenRead(url).Close();
                res.ETag = client.ResponseHeaders["ETag"];
                res.LastModified = client.ResponseHeaders["Last-Modified"];
                res.bytes_total = long.Parse(client.ResponseHeaders["Content-Length"]);
                res.Result = Commands.OperationComplete;
            }
            catch (Exception ex)
            {
                res.Result = Fail(ex);
            }
            return res;
        }

        /// <summary>
        /// Files go through File calls, not WebClient.DownloadFile, so that UpdateFolderName's backslash
        /// names the same file for the writer and its readers under Mono too.
        /// </summary>
        private Commands Download()
        {
            try
            {
                // This does nothing if the folder already exists, and it resolves against the same
                // directory as the package paths.
                Directory.CreateDirectory(UpdateFolderName);
                using WebClientWithTimeout client = new WebClientWithTimeout(60000);
                // Each file is loaded fully into memory and then written. If a download fails
                // partway, the files already written stay on disk and ServerError is returned.
                foreach (UpdatePackage package in Packages)
                {
                    File.WriteAllBytes(package.LocalPath, client.DownloadData(package.Url));
                }
                return Commands.CloseMainProgram4Update;
            }
            catch (Exception ex)
            {
                return Fail(ex);
            }
        }

        /// <summary>
        /// Records the message and maps every failure to ServerError.
        /// </summary>
        private Commands Fail(Exception ex)
        {
            LastError = ex.Message;
            ErrorLog += ex.Message + Environment.NewLine;
            return Commands.ServerError;
        }
    }

    /// <summary>
    /// Check fills Name, Url and LocalPath through NewPackage.
    /// </summary>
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

        internal string LastModified;

        internal string LocalFile;
    }

    public class WebFilePropRes
    {
        public string ETag;

        public string LastModified;

        public string WebFileName;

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

    private ProgressBar progressBar;

    private Label statusLabel;

    private Button updateButton;

    private Button closeButton;

    private TextBox detailsBox;

    public Updater()
    {
        InitializeComponent();
        Worker = new UpdateWorker();
        // Finished is raised from the timer tick, which runs on the UI thread, so the handler can
        // update controls directly.
        Worker.Finished += Worker_Finished;
    }

    private void Updater_Shown(object sender, EventArgs e)
    {
        statusLabel.Text = "Checking for updates...";
        // The check starts when the form is first shown, and the status label stays on this text
        // until the tick completes.
        Worker.Start(UpdateWorker.Commands.Check);
    }

    private void Worker_Finished(UpdateWorker.Commands Status)
    {
        // The progress bar is filled for every outcome, including errors.
        progressBar.Value = progressBar.Maximum;
        switch (Status)
        {
            case UpdateWorker.Commands.CloseMainProgram4Update:
                UpdateConfirmed = true;
                // Setting DialogResult closes the form when it was shown with ShowDialog. The
                // early return skips the update button change.
                DialogResult = DialogResult.OK;
                return;
            case UpdateWorker.Commands.OperationComplete:
                NeedUpdates = true;
                Packages = Worker.Packages.ToArray();
                statusLabel.Text = "A new version is available.";
                detailsBox.Lines = Array.ConvertAll(Packages, package => package.Url);
                break;
            case UpdateWorker.Commands.ServerError:
                statusLabel.Text = "The update server could not be reached.";
                detailsBox.Text = Worker.ErrorLog;
                break;
            default:
                statusLabel.Text = "The program is up to date.";
                break;
        }
        // NeedUpdates never goes back to false, so after a failed download the button is enabled
        // again and the download can be retried.
        updateButton.Enabled = NeedUpdates;
    }

    private void updateButton_Click(object sender, EventArgs e)
    {
        updateButton.Enabled = false;
        progressBar.Value = 0;
        statusLabel.Text = "Downloading the update...";
        // Download reuses the Packages list that the earlier check left on the worker.
        Worker.Start(UpdateWorker.Commands.UpdateMainProgram);
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        // Stores UpdateSkipped on the worker so callers can read it after the form closes.
        Worker.Status = UpdateWorker.Commands.UpdateSkipped;
        Close();
    }
}
