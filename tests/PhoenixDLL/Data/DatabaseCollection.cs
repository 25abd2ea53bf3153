using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using PhoenixDLL.Class;
using Xunit;

namespace Tests.PhoenixDLL.Data
{
    /// <summary>
    /// Every test that touches the Options singleton, the registry or a database joins this
    /// collection, so none of them runs beside another.
    /// </summary>
    [CollectionDefinition("Database")]
    public sealed class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }

    /// <summary>
    /// Registers a temporary Options.srz before the options are first read, so that the tests
    /// write no options file beside the test host, and puts the registry back at the end.
    /// </summary>
    public sealed class DatabaseFixture : IDisposable
    {
        private readonly RegistrySnapshot vRegistry = new RegistrySnapshot();

        public DatabaseFixture()
        {
            Registry.CurrentUser.CreateSubKey(RegistrySnapshot.Key).SetValue("Options", Path.Combine(Path.GetTempPath(), "phx_" + Guid.NewGuid().ToString("N") + ".srz"));
        }

        public void Dispose()
        {
            vRegistry.Restore();
        }
    }

    /// <summary>
    /// The values of HKCU\Software\Phoenix (null: no key) when built; Restore puts them back.
    /// </summary>
    public sealed class RegistrySnapshot
    {
        // Spelt as RegistryManager spells it, since Mono keeps one open key per spelling. Keys on it
        // are never closed here: under Mono, closing one spoils RegistryManager's own.
        public const string Key = "Software\\Phoenix\\";
        private readonly Dictionary<string, object> vValues;

        public RegistrySnapshot()
        {
            RegistryKey k = Registry.CurrentUser.OpenSubKey(Key);
            vValues = k?.GetValueNames().ToDictionary(n => n, n => k.GetValue(n));
        }

        public void Restore()
        {
            if (vValues == null)
            {
                Registry.CurrentUser.DeleteSubKeyTree(Key, false);
                return;
            }
            RegistryKey k = Registry.CurrentUser.CreateSubKey(Key);
            foreach (string name in k.GetValueNames().Except(vValues.Keys))
                k.DeleteValue(name);
            foreach (KeyValuePair<string, object> v in vValues)
                k.SetValue(v.Key, v.Value);
            // Mono writes the registry out later, or never when the test host is stopped.
            k.Flush();
        }
    }

    /// <summary>
    /// Points the program at a fresh temporary database through its own option, as a user would.
    /// </summary>
    [Collection("Database")]
    public abstract class DataTest
    {
        protected readonly string DbPath = TestDatabase.Create();

        protected DataTest()
        {
            Options.Instance.Path = DbPath;
        }
    }
}
