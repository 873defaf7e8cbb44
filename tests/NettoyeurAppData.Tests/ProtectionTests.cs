/*
 * Checks how Ctrl+Click protection feeds the red-row rule. SelectResidues and the row colours both
 * go through IsRed, and protectedPaths lives on the form, so protection set before a rescan still
 * colours the rebuilt row.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static NettoyeurAppData.Tests.ScanTests;

namespace NettoyeurAppData.Tests
{
    public class ProtectionTests
    {
        [Fact]
        public void SelectResiduesSelectsTheRedRowsOnly()
        {
            using (var disk = new FakeAppData())
            {
                disk.Folder("A");
                disk.Folder("B");
                disk.Folder("Kept");
                disk.RegistryKey("Kept");
                Ui.Run(async form =>
                {
                    await form.ScanAsync();
                    // Kept is not a residue and A is protected, so SelectResidues must clear
                    // Kept's selection and leave only B; the status counts the selected rows.
                    Row(form, disk.Id + "Kept").Selected = true;
                    form.ToggleProtection(Row(form, disk.Id + "A"), Keys.Control);
                    form.SelectResidues();
                    Assert.Equal(new[] { disk.Id + "B" }, form.listView.SelectedItems.Cast<ListViewItem>().Select(item => item.Text));
                    Assert.Equal("1 résidu(s) sélectionné(s).", form.statusLabel.Text);
                });
            }
        }

        [Fact]
        public void CtrlClickTogglesTheProtectionOfAResidueAcrossScans()
        {
            using (var disk = new FakeAppData())
            {
                disk.Folder("A");
                disk.Folder("Kept");
                disk.RegistryKey("Kept");
                Ui.Run(async form =>
                {
                    await form.ScanAsync();
                    form.ToggleProtection(Row(form, disk.Id + "A"), Keys.Control);
                    Assert.Equal($"✅ Protégé : {disk.Id}A (ne sera jamais supprimé)", form.statusLabel.Text);
                    await form.ScanAsync();
                    // The rescan builds new rows, yet A is green because its path is still in
                    // protectedPaths.
                    Assert.Equal(Color.LightGreen, Row(form, disk.Id + "A").BackColor);

                    // ToggleProtection returns early unless the modifier is exactly Control and
                    // the row is a residue; Kept gets no back colour at all.
                    form.ToggleProtection(Row(form, disk.Id + "A"), Keys.None);
                    form.ToggleProtection(Row(form, disk.Id + "Kept"), Keys.Control);
                    Assert.Equal(Color.LightGreen, Row(form, disk.Id + "A").BackColor);
                    Assert.NotEqual(Color.LightGreen, Row(form, disk.Id + "Kept").BackColor);

                    // A second Ctrl+Click removes the path, so A turns red again.
                    form.ToggleProtection(Row(form, disk.Id + "A"), Keys.Control);
                    Assert.Equal(Color.LightCoral, Row(form, disk.Id + "A").BackColor);
                    Assert.Equal($"Protection retirée : {disk.Id}A", form.statusLabel.Text);
                });
            }
        }
    }
}
