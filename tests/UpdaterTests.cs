/*
 * Drives the updater's worker end to end against a python3 stub that the tests use as the web
 * proxy, and tests the timeout web client against a listener that never replies. Each test
 * instance builds its own temp tree: a served folder under host and an empty installed folder the
 * worker targets. Serve writes the files and starts the stub, and Run issues one command and waits
 * for Finished. Dispose stops the stub and clears process-wide settings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Commands = Genel.Updater.UpdateWorker.Commands;

namespace Genel.Tests;

public class UpdaterTests : IDisposable
{
    private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

    private readonly string served;

    private readonly Updater.UpdateWorker worker = new Updater.UpdateWorker();

    private Process server;

    public UpdaterTests()
    {
        served = Directory.CreateDirectory(Path.Combine(folder, "host/app/ekuygulamalar")).FullName;
        worker.TargetFolder = Directory.CreateDirectory(Path.Combine(folder, "installed")).FullName;
        Environment.CurrentDirectory = folder;
    }

    public void Dispose()
    {
        server?.Kill();
        WebRequest.DefaultWebProxy = null;
        ServicePointManager.ServerCertificateValidationCallback = null;
    }

    private void Serve(params string[] names)
    {
        foreach (string name in names)
        {
            // Sixteen random GUID bytes give every served file the same size but unique content,
            // so byte comparisons prove a real download.
            File.WriteAllBytes(Path.Combine(served, name), Guid.NewGuid().ToByteArray());
        }
        string stub = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/update_server.py");
        server = Process.Start(new ProcessStartInfo("python3", $"\"{stub}\" \"{folder}/host\" 0") { UseShellExecute = false, RedirectStandardOutput = true });
        // The stub's first stdout line is parsed as its port, and every default-proxy web request
        // is then routed to it.
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", int.Parse(server.StandardOutput.ReadLine()));
        ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => errors == SslPolicyErrors.RemoteCertificateChainErrors;
    }

    private Commands Run(Commands command)
    {
        bool finished = false;
        // Each Run adds a handler with its own captured flag, so handlers left from earlier Runs
        // cannot finish this one.
        worker.Finished += Status => finished = true;
        worker.Start(command);
        Assert.Equal(Commands.WaitingResult, worker.Status);
        // Spins up to 30 seconds, pumping Windows messages on each check, until the Finished
        // handler sets the flag.
        Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return finished; }, 30000));
        return worker.Status;
    }

    [Fact]
    public void MissingInstalledCopyIsUpdatedWithTheServedFiles()
    {
        Serve("Genel.dll", "Updater.exe");
        Assert.Equal(Commands.OperationComplete, Run(Commands.Check));
        Assert.Equal(new[] { "Genel.dll", "Updater.exe" }, worker.Packages.ConvertAll(package => package.Name));
        Assert.Equal(Commands.CloseMainProgram4Update, Run(Commands.UpdateMainProgram));
        foreach (Updater.UpdatePackage package in worker.Packages)
        {
            Assert.Equal(File.ReadAllBytes(Path.Combine(served, package.Name)), File.ReadAllBytes(package.LocalPath));
        }
    }

    [Fact]
    public void InstalledCopyOfTheSameSizeIsUpdatedOnlyWhenOlder()
    {
        Serve("Genel.dll");
        string installed = Path.Combine(worker.TargetFolder, "Genel.dll");
        // A fresh 16-byte file matches the served size, so only the timestamps decide.
        File.WriteAllBytes(installed, Guid.NewGuid().ToByteArray());
        File.SetLastWriteTimeUtc(Path.Combine(served, "Genel.dll"), DateTime.UtcNow.AddDays(-1));
        // The served copy is a day old and the installed copy was just written, so the local file
        // is newer and nothing is needed.
        Assert.Equal(Commands.NoActionNeed, Run(Commands.Check));
        File.SetLastWriteTimeUtc(installed, DateTime.UtcNow.AddDays(-2));
        Assert.Equal(Commands.OperationComplete, Run(Commands.Check));
    }

    [Fact]
    public void HostWithoutTheFileGivesServerError()
    {
        Serve();
        Assert.Equal(Commands.ServerError, Run(Commands.Check));
        Assert.NotEmpty(worker.LastError);
    }

    [Fact]
    public void WebClientWithTimeoutGivesUpOnASilentListener()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        Stopwatch watch = Stopwatch.StartNew();
        // The listener never replies, so a 500 ms timeout must end in a WebException well within 5
        // seconds.
        Assert.Throws<WebException>(() => new Updater.WebClientWithTimeout(500).DownloadData(Updater.UpdateWorker.MainAssemblyUrl));
        Assert.True(watch.ElapsedMilliseconds < 5000);
        listener.Stop();
    }
}
