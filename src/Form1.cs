using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;

namespace NettoyeurAppData
{
    /// <summary>
    /// The main window. Every control that shows a text is named after its key in Translations,
    /// so ApplyLanguage relabels the whole window with one walk over the controls.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// The languages of Translations.Texts, by the native names that Translations.Get takes.
        /// </summary>
        static readonly string[] Languages = { "Français", "English", "Español", "Deutsch", "Italiano", "Português" };

        string currentLanguage = "Français";
        internal readonly ComboBox cmbLanguage = new ComboBox { Name = "cmbLanguage", DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
        internal readonly CheckBox chkDeepScan = new CheckBox { Name = "chkDeepScan", AutoSize = true };
        internal readonly Button btnScan = new Button { Name = "btnScan", AutoSize = true };
        internal readonly Button btnSelectAll = new Button { Name = "btnSelectAll", AutoSize = true };
        internal readonly Button btnDelete = new Button { Name = "btnDelete", AutoSize = true };
        internal readonly ListView listView = new ListView { Name = "listView", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = true, HideSelection = false };
        internal readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();

        /// <summary>
        /// Full paths of the folders protected with Ctrl+Click, kept while the window is open so
        /// that a new scan shows them green again.
        /// </summary>
        readonly HashSet<string> protectedPaths = new HashSet<string>();

        /// <summary>
        /// Shows a message box; tests put an answer of their own here.
        /// </summary>
        internal Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> showMessage = MessageBox.Show;

        public Form1()
        {
            Width = 1100;
            Height = 600;
            cmbLanguage.Items.AddRange(Languages);
            cmbLanguage.SelectedItem = currentLanguage;
            foreach (var key in new[] { "colName", "colAppData", "colRegistry", "colSoftware", "colAlert", "colSize", "colLastModified", "colDetectedPath" })
            {
                listView.Columns.Add(new ColumnHeader { Name = key, Width = key == "colDetectedPath" ? 250 : 110 });
            }
            var toolbar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            toolbar.Controls.Add(new Label { Name = "lblLanguage", AutoSize = true, Anchor = AnchorStyles.Left });
            toolbar.Controls.AddRange(new Control[] { cmbLanguage, chkDeepScan, btnScan, btnSelectAll, btnDelete });
            toolbar.Controls.Add(new Label { Name = "lblInfo", AutoSize = true, Anchor = AnchorStyles.Left });
            toolbar.Controls.Add(new Label { Name = "lblHelp", AutoSize = true, Anchor = AnchorStyles.Left });
            var statusStrip = new StatusStrip();
            statusStrip.Items.Add(statusLabel);
            // Docking runs from the last control added to the first, so the list fills what the
            // toolbar and the status line leave.
            Controls.Add(listView);
            Controls.Add(toolbar);
            Controls.Add(statusStrip);

            ApplyLanguage();
            SetStatus("statusReady");
            btnScan.Click += async (sender, e) => await ScanAsync();
            btnSelectAll.Click += (sender, e) => SelectResidues();
            btnDelete.Click += async (sender, e) => await DeleteSelectedAsync();
            listView.MouseDoubleClick += (sender, e) =>
            {
                var item = listView.GetItemAt(e.X, e.Y);
                if (item != null) OpenDetectedPath(item);
            };
            listView.MouseClick += (sender, e) => ToggleProtection(listView.GetItemAt(e.X, e.Y), ModifierKeys);
            cmbLanguage.SelectedIndexChanged += (sender, e) =>
            {
                currentLanguage = (string)cmbLanguage.SelectedItem;
                ApplyLanguage();
            };
        }

        /// <summary>
        /// Relabels the title, every control named by a text key and the column headers in
        /// currentLanguage.
        /// </summary>
        void ApplyLanguage()
        {
            Text = T("windowTitle");
            Relabel(this);
            foreach (ColumnHeader column in listView.Columns) column.Text = T(column.Name);
        }

        void Relabel(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (Translations.Texts.ContainsKey(control.Name)) control.Text = T(control.Name);
                Relabel(control);
            }
        }

