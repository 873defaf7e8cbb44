using System.Windows.Forms;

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

        internal string currentLanguage = "Français";
        internal readonly ComboBox cmbLanguage = new ComboBox { Name = "cmbLanguage", DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
        internal readonly CheckBox chkDeepScan = new CheckBox { Name = "chkDeepScan", AutoSize = true };
        internal readonly Button btnScan = new Button { Name = "btnScan", AutoSize = true };
        internal readonly Button btnSelectAll = new Button { Name = "btnSelectAll", AutoSize = true };
        internal readonly Button btnDelete = new Button { Name = "btnDelete", AutoSize = true };
        internal readonly ListView listView = new ListView { Name = "listView", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = true };
        internal readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();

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

        string T(string key) => Translations.Get(key, currentLanguage);

        void SetStatus(string key, params object[] args) => statusLabel.Text = string.Format(T(key), args);
    }
}
