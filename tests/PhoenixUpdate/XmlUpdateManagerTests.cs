/*
 * Tests XmlUpdateManager. Fill downloads an update description and parses it. Update downloads the
 * zip that the description names, extracts it and copies its files into the folder registered as
 * Path under HKCU Software\Phoenix, reporting progress through UpdateChanged events. LocalServer
 * serves in-memory files over HTTP on loopback. The update test rewrites the registry value for
 * the run and restores it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using PhoenixUpdate.Class;
using Xunit;

namespace Tests.PhoenixUpdate
{
    [Collection("Database")]
    public class XmlUpdateManagerTests
    {
        /// <summary>Sert des fichiers en mémoire sur 127.0.0.1, sur un port libre.</summary>
        private sealed class LocalServer : IDisposable
        {
            private readonly HttpListener vListener = new HttpListener();
            /// <summary>
            /// Keyed by the request path without its leading slash, e.g. "Update.XML". Entries are
            /// filled before the manager asks for them; any other path gets a 404.
            /// </summary>
            public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
            public readonly string Root;

            public LocalServer()
            {
                // Port 0 lets the system pick a free port; the probe is stopped so the
                // HttpListener can take it.
                TcpListener _Probe = new TcpListener(IPAddress.Loopback, 0);
                _Probe.Start();
                Root = "http://127.0.0.1:" + ((IPEndPoint)_Probe.LocalEndpoint).Port + "/";
                _Probe.Stop();
                vListener.Prefixes.Add(Root);
                vListener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            private void Serve()
            {
                // Dispose closes the listener, which makes GetContext throw, and Serve returns.
                while (vListener.IsListening)
                {
                    HttpListenerContext _Ctx;
                    try { _Ctx = vListener.GetContext(); }
                    catch (Exception) { return; }
                    byte[] _Body;
                    if (Files.TryGetValue(_Ctx.Request.Url.AbsolutePath.TrimStart('/'), out _Body))
                    {
                        _Ctx.Response.ContentLength64 = _Body.Length;
                        _Ctx.Response.OutputStream.Write(_Body, 0, _Body.Length);
                    }
                    else
                        _Ctx.Response.StatusCode = 404;
                    _Ctx.Response.Close();
                }
            }

            public void Dispose() { vListener.Close(); }
        }

        /// <summary>
        /// _KeepOptions is concatenated as "True" or "False". _PostInstall is inserted as raw XML,
        /// so it can carry Executable elements.
        /// </summary>
        private static byte[] UpdateXml(string _Url, bool _KeepOptions, string _PostInstall)
        {
            return System.Text.Encoding.UTF8.GetBytes(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<Phoenix>\r\n  <Version>42</Version>\r\n" +
                "  <VersionTitle>Version 4.2</VersionTitle>\r\n  <Url>" + _Url + "</Url>\r\n  <Date>2026-05-17</Date>\r\n" +
                "  <KeepOptions>" + _KeepOptions + "</KeepOptions>\r\n  <Text>Correctifs</Text>\r\n" +
                "  <PostInstall>" + _PostInstall + "</PostInstall>\r\n</Phoenix>");
        }

        [Fact]
        public void Fill_ReadsEveryFieldOfTheServedFile()
        {
            using (LocalServer _Server = new LocalServer())
            {
                _Server.Files["Update.XML"] = UpdateXml("http://127.0.0.1/u.zip", true,
                    "<Executable><Name>Base</Name><ExecutableRelativePath>Base.exe</ExecutableRelativePath></Executable>" +
                    "<Executable><Name>Nettoyage</Name><ExecutableRelativePath>Outils\\Clean.exe</ExecutableRelativePath></Executable>");
                // Only the URL of the description is given; Fill does the download.
                XmlUpdateManager _Manager = new XmlUpdateManager(_Server.Root + "Update.XML");

                _Manager.Fill();

                Assert.Equal(42, _Manager.Version);
                Assert.Equal("Version 4.2", _Manager.VersionTitle);
                Assert.Equal("http://127.0.0.1/u.zip", _Manager.Url);
                Assert.Equal(new DateTime(2026, 5, 17), _Manager.Date);
                Assert.Equal("Correctifs", _Manager.Text);
                // Two Executable elements give two entries, in document order.
                Assert.Equal(2, _Manager.Executables.Length);
                Assert.Equal("Base", _Manager.Executables[0].ExecutableTitle);
                Assert.Equal("Base.exe", _Manager.Executables[0].ExecutablePath);
                Assert.Equal("Nettoyage", _Manager.Executables[1].ExecutableTitle);
                Assert.Equal("Outils\\Clean.exe", _Manager.Executables[1].ExecutablePath);
            }
        }

        /// <summary>
        /// (false, true): the options file is removed. (true, true): it is kept. (true, false): the
        /// registered folder does not exist, so the copy must end on an error.
        /// </summary>
        [Theory]
        [InlineData(false, true)]
        [InlineData(true, true)]
        [InlineData(true, false)]
        public void Update_DownloadsExtractsAndCopiesIntoRegisteredPath(bool _KeepOptions, bool _InstallExists)
        {
            // A unique temporary folder per run, so parallel or repeated runs do not collide.
            string _Temp = Path.Combine(Path.GetTempPath(), "phx_update_" + Guid.NewGuid().ToString("N"));
            string _Source = Path.Combine(_Temp, "zip"), _Install = Path.Combine(_Temp, "install");
            Directory.CreateDirectory(_Source);
            File.WriteAllText(Path.Combine(_Source, "Nouveau.txt"), "version 42");
            if (_InstallExists)
            {
                Directory.CreateDirectory(_Install);
                File.WriteAllText(Path.Combine(_Install, "Options.srz"), "options");
            }
            string _ZipPath = Path.Combine(_Temp, "u.zip");
            // Zips the zip folder without recursion, so the archive holds Nouveau.txt.
            new FastZip().CreateZip(_ZipPath, _Source, false, "");

            // Spelt as XmlUpdateManager.PhoenixPath opens it: Mono caches each spelling of a key apart.
            RegistryKey _Key = Registry.CurrentUser.CreateSubKey(@"Software\Phoenix\");
            // The previous value is kept so that finally can restore or delete it.
            object _OldPath = _Key.GetValue("Path");
            List<string> _Messages = new List<string>();
            bool _HasError = true;
            // The events may come from another thread, hence the lock on _Messages and the wait
            // handle.
            ManualResetEvent _Done = new ManualResetEvent(false);
            try
            {
                _Key.SetValue("Path", _Install);
                using (LocalServer _Server = new LocalServer())
                {
                    _Server.Files["u.zip"] = File.ReadAllBytes(_ZipPath);
                    _Server.Files["Update.XML"] = UpdateXml(_Server.Root + "u.zip", _KeepOptions, "");
                    XmlUpdateManager _Manager = new XmlUpdateManager(_Server.Root + "Update.XML");
                    _Manager.UpdateChanged += (s, e) =>
                    {
                        lock (_Messages) _Messages.Add(e.MessageToDisplay);
                        // The event with IsUpdated set is the last one, and its HasError is the
                        // result.
                        if (e.IsUpdated) { _HasError = e.HasError; _Done.Set(); }
                    };

                    _Manager.Fill();
                    _Manager.Update();
                    // Fails if no final event arrives within 30 seconds.
                    Assert.True(_Done.WaitOne(30000), "mise à jour non terminée");
                }
            }
            finally
            {
                if (_OldPath == null) _Key.DeleteValue("Path", false);
                else _Key.SetValue("Path", _OldPath);
                // Not closed: under Mono, closing a handle to this key breaks RegistryManager's own open one.
            }

            // A registered folder that is gone makes the copy fail: the update ends on that error.
            Assert.True(_HasError != _InstallExists, string.Concat(_Messages));
            if (_InstallExists)
            {
                Assert.Equal("version 42", File.ReadAllText(Path.Combine(_Install, "Nouveau.txt")));
                // KeepOptions true leaves Options.srz in place; false removes it.
                Assert.Equal(_KeepOptions, File.Exists(Path.Combine(_Install, "Options.srz")));
                Assert.Contains(_Messages, m => m.Contains("Copie de Nouveau.txt."));
            }
            else
                Assert.Contains(_Messages, m => m.Contains("Impossible de copier Nouveau.txt!"));
            // Cleanup is reached only when every assertion passed.
            Directory.Delete(_Temp, true);
        }

        [Fact]
        public void Update_WithoutUrl_ThrowsArgumentException()
        {
            // The parameterless constructor sets no URL, so Update throws ArgumentException.
            Assert.Throws<ArgumentException>(() => new XmlUpdateManager().Update());
        }
    }
}