        /// <summary>
        /// Fills the list with one row for each folder of Roaming and Local AppData. The
        /// disk and registry work runs on the thread pool; the rows are made on the UI thread.
        /// </summary>
        internal async Task ScanAsync()
        {
            SetStatus("statusScanning");
            listView.Items.Clear();
            SetStatus("statusSearchingApps");
            var applications = await Task.Run(() => FindInstalledApplications());
            SetStatus("statusAnalyzingAppData");
            bool deepScan = chkDeepScan.Checked;
            var entries = await Task.Run(() => AnalyzeAppData(applications, deepScan));
            listView.Items.AddRange(entries.Select(MakeItem).ToArray());
            SetStatus("statusScanFinished", listView.Items.Count);
        }

        /// <summary>
        /// The installed applications: the folders directly inside Program Files and Program
        /// Files (x86) at the root of every ready drive, by folder name (case-insensitive) with
        /// their full path.
        /// </summary>
        static Dictionary<string, string> FindInstalledApplications()
        {
            var applications = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var drive in DriveInfo.GetDrives().Where(d => d.IsReady))
            {
                foreach (var programFiles in new[] { "Program Files", "Program Files (x86)" })
                {
                    var root = Path.Combine(drive.RootDirectory.FullName, programFiles);
                    if (!Directory.Exists(root)) continue;
                    foreach (var folder in Directory.GetDirectories(root)) applications[Path.GetFileName(folder)] = folder;
                }
            }
            return applications;
        }

        /// <summary>
        /// One entry for each folder directly inside Roaming and Local AppData. A folder written
        /// within the last 30 days may still be in use, so only a deep scan lists it.
        /// </summary>
        static List<AppDataEntry> AnalyzeAppData(Dictionary<string, string> applications, bool deepScan)
        {
            var entries = new List<AppDataEntry>();
            foreach (var appData in new[] { Environment.SpecialFolder.ApplicationData, Environment.SpecialFolder.LocalApplicationData })
            {
                var root = Environment.GetFolderPath(appData);
                if (!Directory.Exists(root)) continue;
                foreach (var folder in new DirectoryInfo(root).GetDirectories())
                {
                    if (!deepScan && folder.LastWriteTime > DateTime.Now.AddDays(-30)) continue;
                    applications.TryGetValue(folder.Name, out var applicationPath);
                    entries.Add(new AppDataEntry
                    {
                        Name = folder.Name,
                        Path = folder.FullName,
                        InRegistry = HasRegistryKey(folder.Name),
                        ApplicationPath = applicationPath,
                        Size = FolderSize(folder),
                        LastModified = folder.LastWriteTime,
                    });
                }
            }
            return entries;
        }

        static bool HasRegistryKey(string name)
        {
            foreach (var hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                using (var key = hive.OpenSubKey(@"Software\" + name))
                {
                    if (key != null) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The total size of the files below folder, skipping what can't be read.
        /// </summary>
        static long FolderSize(DirectoryInfo folder)
        {
            long size = 0;
            try
            {
                foreach (var file in folder.GetFiles()) size += file.Length;
                foreach (var subfolder in folder.GetDirectories()) size += FolderSize(subfolder);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
            }
            return size;
        }

        static string FormatSize(long bytes)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double size = bytes;
            int unit = 0;
            for (; size >= 1024 && unit < units.Length - 1; unit++) size /= 1024;
            return string.Format("{0:0.#} {1}", size, units[unit]);
        }

        ListViewItem MakeItem(AppDataEntry entry)
        {
            var item = new ListViewItem(new[]
            {
                entry.Name,
                T("statusPresent"),
                T(entry.InRegistry ? "statusPresent" : "statusAbsent"),
                T(entry.ApplicationPath != null ? "statusPresent" : "statusNotFound"),
                entry.IsResidue ? "⚠️" : "",
                FormatSize(entry.Size),
                entry.LastModified.ToShortDateString(),
                entry.ApplicationPath ?? "",
            }) { Tag = entry };
            ColourRow(item);
            return item;
        }

        /// <summary>
        /// A residue row is red, or green once protected; other rows keep the list's colours.
        /// </summary>
        void ColourRow(ListViewItem item)
        {
            if (((AppDataEntry)item.Tag).IsResidue) item.BackColor = IsRed(item) ? Color.LightCoral : Color.LightGreen;
        }

        /// <summary>
        /// A red row: a residue that is not protected, the only kind of row that may be deleted.
        /// </summary>
        bool IsRed(ListViewItem item)
        {
            var entry = (AppDataEntry)item.Tag;
            return entry.IsResidue && !protectedPaths.Contains(entry.Path);
        }

        /// <summary>
        /// Selects every red row and no other.
        /// </summary>
        internal void SelectResidues()
        {
            foreach (ListViewItem item in listView.Items) item.Selected = IsRed(item);
            SetStatus("statusResiduesSelected", listView.SelectedItems.Count);
        }

        /// <summary>
        /// A Ctrl+Click on a residue row protects it, or takes its protection back.
        /// </summary>
        internal void ToggleProtection(ListViewItem item, Keys modifiers)
        {
            var entry = (AppDataEntry)item?.Tag;
            if (modifiers != Keys.Control || entry == null || !entry.IsResidue) return;
            if (protectedPaths.Remove(entry.Path)) SetStatus("statusProtectionRemoved", entry.Name);
            else
            {
                protectedPaths.Add(entry.Path);
                SetStatus("statusProtected", entry.Name);
            }
            ColourRow(item);
        }

        /// <summary>
        /// Deletes the AppData folders of the selected red rows once the user confirms,
        /// then scans again. Registry keys are left alone.
        /// </summary>
        internal async Task DeleteSelectedAsync()
        {
            var selected = listView.SelectedItems.Cast<ListViewItem>().ToList();
            if (selected.Count == 0)
            {
                Say(T("msgNoSelection"), "msgNoSelectionTitle", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            var deletable = selected.Where(IsRed).Select(item => (AppDataEntry)item.Tag).ToList();
            if (deletable.Count < selected.Count)
            {
                Say(F("msgProtectionActive", selected.Count - deletable.Count), "msgProtectionActiveTitle", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            if (deletable.Count == 0)
            {
                Say(T("msgNoDeletableResidues"), "msgNoDeletableResiduesTitle", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var names = string.Concat(deletable.Take(10).Select(entry => entry.Name + "\n"));
            var question = F("msgConfirmDelete", deletable.Count, names, deletable.Count > 10 ? "..." : "");
            if (Say(question, "msgConfirmDeleteTitle", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

            SetStatus("statusDeleting");
            int deleted = 0, failed = 0;
            foreach (var entry in deletable)
            {
                try
                {
                    await Task.Run(() => Directory.Delete(entry.Path, true));
                    deleted++;
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    failed++;
                }
                SetStatus("statusDeletingProgress", deleted + failed, deletable.Count);
            }
            var report = F("statusDeleted", deleted) + (failed > 0 ? "\n" + F("statusFailed", failed) : "");
            Say(F("msgDeleteFinished", report), "msgDeleteFinishedTitle", MessageBoxButtons.OK, MessageBoxIcon.Information);
            await ScanAsync();
        }

        /// <summary>
        /// Opens the folder of the row's installed application in Explorer.
        /// </summary>
        internal void OpenDetectedPath(ListViewItem item)
        {
            var path = ((AppDataEntry)item.Tag).ApplicationPath;
            if (path == null) Say(T("msgNoPathDetected"), "msgNoPathDetectedTitle", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (!Directory.Exists(path)) Say(F("msgPathNotFound", path), "msgPathNotFoundTitle", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                try
                {
                    Process.Start("explorer.exe", "\"" + path + "\"");
                }
                catch (Exception ex)
                {
                    Say(F("msgOpenFolderError", ex.Message), "msgError", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        DialogResult Say(string text, string titleKey, MessageBoxButtons buttons, MessageBoxIcon icon) => showMessage(text, T(titleKey), buttons, icon);

        string F(string key, params object[] args) => string.Format(T(key), args);

        string T(string key) => Translations.Get(key, currentLanguage);

        void SetStatus(string key, params object[] args) => statusLabel.Text = F(key, args);
    }

    /// <summary>
    /// What a scan found about one AppData folder; the Tag of its row.
    /// </summary>
    class AppDataEntry
    {
        public string Name, Path, ApplicationPath;
        public bool InRegistry;
        public long Size;
        public DateTime LastModified;

        /// <summary>
        /// Neither a registry key nor an installed application of that name.
        /// </summary>
        public bool IsResidue => !InRegistry && ApplicationPath == null;
    }
}
