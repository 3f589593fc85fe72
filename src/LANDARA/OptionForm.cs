/*
 * Borderless options window that edits monitoring and language settings through the Translator and
 * Monitoring singletons and Settings.Default. On Load it fills the combos from those sources and
 * binds the active plugin's sensors to the list editor. A language pick is applied at once, and a
 * plugin pick loads that plugin and rebinds the list. The style and location choices are written
 * back to Settings only when the close button is clicked. Dragging works from the move button or
 * the form background.
 */
using System;
using System.Windows.Forms;
using LANDARA.DesignControls;
using LANDARA.Monito;
using LANDARA.Properties;
using LANDARA.Translation;

namespace LANDARA
{
    public partial class OptionForm : Form
    {
        /// <summary>
        /// Win32 values: WM_NCLBUTTONDOWN and HT_CAPTION make a press act as a title-bar click, and
        /// WS_EX_COMPOSITED is added in CreateParams.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2;
        private const int WS_EX_COMPOSITED = 0x02000000;

        public OptionForm()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            ShowInTaskbar = false;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Adding WS_EX_COMPOSITED makes the window and its children paint together,
        /// double-buffered, which cuts flicker over the background image.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_COMPOSITED;
                return cp;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refresh runs before Sensors is read and bound, then the editor enters edit mode;
        /// CloseBtn_Click ends that edit with EndEdit.
        /// </summary>
        private void _RefreshMonitoringListEdit()
        {
            Monitoring.Instance.Refresh();
            MonitoringListEdit.SensorDataSource = Monitoring.Instance.ActivePlugin.Sensors;
            MonitoringListEdit.BeginEdit();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            _RefreshMonitoringListEdit();
        }

        private void OptionForm_Load(object sender, EventArgs e)
        {
            foreach (string language in Translator.Instance.LanguageNames)
            {
                OptionLanguageCombo.Items.Add(language);
            }
            OptionLanguageCombo.SelectedItem = Translator.Instance.ActiveLanguage.Name;

            // Setting 1 maps to index 0 and 2 to index 1, while any other value maps to index 2;
            // CloseBtn_Click stores SelectedIndex + 1, so index 1 is saved as 2.
            switch (Settings.Default.MonitoringDisplayStyle)
            {
                case 1:
                    OptionMonitoringStyleCombo.SelectedIndex = 0;
                    break;
                case 2:
                    OptionMonitoringStyleCombo.SelectedIndex = 1;
                    break;
                default:
                    OptionMonitoringStyleCombo.SelectedIndex = 2;
                    break;
            }

            // A stored location outside the key items falls back to index 0; for example, 5 with
            // three items gives 0.
            if (Settings.Default.MonitoringLocation >= 0 && Settings.Default.MonitoringLocation < OptionMonitoringLocationCombo.KeyItems.Count)
            {
                OptionMonitoringLocationCombo.SelectedIndex = Settings.Default.MonitoringLocation;
            }
            else
            {
                OptionMonitoringLocationCombo.SelectedIndex = 0;
            }

            // Clearing first keeps a repeated load from adding duplicate names.
            OptionMonitoringPluginCombo.Items.Clear();
            foreach (string pluginName in Monitoring.Instance.PluginPrettyNames)
            {
                OptionMonitoringPluginCombo.Items.Add(pluginName);
            }
            // The index in Plugins is used as the combo index, so this relies on PluginPrettyNames
            // listing plugins in the same order; if several names match, the last one wins.
            for (int p = 0; p < Monitoring.Instance.Plugins.Count; p++)
            {
                if (Monitoring.Instance.Plugins[p].Name == Monitoring.Instance.ActivePlugin.Name)
                {
                    OptionMonitoringPluginCombo.SelectedIndex = p;
                }
            }
            if (OptionMonitoringPluginCombo.SelectedIndex == -1)
            {
                OptionMonitoringPluginCombo.SelectedIndex = 0;
            }
            _RefreshMonitoringListEdit();
        }

        /// <summary>
        /// A plugin is loaded by index only when the selected text differs from the active plugin's
        /// Name, and the list is rebound either way.
        /// </summary>
        private void OptionMonitoringPluginCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((string)OptionMonitoringPluginCombo.SelectedItem != Monitoring.Instance.ActivePlugin.Name)
            {
                Monitoring.Instance.LoadPlugin(OptionMonitoringPluginCombo.SelectedIndex);
            }
            _RefreshMonitoringListEdit();
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            MonitoringListEdit.EndEdit();
            // The style is stored as index + 1 to match the mapping in OptionForm_Load, and the
            // location is stored as the raw index.
            Settings.Default.MonitoringDisplayStyle = OptionMonitoringStyleCombo.SelectedIndex + 1;
            Settings.Default.MonitoringLocation = OptionMonitoringLocationCombo.SelectedIndex;
            Close();
        }

        private void MinBtn_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// ReleaseCapture followed by a caption click hands the drag to Windows; when the form
        /// itself is the sender, the ImgBtn cast gives null and the catch absorbs the exception.
        /// </summary>
        private void MoveBtn_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Global.ReleaseCapture();
                Global.SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                try
                {
                    (sender as ImgBtn).ForceActive();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The language loads as soon as it is selected, not when the window closes.
        /// </summary>
        private void OptionLanguageCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            Translator.Instance.LoadLanguage((string)OptionLanguageCombo.SelectedItem);
        }
    }
}
