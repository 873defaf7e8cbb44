/*
 * Checks the main window's labelling. It opens in French, with each listed control's text matching
 * the translation table and with the default column headers and status. Choosing English relabels
 * the title, the controls and the columns. Each test body runs through Ui.Run with a form and
 * returns a completed task because it awaits nothing.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace NettoyeurAppData.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// These names serve both as control names for Find and as translation keys.
        /// </summary>
        static readonly string[] ControlKeys = { "lblLanguage", "chkDeepScan", "btnScan", "btnSelectAll", "btnDelete", "lblInfo", "lblHelp" };

        [Fact]
        public void StartsInFrenchWithEveryControlLabelled() => Ui.Run(form =>
        {
            Assert.Equal("AppData Cleaner par Alex Martin v2.2.4", form.Text);
            Assert.Equal("Français", form.Find("cmbLanguage").Text);
            // Deep scan must start off.
            Assert.False(((CheckBox)form.Find("chkDeepScan")).Checked);
            foreach (var key in ControlKeys) Assert.Equal(Translations.Get(key, "Français"), form.Find(key).Text);
            Assert.Equal(new[] { "Nom", "AppData", "Base de registre", "Logiciel", "Alerte", "Taille", "Dernière modif.", "Chemin détecté" },
                form.listView.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            Assert.Equal("Prêt...", form.statusLabel.Text);
            return Task.CompletedTask;
        });

        [Fact]
        public void ChoosingALanguageRelabelsTheWindow() => Ui.Run(form =>
        {
            ((ComboBox)form.Find("cmbLanguage")).SelectedItem = "English";
            // Setting SelectedItem, with no other call, must already have relabelled everything by
            // this check.
            Assert.Equal("AppData Cleaner by Alex Martin v2.2.4", form.Text);
            foreach (var key in ControlKeys) Assert.Equal(Translations.Get(key, "English"), form.Find(key).Text);
            // These fixed strings pin the actual English wording, not only agreement with the
            // table.
            Assert.Equal("Select residues", form.Find("btnSelectAll").Text);
            Assert.Equal("Detected path", form.listView.Columns["colDetectedPath"].Text);
            return Task.CompletedTask;
        });
    }
}
