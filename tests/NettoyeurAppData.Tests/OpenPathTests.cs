/*
 * Checks the three outcomes of OpenDetectedPath by calling it on scanned rows: a row with no
 * detected application, a row whose program folder is deleted after the scan, and an explorer.exe
 * launch that succeeds or fails depending on the PATH the helper sets for the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using static NettoyeurAppData.Tests.ScanTests;

namespace NettoyeurAppData.Tests
{
    public class OpenPathTests
    {
        /// <summary>
        /// The stubs folder, five levels above the test output; put first on PATH, it lets the
        /// explorer.exe launch succeed.
        /// </summary>
        static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));

        /// <summary>Scans the folders of disk with PATH set to path, then double-clicks each named row.</summary>
        static List<string> DoubleClick(FakeAppData disk, string path, Action beforeClicks, params string[] names)
        {
            List<string> messages = null;
            var oldPath = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", path);
            try
            {
                Ui.Run(async form =>
                {
                    messages = Ui.Answer(form, System.Windows.Forms.DialogResult.OK);
                    await form.ScanAsync();
                    beforeClicks();
                    foreach (var name in names) form.OpenDetectedPath(Row(form, disk.Id + name));
                });
            }
            finally
            {
                // Runs in finally, so a failing body still restores PATH for the tests that
                // follow.
                Environment.SetEnvironmentVariable("PATH", oldPath);
            }
            return messages;
        }

        [Fact]
        public void DoubleClickOpensTheDetectedFolderInExplorer()
        {
            using (var disk = new FakeAppData())
            {
                disk.Folder("App");
                disk.ProgramFolder("App");
                // The matching folder under /Program Files gives the row a detected path that
                // exists; no box means the launch threw nothing.
                Assert.Empty(DoubleClick(disk, Stubs + ":" + Environment.GetEnvironmentVariable("PATH"), () => { }, "App"));
            }
        }

        [Fact]
        public void DoubleClickSaysWhyAFolderCantBeOpened()
        {
            using (var disk = new FakeAppData())
            {
                disk.Folder("Residue");
                disk.Folder("Gone");
                var gone = disk.ProgramFolder("Gone");
                disk.Folder("App");
                disk.ProgramFolder("App");
                // Gone's path is recorded by the scan, then its folder is deleted; PATH holds only
                // the fake Roaming folder, so explorer.exe can't start for App. Messages come in
                // the order of the names.
                var messages = DoubleClick(disk, disk.Roaming, () => Directory.Delete(gone), "Residue", "Gone", "App");
                Assert.Equal(3, messages.Count);
                Assert.Equal("Pas de chemin|Aucun chemin détecté pour cette application.", messages[0]);
                Assert.Equal("Dossier introuvable|Le dossier n'existe plus :\n" + gone, messages[1]);
                Assert.StartsWith("Erreur|Erreur lors de l'ouverture du dossier :\n", messages[2]);
            }
        }
    }
}
