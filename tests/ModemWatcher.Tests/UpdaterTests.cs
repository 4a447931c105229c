/*
 * Exercises UpdaterManager's file, archive, transfer, version and proxy operations inside a fresh
 * temporary folder. xUnit builds a new class instance for each test and disposes it afterwards,
 * which removes the folder. Most tests call an operation and then read Error and ErrorMessage; the
 * first test shows that reading them once clears them, so each check sees only the latest failure.
 * Web downloads use an HTTP listener from Servers.Serve over a local folder, and uploads use a
 * pyftpdlib server started as a python3 process on a free port. Progress callbacks answer Continue
 * or Cancel through an out parameter, which is how the cancel cases stop transfers partway.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FenriVo.Updater;
using Xunit;

namespace ModemWatcher.Tests
{
    public class UpdaterTests : IDisposable
    {
        /// <summary>
        /// A unique folder name per instance keeps runs apart, and FullName gives the absolute path
        /// that every helper builds on.
        /// </summary>
        readonly string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid().ToString("N"))).FullName;
        readonly UpdaterManager updater = new UpdaterManager();

        public void Dispose()
        {
            // The recursive delete removes everything the test wrote, including extracted and
            // downloaded files.
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Creates the named subfolder if it is absent and returns its full path.
        /// </summary>
        string Folder(string name)
        {
            return Directory.CreateDirectory(Path.Combine(root, name)).FullName;
        }

        [Fact]
        public void MissingRemoteVersionIsNoUpdateAndSaysWhy()
        {
            string local = Folder("local");
            // UpdateUNC points at a folder that is never created, so no remote version can be
            // read.
            updater.SaveLauncherXMLFile(new LauncherXML { UpdateUNC = Path.Combine(root, "nowhere") }, local);
            updater.MakeProductVersionXMLFile(new ProductVersionInfo(), local);
            Assert.False(updater.NewVersionInUNC(local));
            // Reading Error and ErrorMessage a second time gives false and empty, so the first
            // read is expected to reset them.
            Assert.True(updater.Error);
            Assert.NotEmpty(updater.ErrorMessage);
            Assert.False(updater.Error);
            Assert.Empty(updater.ErrorMessage);
            // No launcher file beside the program is no update either.
            Assert.False(updater.NewVersionInUNC(Folder("bare")));
            Assert.False(updater.NewVersionOnWeb(Folder("bare")));
        }

        [Fact]
        public void LauncherAndProxyFilesRoundTrip()
        {
            string folder = Folder("xml");
            updater.SaveLauncherXMLFile(new LauncherXML { ProductName = "P", UpdateUNC = "u", UpdateURL = "w" }, folder);
            LauncherXML launcher = updater.LoadLauncherXMLFile(folder);
            Assert.Equal(new[] { "P", "u", "w" }, new[] { launcher.ProductName, launcher.UpdateUNC, launcher.UpdateURL });

            ProxyXML proxy = new ProxyXML();
            proxy.ProxyDetails.Enabled = true;
            proxy.ProxyDetails.Type = "http";
            proxy.ProxyDetails.Host = "proxy.local";
            proxy.ProxyDetails.Port = "8080";
            // The proxy file is saved under a path beneath folder that does not exist yet, so the
            // save is expected to produce it.
            updater.SaveProxyXMLFile(proxy, Path.Combine(folder, "new"));
            ProxyXML loaded = updater.LoadProxyXMLFile(Path.Combine(folder, "new"));
            Assert.True(loaded.ProxyDetails.Enabled);
            Assert.Equal(new Uri("http://proxy.local:8080"), loaded.ProxyDetails.webProxyDetails().uri);

            Assert.Null(updater.LoadLauncherXMLFile(Folder("empty")));
            // Overwrites the launcher file with text that is not XML. Loading must then return
            // null, with an error message that starts with the launcher prefix.
            File.WriteAllText(Path.Combine(folder, Constants.LauncherXMLFileName_Default), "not xml");
            Assert.Null(updater.LoadLauncherXMLFile(folder));
            Assert.StartsWith(Constants.LoadLauncherFileErrorInfo, updater.ErrorMessage);
        }

        [Fact]
        public void ZipsUnzipsAndBacksUp()
        {
            string release = Folder("release"), zips = Path.Combine(root, "zips"), unzipped = Folder("unzipped");
            File.WriteAllText(Path.Combine(release, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(release, "b.txt"), "beta");

            // Zips the release folder into zips under the product name and then extracts it. The
            // true flag is expected to delete Product.zip afterwards.
            updater.MakeInstallerZipFile(release, zips, "Product");
            updater.UnzipFile(zips, unzipped, "Product", true);
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(unzipped, "a.txt")));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(unzipped, "b.txt")));
            Assert.False(File.Exists(Path.Combine(zips, "Product.zip")));

            // Builds a single-file archive of b.txt; extracting it with the flag false must yield
            // only that one file.
            updater.MakeDiscreteFileZipFile(Path.Combine(release, "b.txt"), zips);
            string single = Folder("single");
            updater.UnzipFile(zips, single, "b.txt", false);
            Assert.Equal(new[] { "b.txt" }, Directory.GetFiles(single).Select(Path.GetFileName));

            // The backup must hold both release files and leave Error unset.
            updater.MakeBackupVersion(release, Path.Combine(root, "backup"));
            Assert.Equal(2, Directory.GetFiles(Path.Combine(root, "backup")).Length);
            Assert.False(updater.Error);

            // Unzipping a name that has no archive sets Error.
            updater.UnzipFile(zips, single, "missing", false);
            Assert.True(updater.Error);
        }

        [Fact]
        public void DownloadsFromAFolder()
        {
            string share = Folder("share"), target = Path.Combine(root, "target");
            File.WriteAllText(Path.Combine(share, "setup.zip"), "zip bytes");
            // With the flag true, the name setup is expected to resolve to setup.zip in the share.
            // With the flag false, absent.txt is taken literally, and because it is missing it
            // sets Error.
            updater.DownloadFileFromUNC(target, share, "setup", true);
            Assert.Equal("zip bytes", File.ReadAllText(Path.Combine(target, "setup.zip")));
            updater.DownloadFileFromUNC(target, share, "absent.txt", false);
            Assert.True(updater.Error);
        }

        [Fact]
        public void DownloadsFromAWebAddressWithProgressAndCancel()
        {
            string site = Folder("site"), target = Path.Combine(root, "target");
            // 50000 bytes whose values cycle from 0 to 255, large enough to need several progress
            // updates.
            byte[] content = Enumerable.Range(0, 50000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Path.Combine(site, "big.bin"), content);
            string url;
            using (HttpListener server = Servers.Serve(site, out url))
            {
                long announced = 0;
                int updates = 0;
                updater.NewDownloadFileDetails += (name, size, buffer) => announced = size;
                updater.DownloadProgressUpdate += (out FileStreamInteruptType instruction) => { updates++; instruction = FileStreamInteruptType.Continue; };
                // The base address is passed without its trailing slash and the file name
                // separately. The announced size must equal the file length, and the copy must
                // match the source byte for byte.
                updater.DownloadFileFromWebsite(target, url.TrimEnd('/'), "big.bin", false);
                Assert.False(updater.Error);
                Assert.Equal(content.Length, announced);
                Assert.True(updates > 1);
                Assert.Equal(content, File.ReadAllBytes(Path.Combine(target, "big.bin")));

                // A second manager cancels at its first progress update, so the file it leaves is
                // shorter than the source.
                UpdaterManager cancelling = new UpdaterManager();
                cancelling.DownloadProgressUpdate += (out FileStreamInteruptType instruction) => instruction = FileStreamInteruptType.Cancel;
                cancelling.DownloadFileFromWebsite(target, url.TrimEnd('/'), "big.bin", false);
                Assert.True(new FileInfo(Path.Combine(target, "big.bin")).Length < content.Length);

                // A name the listener cannot serve sets Error on the first manager.
                updater.DownloadFileFromWebsite(target, url.TrimEnd('/'), "absent.bin", false);
                Assert.True(updater.Error);
            }
        }

        [Fact]
        public void UploadsToAnFtpServerWithProgressAndCancel()
        {
            string outbox = Folder("outbox"), ftpRoot = Folder("ftp");
            File.WriteAllBytes(Path.Combine(outbox, "one.bin"), new byte[10000]);
            File.WriteAllText(Path.Combine(outbox, "two.txt"), "second");
            int port = Servers.FreePort();
            // pyftpdlib serves ftpRoot with write permission on the free port for the given user
            // name and password, with its standard error redirected.
            using (Process ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + ftpRoot + " -u user -P secret") { UseShellExecute = false, RedirectStandardError = true }))
            {
                try
                {
                    // Polls up to 50 times, 100 ms apart (about five seconds), until the server
                    // accepts a connection.
                    for (int i = 0; i < 50; i++)
                    {
                        try { using (new TcpClient("127.0.0.1", port)) break; }
                        catch (SocketException) { Thread.Sleep(100); }
                    }
                    int files = 0, updates = 0;
                    updater.NewUploadFileDetails += (name, size, buffer) => files++;
                    updater.UploadProgressUpdate += (out FileStreamInteruptType instruction) => { updates++; instruction = FileStreamInteruptType.Continue; };
                    // Both files in outbox must be announced, at least six progress updates must
                    // arrive across them, and the server folder must end up with identical copies.
                    updater.UploadFilesToWebsite(outbox, "ftp://127.0.0.1:" + port, "user", "secret");
                    Assert.False(updater.Error, updater.ErrorMessage);
                    Assert.Equal(2, files);
                    Assert.True(updates >= 6);
                    Assert.Equal(10000, new FileInfo(Path.Combine(ftpRoot, "one.bin")).Length);
                    Assert.Equal("second", File.ReadAllText(Path.Combine(ftpRoot, "two.txt")));

                    // Cancelling at the first update stops the whole run, so only the first file
                    // is ever announced.
                    UpdaterManager cancelling = new UpdaterManager();
                    int sent = 0;
                    cancelling.NewUploadFileDetails += (name, size, buffer) => sent++;
                    cancelling.UploadProgressUpdate += (out FileStreamInteruptType instruction) => instruction = FileStreamInteruptType.Cancel;
                    cancelling.UploadFilesToWebsite(outbox, "ftp://127.0.0.1:" + port, "user", "secret");
                    Assert.Equal(1, sent);

                    // A wrong password must set Error.
                    updater.UploadFilesToWebsite(outbox, "ftp://127.0.0.1:" + port, "user", "wrong");
                    Assert.True(updater.Error);
                }
                finally
                {
                    // The server process is killed even when an assertion fails, so it does not
                    // outlive the test.
                    ftp.Kill();
                }
            }
        }

        [Fact]
        public void ExtractsVersionsOfAnAssemblyAndOfAPlainFile()
        {
            CLFileVersionInfo assembly = updater.ExtractFileVersionDetails(typeof(ModemWatcher.CommonClasses.AppAction).Assembly.Location);
            Assert.Equal("ModemWatcher.exe", assembly.FileName);
            Assert.Equal(new[] { 1, 0, 0, 0 }, new[] { assembly.Major, assembly.Minor, assembly.Build, assembly.Revision });

            // A plain file has no version, so one is built from its creation time: year, month,
            // day, and then the time as hhmmss. For example, 14:05:09 gives 14*10000 + 5*100 + 9 =
            // 140509.
            string plain = Path.Combine(root, "notes.txt");
            File.WriteAllText(plain, "x");
            DateTime created = new FileInfo(plain).CreationTime;
            CLFileVersionInfo file = updater.ExtractFileVersionDetails(plain);
            Assert.Equal(new[] { created.Year, created.Month, created.Day, created.Hour * 10000 + created.Minute * 100 + created.Second },
                         new[] { file.Major, file.Minor, file.Build, file.Revision });

            // A missing file gives null and an error message that starts with the version prefix.
            Assert.Null(updater.ExtractFileVersionDetails(Path.Combine(root, "absent.dll")));
            Assert.StartsWith(Constants.FileVersionErrorInfo, updater.ErrorMessage);
        }

        [Fact]
        public void ProxySettingsRoundTrip()
        {
            WebProxyDetails proxy = new WebProxyDetails { Enabled = true };
            proxy.uri = proxy.CombinePartsIntoUri("http", "proxy.local", "3128");
            updater.SaveProxySettings(proxy);
            WebProxyDetails loaded = updater.GetProxySettings();
            Assert.True(loaded.Enabled);
            Assert.Equal(new Uri("http://proxy.local:3128"), loaded.uri);

            // Saving default details is expected to read back as disabled with no URI.
            updater.SaveProxySettings(new WebProxyDetails());
            loaded = updater.GetProxySettings();
            Assert.False(loaded.Enabled);
            Assert.Null(loaded.uri);
        }
    }
}
