/*
 * Runs DeleteSelectedAsync on a shown Form1. FakeAppData makes the folders, a registry key and
 * protection decide which rows are red, and Ui.Answer scripts each message-box answer and records
 * every box as "title|text". The assertions check which folders survive, which boxes appear in
 * what order, and the list left by the rescan after a confirmed delete.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using static NettoyeurAppData.Tests.ScanTests;

namespace NettoyeurAppData.Tests
{
    public class DeleteTests
    {
        [Fact]
        public void DeleteRemovesTheConfirmedResiduesThenScansAgain()
        {
            using (var disk = new FakeAppData())
            {
                var a = disk.Folder("A", bytes: 10);
                // A (Roaming) and B (Local) are old and match nothing, so both rows are red;
                // Roaming is scanned first, which puts A before B in the confirmation list.
                var b = disk.Folder("B", local: true);
                Ui.Run(async form =>
                {
                    await form.ScanAsync();
                    form.SelectResidues();
                    var messages = Ui.Answer(form, DialogResult.Yes);
                    await form.DeleteSelectedAsync();
                    Assert.False(Directory.Exists(a) || Directory.Exists(b));
                    // Only the confirmation and the report appear, with no protection warning,
                    // because every selected row could be deleted.
                    Assert.Equal(2, messages.Count);
                    Assert.StartsWith("Confirmation de suppression|Voulez-vous vraiment supprimer les dossiers AppData de 2 élément(s) ?", messages[0]);
                    Assert.EndsWith($"\n{disk.Id}A\n{disk.Id}B\n", messages[0]);
                    Assert.StartsWith("Suppression terminée|2 dossier(s) AppData supprimé(s).\n\nUne nouvelle analyse", messages[1]);
                    Assert.Empty(form.listView.Items);
                    // The rescan lists nothing because both fake AppData roots are now empty.
                    Assert.Equal("Analyse terminée (mode sécurisé actif). 0 entrées trouvées.", form.statusLabel.Text);
                });
            }
        }

        [Fact]
        public void DeleteKeepsProtectedAndKeyedFoldersAndStopsWhenAsked()
        {
            using (var disk = new FakeAppData())
            {
                var residue = disk.Folder("Residue");
                var guarded = disk.Folder("Guarded");
                var keyed = disk.Folder("Keyed");
                disk.RegistryKey("Keyed");
                Ui.Run(async form =>
                {
                    await form.ScanAsync();
                    // A fresh scan selects nothing, so the call stops at the no-selection box and
                    // the No answer is never used.
                    var messages = Ui.Answer(form, DialogResult.No);
                    await form.DeleteSelectedAsync();
                    Assert.StartsWith("Aucune sélection|", Assert.Single(messages));

                    messages = Ui.Answer(form, DialogResult.Yes);
                    form.ToggleProtection(Row(form, disk.Id + "Guarded"), Keys.Control);
                    // Protecting a row leaves its selection unchanged; Guarded is protected and
                    // Keyed has a registry key, so neither row is red.
                    Row(form, disk.Id + "Guarded").Selected = Row(form, disk.Id + "Keyed").Selected = true;
                    await form.DeleteSelectedAsync();
                    // First the warning counting 2 rows that can't be deleted, then the stop
                    // because none can be, with no confirmation.
                    Assert.Equal(2, messages.Count);
                    Assert.StartsWith("Protection active|2 dossier(s) sélectionné(s)", messages[0]);
                    Assert.StartsWith("Aucun résidu supprimable|", messages[1]);

                    // Guarded and Keyed stay selected, so the warning comes first again and the
                    // confirmation is messages[1]; the No answer keeps the folder.
                    Row(form, disk.Id + "Residue").Selected = true;
                    messages = Ui.Answer(form, DialogResult.No);
                    await form.DeleteSelectedAsync();
                    Assert.StartsWith("Confirmation de suppression|Voulez-vous vraiment supprimer les dossiers AppData de 1 élément(s) ?", messages[1]);
                    Assert.True(Directory.Exists(residue));

                    messages = Ui.Answer(form, DialogResult.Yes);
                    await form.DeleteSelectedAsync();
                    Assert.False(Directory.Exists(residue));
                    Assert.True(Directory.Exists(guarded) && Directory.Exists(keyed));
                    Assert.StartsWith("Suppression terminée|1 dossier(s) AppData supprimé(s).", messages[2]);
                    // Guarded and Keyed are listed again by the rescan.
                    Assert.Equal(2, form.listView.Items.Count);
                });
            }
        }
    }
}
