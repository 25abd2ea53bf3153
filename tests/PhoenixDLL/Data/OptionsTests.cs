/*
 * Checks the Options singleton: its saving to the file named in the registry, the database path
 * option and its restart event, and undo through SavedOptions. It also checks multi-line text and
 * the registry keys written on a first run. Options.Instance is shared by every test, so each test
 * puts back what it changed, and removes its handlers, in a finally block. DataTest has already
 * pointed Path at this test's database.
 */
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using PhoenixDLL.Class;
using Utils.Misc;
using Xunit;

namespace Tests.PhoenixDLL.Data
{
    public class OptionsTests : DataTest
    {
        [Fact]
        public void OptionsAreSavedToTheRegisteredFileAndReadBack()
        {
            string sign = Options.Instance.MoneySign;
            Options.Instance.MoneySign = "CHF";
            try
            {
                // Disposing the instance saves it; the file named by RegistryManager.Option is
                // then read back with Serializer to see the new sign and this test's database
                // path.
                Options.Instance.Dispose();
                Options read = (Options)Serializer.Deserialize(RegistryManager.Option);
                Assert.Equal("CHF", read.MoneySign);
                Assert.Equal(DbPath, read.Path);
            }
            finally
            {
                Options.Instance.MoneySign = sign;
            }
        }

        [Fact]
        public void PathRefusesAMissingFileAndAsksForARestartOnANewOne()
        {
            int restarts = 0;
            OnRestartNeededHandler handler = (s, e) => restarts++;
            Options.Instance.RestartNeeded += handler;
            try
            {
                // A path to a missing file throws FileNotFoundException, and setting the path
                // already in use raises no RestartNeeded.
                Assert.Throws<FileNotFoundException>(() => Options.Instance.Path = DbPath + ".absent");
                Options.Instance.Path = DbPath;
                Assert.Equal(0, restarts);

                // A different existing database raises the event once, and its path is stored both
                // through RegistryManager and straight in the DataBase value under the key.
                string other = TestDatabase.Create();
                Options.Instance.Path = other;
                Assert.Equal(1, restarts);
                Assert.Equal(other, RegistryManager.DataBase);
                Assert.Equal(other, Registry.CurrentUser.OpenSubKey(RegistrySnapshot.Key).GetValue("DataBase"));
            }
            finally
            {
                Options.Instance.RestartNeeded -= handler;
            }
        }

        [Fact]
        public void UndoPutsTheSavedOptionsBackWithoutAskingForARestart()
        {
            Color color = Options.Instance.HeaderBackColor;
            // SavedOptions is taken before the colour and path change; the colour is chosen so
            // that it surely differs from the current one.
            SavedOptions saved = new SavedOptions();
            Options.Instance.HeaderBackColor = color == Color.Red ? Color.Blue : Color.Red;
            Options.Instance.Path = TestDatabase.Create();

            int restarts = 0;
            OnRestartNeededHandler handler = (s, e) => restarts++;
            Options.Instance.RestartNeeded += handler;
            try
            {
                // Undo brings back the old colour and this test's database path without raising
                // RestartNeeded, and leaves IsEventable true.
                saved.Undo();
                Assert.Equal(color, Options.Instance.HeaderBackColor);
                Assert.Equal(DbPath, Options.Instance.Path);
                Assert.Equal(0, restarts);
                Assert.True(Options.Instance.IsEventable);
            }
            finally
            {
                Options.Instance.RestartNeeded -= handler;
            }
        }

        [Fact]
        public void AMultiLineHeaderReadsBackAsItWasSet()
        {
            string header = Options.Instance.PrintPrescriptionHeader;
            try
            {
                // The header keeps its CR LF line break through set and get.
                Options.Instance.PrintPrescriptionHeader = "Dr Martin\r\nLyon";
                Assert.Equal("Dr Martin\r\nLyon", Options.Instance.PrintPrescriptionHeader);
            }
            finally
            {
                Options.Instance.PrintPrescriptionHeader = header;
            }
        }

        [Fact]
        public void AFirstRunWritesTheRegistryKeys()
        {
            // The snapshot is taken before the key is deleted, so Restore in finally rebuilds it
            // for the other tests.
            RegistrySnapshot before = new RegistrySnapshot();
            try
            {
                // With the key gone, reading RegistryManager.Option acts as a first run: it gives
                // the default file and writes Options, DataBase and Path under the key, read
                // straight from the registry below.
                Registry.CurrentUser.DeleteSubKeyTree(RegistrySnapshot.Key, false);

                Assert.Equal(Options.FILEPATH, RegistryManager.Option);
                RegistryKey k = Registry.CurrentUser.OpenSubKey(RegistrySnapshot.Key);
                Assert.Equal(ApplicationPath.CommandPath + "\\Options.srz", k.GetValue("Options"));
                Assert.Equal(DbPath, k.GetValue("DataBase"));
                Assert.Equal(ApplicationPath.CommandPath, k.GetValue("Path"));
                Assert.Equal(ApplicationPath.CommandPath, RegistryManager.Path);
            }
            finally
            {
                before.Restore();
            }
        }
    }
}
