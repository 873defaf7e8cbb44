/*
 * Scans a fake AppData holding one folder of each kind and reads the row cells to check the
 * residue rule, the colours and the 30-day filter. The cells come in column order: name, AppData,
 * registry, software, alert, size, last modified, detected path.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NettoyeurAppData.Tests
{
    public class ScanTests
    {
        [Fact]
        public void ScanListsTheOldAppDataFoldersAndTellsTheResidues()
        {
            using (var disk = new FakeAppData())
            {
                // 1024 bytes go in the folder and 1024 in "sub"; FolderSize adds both, and
                // FormatSize divides once by 1024 to give "2 KB".
                disk.Folder("Residue", bytes: 2048);
                disk.Folder("WithKey");
                disk.RegistryKey("WithKey");
                disk.Folder("Installed", local: true);
                var programFolder = disk.ProgramFolder("Installed");
                // Recent keeps today's write time, so a scan without deep scan skips it: three
                // rows, not four.
                disk.Folder("Recent", recent: true);
                Ui.Run(async form =>
                {
                    await form.ScanAsync();
                    Assert.Equal("Analyse terminée (mode sécurisé actif). 3 entrées trouvées.", form.statusLabel.Text);
                    var residue = Row(form, disk.Id + "Residue");
                    Assert.Equal(new[] { disk.Id + "Residue", "Présent", "Absent", "Non trouvé", "⚠️", "2 KB" }, Cells(residue).Take(6));
                    Assert.Equal("", Cells(residue)[7]);
                    Assert.Equal(Color.LightCoral, residue.BackColor);
                    var withKey = Row(form, disk.Id + "WithKey");
                    Assert.Equal(new[] { "Présent", "Non trouvé", "" }, Cells(withKey).Skip(2).Take(3));
                    Assert.NotEqual(Color.LightCoral, withKey.BackColor);
                    var installed = Row(form, disk.Id + "Installed");
                    Assert.Equal(new[] { "Absent", "Présent", "" }, Cells(installed).Skip(2).Take(3));
                    Assert.Equal(programFolder, Cells(installed)[7]);
                    Assert.Null(Row(form, disk.Id + "Recent"));

                    form.chkDeepScan.Checked = true;
                    await form.ScanAsync();
                    Assert.Equal(4, form.listView.Items.Count);
                    Assert.Equal(Color.LightCoral, Row(form, disk.Id + "Recent").BackColor);
                });
            }
        }

        /// <summary>
        /// Returns null when no row has that name, which is how the test checks that a folder was
        /// skipped.
        /// </summary>
        internal static ListViewItem Row(Form1 form, string name) => form.listView.Items.Cast<ListViewItem>().FirstOrDefault(item => item.Text == name);

        /// <summary>
        /// SubItems include the row's own text as cell 0.
        /// </summary>
        static string[] Cells(ListViewItem item) => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text).ToArray();
    }
}
