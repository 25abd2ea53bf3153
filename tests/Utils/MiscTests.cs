/*
 * Tests for the Utils.Misc helpers and the TCP listener thread. Serializer and OptionContainer
 * write objects to temporary files and read them back. ListenerNetworkThread is run on a free
 * loopback port to receive an object, to refuse a port already taken and to release its port on
 * Stop. The text helpers are checked against fixed strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Utils.Misc;
using Utils.NetworkThread;
using Xunit;

namespace Tests.Utils
{
    [Collection("Log")]
    public class MiscTests
    {
        [Fact]
        public void Serializer_RoundTrip()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".srz");
            try
            {
                // Serialize is called on an instance, but the object is read back through the
                // static Deserialize.
                new Serializer(path).Serialize(new List<string> { "un", "deux" });
                Assert.Equal(new List<string> { "un", "deux" }, (List<string>)Serializer.Deserialize(path));
                File.Delete(path);
                // Once the file is gone, the instance Deserialize throws FileNotFoundException.
                Assert.Throws<FileNotFoundException>(() => new Serializer(path).Deserialize());
            }
            finally
            {
                // File.Delete does nothing for a missing file, so this also runs safely after the
                // delete inside the try.
                File.Delete(path);
            }
        }

        /// <summary>
        /// The subclass only sets vPath, the file that OptionContainer saves its options to.
        /// </summary>
        [Serializable]
        private class FileOptions : OptionContainer
        {
            public FileOptions(string _Path)
            {
                vPath = _Path;
            }
        }

        [Fact]
        public void OptionContainer_SavesOptionsWhenSet()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".srz");
            FileOptions options = new FileOptions(path);
            // Its finalizer would write the file again when the test host ends.
            GC.SuppressFinalize(options);
            try
            {
                // Setting Options writes the container to the file by itself, with no explicit
                // save call.
                options.Options = new List<string> { "un" };
                Assert.Equal(new List<string> { "un" }, ((OptionContainer)Serializer.Deserialize(path)).Options);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Listener_ReceivesObjectSentOverLoopback()
        {
            // Binding to port 0 lets the OS pick a free port. Stopping the probe frees that port
            // for the listener.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // With no address and port given, Start throws NetworkThreadException.
            Assert.Throws<global::Utils.NetworkThread.Exceptions.NetworkThreadException>(() => new ListenerNetworkThread().Start());

            ListenerNetworkThread listener = new ListenerNetworkThread(IPAddress.Loopback, port);
            object received = null;
            // The message arrives on the listener's thread, so the test waits on this event, for
            // at most 10 seconds.
            ManualResetEvent done = new ManualResetEvent(false);
            listener.ReceivedMessage += (s, a) => { received = a.Message; done.Set(); };
            listener.Start();
            try
            {
                using (TcpClient client = Connect(port))
                {
                    // The listener reads a BinaryFormatter stream, so the client sends the string
                    // in that format.
                    new BinaryFormatter().Serialize(client.GetStream(), "bonjour");
                    Assert.True(done.WaitOne(10000));
                }
                Assert.Equal("bonjour", received);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void Listener_RefusesAPortInUseAndStopsBeforeAnyClient()
        {
            TcpListener busy = new TcpListener(IPAddress.Loopback, 0);
            busy.Start();
            int port = ((IPEndPoint)busy.LocalEndpoint).Port;
            try
            {
                // Start throws NetworkThreadException while another listener still holds the port.
                Assert.Throws<global::Utils.NetworkThread.Exceptions.NetworkThreadException>(() => new ListenerNetworkThread(IPAddress.Loopback, port).Start());
            }
            finally
            {
                busy.Stop();
            }

            // Start followed by Stop with no client connected has to free the port, or the bind
            // just after would fail.
            ListenerNetworkThread listener = new ListenerNetworkThread(IPAddress.Loopback, port);
            listener.Start();
            listener.Stop();
            TcpListener again = new TcpListener(IPAddress.Loopback, port);
            again.Start();
            again.Stop();
        }

        private static TcpClient Connect(int _Port)
        {
            // This makes up to 51 attempts, 100 ms apart. On the 51st failure i is 50, the filter
            // is false and the SocketException reaches the test.
            for (int i = 0; ; i++)
            {
                try
                {
                    return new TcpClient("127.0.0.1", _Port);
                }
                catch (SocketException) when (i < 50)
                {
                    Thread.Sleep(100);
                }
            }
        }

        [Fact]
        public void ApplicationPath_GetDirectoryFrom()
        {
            // The directory comes back without a trailing separator.
            Assert.Equal("/opt/phoenix", ApplicationPath.GetDirectoryFrom("/opt/phoenix/PhoenixCards.exe"));
            // Started by its bare name, from its own folder.
            Assert.Equal(Environment.CurrentDirectory, ApplicationPath.GetDirectoryFrom("PhoenixCards.exe"));
        }

        [Fact]
        public void TextManager_Helpers()
        {
            // The flag chooses the case of the result: true gives upper case, false gives lower
            // case.
            Assert.Equal("ELEVE A NOEL", TextManager.RemoveAccent("élève à noël", true));
            Assert.Equal("francois", TextManager.RemoveAccent("François", false));
            Assert.Equal("Lundi 3 mai", TextManager.FirstUpper("lundi 3 mai"));
            // Two separators give 3, so the count is of the pieces the text splits into. Null text
            // gives 0.
            Assert.Equal(3, TextManager.CountIn("ligne 1\nligne 2\nligne 3", new[] { "\n" }));
            Assert.Equal(0, TextManager.CountIn(null, new[] { "\n" }));
            // Hyphens, spaces and punctuation are dropped, while letters and digits keep their
            // case.
            Assert.Equal("Dupont2", TextManager.Alphanumeric("Du-pont 2!"));
        }
    }
}
