/*
 * Event handlers for the main form. They enable or disable each test's duration fields, keep FPS
 * plotting in step with the selected test tab, and show, hide or reconfigure the monitoring form.
 * They also move the window to the tray and back, save screenshots and zip recent graphs. Given a
 * test's duration, _GenerateGraphs finalizes the sensor readings and writes one big graph for each
 * sensor marked for real-time plotting. Label and status helpers move their updates onto the UI
 * thread through Invoke. The numbered button handlers play a sound, move or reconfigure the
 * monitoring form, and exercise monitoring serialization, plugin loading and translation files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ionic.Zip;

using LANDARA.CPUZ;
using LANDARA.Monito;
using LANDARA.Test;
using LANDARA.DesignControls;
using LANDARA.Graph;
using LANDARA.Translation;

namespace LANDARA
{
    /// <summary>
    /// This is the Main Form of LANDARA. This form serves two purposes:
    /// 1. To allow the user to run the tests (presenting different options
    /// of different types of tests);
    /// 2. To output real time readings about CPU usage and temperatures,
    /// per core.
    /// </summary>
    public partial class MainForm : Form
    {
        #region Delegate

        private delegate void UpdateGuiCallback(bool updateSysInfo);
        /// <summary>
        /// These signatures match _LabelSetText and _SetStatus, so each helper can call itself
        /// again through Invoke.
        /// </summary>
        private delegate void LabelSetTextCallback(LANDARALabel lbl, string text);
        private delegate void SetStatusCallback(string line1, string line2);
        #endregion

        #region Member Methods

        /// <summary>
        /// If the test time is significant (more than 6 seconds), test results
        /// are saved for later plotting.
        /// </summary>
        /// <param name="testTime"></param>
        private void _GenerateGraphs(TimeSpan testTime)
        {
            // In the case of a Test cancel, do not proceed
            if (testTime.TotalSeconds < 6)
                return;
            // One graph object is reused for every sensor; RefSensor and SensorToPlot are reset
            // before each outputGraph call.
            LANDARABigGraph graph = new LANDARABigGraph();
            // We should find the timestamps for the test
            Monitoring.Instance.AllSensors.FinalizeReadings(testTime);
            // Now save each sensor that was requested to be plotted real time
            foreach (Sensor sel in Monitoring.Instance.AllSensors)
            {
                if (sel.RealTimePlot)
                {
                    switch (sel.Class)
                    {
                        // CPU temperature during a test is plotted with no reference sensor.
                        case SensorClass.CPUTemperatureDuringTest:
                            graph.RefSensor = null;
                            break;
                        default:
                            // Every other sensor is plotted against FPS for a GPU 3D test and
                            // against CPU usage otherwise. Both reference sensors are looked up by
                            // name in SysInfoSensors.
                            if (TestScheduler.Instance.TestType == TestType.GPU3D)
                                graph.RefSensor = SysInfoWrapper.Instance.SysInfoSensors["FPS"];
                            else
                                graph.RefSensor = SysInfoWrapper.Instance.SysInfoSensors["CPU Usage"];
                            break;
                    }
                    graph.SensorToPlot = sel;
                    graph.outputGraph();
                }
            }
        }
        private void CPULINPACKMemCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            // Index 3 leaves the value to the user: the box is enabled and its current text is
            // kept.
            if (CPULINPACKMemCombo.SelectedIndex == 3)
            {
                CPULINPACKMemIntTextBox.Enabled = true;
                return;
            }

            // Populate int text box
            float mem = SysInfoWrapper.Instance.MemAvailable;
            // The other indexes write a fixed fraction of available memory and lock the box. For
            // example, MemAvailable 4001 with index 0 gives floor(1000.25) = 1000. An index
            // outside 0–3, such as -1, leaves the text unchanged but still disables the box.
            CPULINPACKMemIntTextBox.Enabled = false;
            switch (CPULINPACKMemCombo.SelectedIndex)
            {
                case 0:
                    CPULINPACKMemIntTextBox.Text = ((int)Math.Floor(mem * 0.25)).ToString();
                    break;
                case 1:
                    CPULINPACKMemIntTextBox.Text = ((int)Math.Floor(mem * 0.50)).ToString();
                    break;
                case 2:
                    CPULINPACKMemIntTextBox.Text = ((int)Math.Floor(mem * 0.90)).ToString();
                    break;
            }
        }

        /// <summary>
        /// This method is fired when the user presses on the Option Button. Show the form.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void TestPanel_OptionBtnClick(object source, EventArgs e)
        {
            // Monitoring updates are paused while the option dialog is open. ShowDialog blocks
            // until the dialog closes, and then updates resume.
            Updater.Instance.UpdateMonitoring = false;
            _optionForm.ShowDialog(this);
            Updater.Instance.UpdateMonitoring = true;
        }

        /// <summary>
        /// This method will accommodate the potentially different sized Tests.
        /// </summary>
        private void TestTabs_OnTabChanged(object source, TabChangedEventArgs e)
        {
            // Selecting the GPU 3D panel turns on FPS plotting and rebuilds the monitoring form.
            // Other panels rebuild it only when FPS plotting was on, so switching between non-GPU
            // tabs costs no reconfigure.
            if (e.Panel == GPU3DPanel)
            {
                SysInfoWrapper.Instance.SysInfoSensors["FPS"].RealTimePlot = true;
                _monitoringForm.Reconfigure();
            }
            else
            {
                if (SysInfoWrapper.Instance.SysInfoSensors["FPS"].RealTimePlot)
                {
                    SysInfoWrapper.Instance.SysInfoSensors["FPS"].RealTimePlot = false;
                    _monitoringForm.Reconfigure();
                }
            }
        }
        /// <summary>
        /// Infinite mode disables the hour, minute and both idle-period fields. The same pattern
        /// repeats for each test type below.
        /// </summary>
        private void CPUOCCTInfiniteRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            CPUOCCTHourIntTextBox.Enabled = !CPUOCCTInfiniteRadioBtn.Checked;
            CPUOCCTMinIntTextBox.Enabled = !CPUOCCTInfiniteRadioBtn.Checked;
            CPUOCCTStartIdlePeriodIntTextBox.Enabled = !CPUOCCTInfiniteRadioBtn.Checked;
            CPUOCCTEndIdlePeriodIntTextBox.Enabled = !CPUOCCTInfiniteRadioBtn.Checked;
        }

        private void CPULINPACKInfiniteRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            CPULINPACKHourIntTextBox.Enabled = !CPULINPACKInfiniteRadioBtn.Checked;
            CPULINPACKMinIntTextBox.Enabled = !CPULINPACKInfiniteRadioBtn.Checked;
            CPULINPACKStartIdlePeriodIntTextBox.Enabled = !CPULINPACKInfiniteRadioBtn.Checked;
            CPULINPACKEndIdlePeriodIntTextBox.Enabled = !CPULINPACKInfiniteRadioBtn.Checked;
        }

        private void GPU3DInfiniteRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            GPU3DHourIntTextBox.Enabled = !GPU3DInfiniteRadioBtn.Checked;
            GPU3DMinIntTextBox.Enabled = !GPU3DInfiniteRadioBtn.Checked;
            GPU3DStartIdlePeriodIntTextBox.Enabled = !GPU3DInfiniteRadioBtn.Checked;
            GPU3DEndIdlePeriodIntTextBox.Enabled = !GPU3DInfiniteRadioBtn.Checked;
        }
        private void PowerSupplyInfiniteRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            PowerSupplyHourIntTextBox.Enabled = !PowerSupplyInfiniteRadioBtn.Checked;
            PowerSupplyMinIntTextBox.Enabled = !PowerSupplyInfiniteRadioBtn.Checked;
            PowerSupplyStartIdlePeriodIntTextBox.Enabled = !PowerSupplyInfiniteRadioBtn.Checked;
            PowerSupplyEndIdlePeriodIntTextBox.Enabled = !PowerSupplyInfiniteRadioBtn.Checked;
        }
        private void MonitoringBtn_Click(object sender, EventArgs e)
        {
            // Hiding leaves the button image alone. Showing also reconfigures the monitoring form
            // and switches the button to its visible-state image.
            if (_monitoringForm.Visible)
            {
                _monitoringForm.Visible = false;
            }
            else
            {
                _monitoringForm.Visible = true;
                _monitoringForm.Reconfigure();
                MonitoringBtn.Image = _monitoringBtnVisible;
            }
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MinBtn_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void MoveBtn_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releasing capture and then sending a non-client left-button-down on the caption
                // hands the drag to Windows, so the form moves as if its title bar were dragged.
                // The try block ignores a sender that is not an ImgBtn.
                Global.ReleaseCapture();
                Global.SendMessage(Handle, Global.WM_NCLBUTTONDOWN, Global.HTCAPTION, 0);
                try { (sender as ImgBtn).ForceActive(); } catch { }
            }
        }

        private void TrayBtn_Click(object sender, EventArgs e)
        {
            // Going to the tray hides the form and its taskbar entry. TrayIcon_Click undoes each
            // of these steps.
            ShowIcon = false;
            ShowInTaskbar = false;
            TrayIcon.Visible = true;
            TrayIcon.Icon = IconResource.LANDARA_small;
            this.Hide();
        }

        private void TrayIcon_Click(object sender, EventArgs e)
        {
            ShowIcon = true;
            ShowInTaskbar = true;
            TrayIcon.Visible = false;
            Show();
        }

        private void ScreenshotBtn_Click(object sender, EventArgs e)
        {
            ScreenCapture cap = new ScreenCapture();
            Image img;
            // Without the monitoring form, only this window is captured.
            if (!_monitoringForm.Visible)
            {
                img = cap.CaptureWindow(this.Handle);
            }
            else
            {
                // Find max height of form handles
                int height;
                // The capture height is the taller of the two forms.
                if (_monitoringForm.Height > this.Height)
                    height = _monitoringForm.Height;
                else
                    height = this.Height;

                // Capture appropriately based on docking location of monitoring form
                if (_monitoringForm.MonitoringLocation == MonitoringFormLocation.Left)
                {
                    // When the monitoring form is docked left, the region starts at its corner and
                    // spans both widths. For example, a 600-wide main form and a 300-wide monitor
                    // give a 900-wide region.
                    img = cap.CaptureScreenRegion(new Rectangle(
                        _monitoringForm.Left, _monitoringForm.Top,
                        this.Width + _monitoringForm.Width, height));
                }
                else if (_monitoringForm.MonitoringLocation == MonitoringFormLocation.Right)
                {
                    // When docked right, the region starts at this form's corner instead.
                    img = cap.CaptureScreenRegion(new Rectangle(
                        this.Left, this.Top, this.Width + _monitoringForm.Width, height));
                }
                else
                {
                    // Any other docking position captures the two windows by handle.
                    img = cap.Capture2Window(this.Handle, _monitoringForm.Handle);
                }
            }

            // Finally save
            SaveFileDialog sav = new SaveFileDialog();
            sav.DefaultExt = ".png";
            sav.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            sav.Filter = "PNG Files (*.png)|*.png";
            // The image is saved only after OK with a non-empty file name; otherwise the capture
            // is discarded.
            if (sav.ShowDialog() == DialogResult.OK && sav.FileName.Length > 0)
            {
                img.Save(sav.FileName, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
        private void EmailBtn_Click(object sender, EventArgs e)
        {
            // Each file from GetLatestGraphs goes into the archive root, because of the empty
            // directory path. The archive is written as Graphs.zip in the user's documents folder.
            FileInfo[] files = _bigGraph.GetLatestGraphs();
            if (files.Length == 0)
            {
                MessageBox.Show("No Graph Found", "You never generated any graphs using LANDARA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ZipFile zip = new ZipFile();
            foreach (FileInfo fileInfo in files)
            {
                zip.AddFile(fileInfo.FullName, "");
            }
            zip.Save(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Graphs.zip"));
        }

        private void _LabelSetText(LANDARALabel lbl, string text)
        {
            // Called from another thread, the helper calls itself again on the UI thread through
            // the form's Invoke, which blocks until the label is set. On the UI thread it sets the
            // text directly.
            if (lbl.InvokeRequired == true)
            {
                LabelSetTextCallback d = new LabelSetTextCallback(_LabelSetText);
                Invoke(d, new object[] { lbl, text });
                return;
            }
            lbl.Text = text;
        }

        private void _SetStatus(string line1, string line2)
        {
            // Same marshalling pattern as _LabelSetText, for the two-line status label.
            if (StatusLbl.InvokeRequired == true)
            {
                SetStatusCallback d = new SetStatusCallback(_SetStatus);
                Invoke(d, new object[] { line1, line2 });
                return;
            }
            StatusLbl.SetText(line1, line2);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            SoundPlayer player = new SoundPlayer();
            // A relative path is resolved against the process's current directory. Play returns
            // without waiting for the sound to finish.
            player.SoundLocation = "error.wav";
            player.Play();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Places the monitoring form flush against this form's right edge, aligned with its
            // top.
            _monitoringForm.Location = new Point(this.Left + this.Width, this.Top);
        }

        private void DrawLine()
        {
            Pen p = new Pen(Color.Black);
            p.Width = 2;
            // Drawing through CreateGraphics is not kept, so the next repaint of the form erases
            // the line.
            Graphics g = CreateGraphics();
            g.DrawLine(p, 0, 0, 200, 200);
            p.Dispose();
            g.Dispose();
        }



        private void TestBtnClick(object sender, EventArgs e)
        {
            // Test buttons carry their panel in Tag; a Tag that is not a ManagedPanel yields null
            // through the as cast.
            TestPanelManager.SelectedPanel = ((ImgBtn)sender).Tag as ManagedPanel;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            _monitoringForm.Reconfigure();
        }
        private void button4_Click(object sender, EventArgs e)
        {
            Monitoring.Instance.SerializeTest();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // Restores the serialized monitoring state and loads the named plugin before
            // rebuilding the monitoring form, so that the rebuild sees both.
            Monitoring.Instance.DeSerializeTest();
            Monitoring.Instance.LoadPlugin("FakeMonitor");
            _monitoringForm.Reconfigure();
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // The language must already be known to the translator, for example after
            // button7_Click has registered it.
            Translator.Instance.LoadLanguage("Français");
            MessageBox.Show(Translator.Instance.Translate("key2"));
        }

        private void button7_Click(object sender, EventArgs e)
        {
            // Builds two languages with the same two key entries and registers each one in
            // Languages, with its name in LanguageNames. It then XML-serializes the whole
            // Translator singleton to a fixed path.
            Language lang = new Language();
            lang.Name = "Français";
            lang.Translations.Add(new Translation.Translation("key1", "translated1"));
            lang.Translations.Add(new Translation.Translation("key2", "translated2"));
            Translator.Instance.Languages.Add(lang);
            Translator.Instance.LanguageNames.Add(lang.Name);

            lang = new Language();
            lang.Name = "Espanol";
            lang.Translations.Add(new Translation.Translation("key1", "translated1"));
            lang.Translations.Add(new Translation.Translation("key2", "translated2"));
            Translator.Instance.Languages.Add(lang);
            Translator.Instance.LanguageNames.Add(lang.Name);

            XmlSerializer ser = new XmlSerializer(typeof(Translator));
            FileStream stream = new FileStream(@"C:\Text.txt", FileMode.OpenOrCreate, FileAccess.Write);

            ser.Serialize(stream, Translator.Instance);
            stream.Close();
        }
        private void HelpGroupMain_HelpGroupResize(object source, HelpGroupResizeEventArgs e)
        {
            // A resize of the help group is passed on to _ResizeForm, so the form's size follows
            // it.
            _ResizeForm();
        }
        #endregion

        /// <summary>
        /// Unlike MoveBtn_MouseDown, this does not check which mouse button was pressed.
        /// </summary>
        private void imgBtn1_MouseDown(object sender, MouseEventArgs e)
        {
            Global.ReleaseCapture();
            // Same drag technique as MoveBtn_MouseDown, but it sends the bottom-right corner hit
            // in place of the caption code.
            Global.SendMessage(Handle, Global.WM_NCLBUTTONDOWN, Global.HTBOTTOMRIGHT, 0);
        }

    }
}
