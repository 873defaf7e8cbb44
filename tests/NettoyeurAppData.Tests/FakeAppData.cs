using System;
using System.IO;
using Microsoft.Win32;

namespace NettoyeurAppData.Tests
{
    /// <summary>
    /// Points Roaming and Local AppData (Mono reads XDG_CONFIG_HOME and XDG_DATA_HOME) at fresh
    /// folders, and makes the AppData folders, registry keys and Program Files folders of a test.
    /// Every name starts with Id; Dispose removes all it made.
    /// </summary>
    sealed class FakeAppData : IDisposable
    {
        public readonly string Id = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public readonly string Roaming, Local;
        const string ProgramFiles = "/Program Files";

        public FakeAppData()
        {
            Roaming = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Id, "roaming")).FullName;
            Local = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Id, "local")).FullName;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Roaming);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Local);
        }

        /// <summary>Makes an AppData folder named Id + name, last written 60 days ago unless recent.</summary>
        public string Folder(string name, bool local = false, bool recent = false, int bytes = 0)
        {
            var path = Directory.CreateDirectory(Path.Combine(local ? Local : Roaming, Id + name)).FullName;
            if (bytes > 0)
            {
                File.WriteAllBytes(Path.Combine(path, "data"), new byte[bytes / 2]);
                File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(Path.Combine(path, "sub")).FullName, "data"), new byte[bytes - bytes / 2]);
            }
            if (!recent) Directory.SetLastWriteTime(path, DateTime.Now.AddDays(-60));
            return path;
        }

        public void RegistryKey(string name) => Registry.CurrentUser.CreateSubKey(@"Software\" + Id + name).Close();

        public string ProgramFolder(string name) => Directory.CreateDirectory(Path.Combine(ProgramFiles, Id + name)).FullName;

        public void Dispose()
        {
            Directory.Delete(Path.Combine(Path.GetTempPath(), Id), true);
            using (var software = Registry.CurrentUser.OpenSubKey("Software", true))
            {
                foreach (var key in software?.GetSubKeyNames() ?? new string[0])
                {
                    if (key.StartsWith(Id, StringComparison.OrdinalIgnoreCase)) software.DeleteSubKeyTree(key);
                }
            }
            if (!Directory.Exists(ProgramFiles)) return;
            foreach (var folder in Directory.GetDirectories(ProgramFiles, Id + "*")) Directory.Delete(folder, true);
        }
    }
}
