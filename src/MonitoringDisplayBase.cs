/*
 * Builds a vertical stack of sensor rows inside a WinForms user control. Reconfigure drives the
 * whole rebuild: it empties the control, places a header, then appends one panel per real-time
 * plot sensor for the system info, temperature, voltage and fan classes in that order, with a
 * separator between nonempty groups. Each row's position and shading come from the current child
 * control count, so the header must be added first and nothing else may be added between rows.
 * SensorDisplayControl overrides the factory methods to use graph panels and default header and
 * separator panels, drops the system info group and cycles row text colors.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANDARA;
using LANDARA.Monito;
using LANDARA.CPUZ;
using LANDARA.DesignControls;

public class MonitoringDisplayBase : UserControl, IMonitoringDisplayControl
{
    private IContainer components = null;
    private bool updateEnabled;
    private List<SensorPanel> sensorPanels;
    public bool DoUpdate { get => updateEnabled; set => updateEnabled = value; }

    public MonitoringDisplayBase()
    {
        updateEnabled = true;
        sensorPanels = new List<SensorPanel>();
        InitializeComponent();
    }

    protected override void Dispose(bool m)
    {
        if (m && components != null)
            components.Dispose();

        base.Dispose(m);
    }

    void InitializeComponent()
    {
        SuspendLayout();
        this.AutoScaleMode = AutoScaleMode.None;
        Name = "";
        ResumeLayout(false);
    }

    public void UpdateDisplay()
    {

    }

    public void Reconfigure()
    {
        // The order matters: the header must be the first child so that the first sensor row lands
        // at y 40.
        ClearPanels();
        AddHeaderPanel();
        AddSensorsOfClass(SensorClass.SysInfo);
        AddSensorsOfClass(SensorClass.Temp);
        AddSensorsOfClass(SensorClass.Volt);
        AddSensorsOfClass(SensorClass.Fan);

        if (sensorPanels.Count > 0)
            sensorPanels[sensorPanels.Count - 1].jo(true);
    }

    protected virtual void AddSensorsOfClass(SensorClass sensorClass)
    {
        SensorList s;

        // System info sensors come from SysInfoWrapper, and every other class comes from the
        // active monitoring plugin.
        if (sensorClass == SensorClass.SysInfo)
            s = SysInfoWrapper.Instance.SysInfoSensors.GetRealTimePlotSensorsByClass(sensorClass);
        else
            s = Monitoring.Instance.ActivePlugin.Sensors.GetRealTimePlotSensorsByClass(sensorClass);

        if (s.Count > 0)
        {
            // A separator goes in only when an earlier group produced panels, so the first
            // nonempty group never gets one.
            if (sensorPanels.Count > 0)
                AddSeparator();

            for (int i = 0; i < s.Count; i++)
                AddSensorItem(s[i], i);
        }
    }

    public void ClearPanels()
    {
        // RefreshSensorPanels runs before the list is emptied, so each panel from the previous
        // layout still receives amp().
        RefreshSensorPanels();
        sensorPanels.Clear();
        Controls.Clear();
    }

    protected virtual HeaderPanel CreateHeaderPanel()
    {
        return new HeaderPanel();
    }

    private void AddHeaderPanel()
    {
        HeaderPanel header = CreateHeaderPanel();
        header.Location = new Point(0, 0);
        header.BackColor = Color.FromArgb(138, 17, 17);
        header.ForeColor = Color.PapayaWhip;
        Controls.Add(header);
    }

    protected virtual SensorPanel CreateSensorPanel(Sensor sensor)
    {
        return new SensorPanel(sensor);
    }

    protected virtual void AddSensorItem(Sensor sensor, int index)
    {
        AddSensorPanel(sensor, Color.PapayaWhip);
    }

    protected void AddSensorPanel(Sensor sensor, Color color)
    {
        SensorPanel panel = CreateSensorPanel(sensor);
        // Controls.Count includes the header, so the first row gets y = 40 + 0 * h = 40 and the
        // second gets 40 + h. This assumes rows and separators all have the same height.
        panel.Location = new Point(0, 40 + (Controls.Count - 1) * panel.Height);

        // Shading alternates on the parity of the child count. The first row (count 1) gets the
        // darker tone, and because a separator also takes a slot, it shifts the alternation.
        if (Controls.Count % 2 == 0)
            panel.BackColor = Color.FromArgb(138, 17, 17);
        else
            panel.BackColor = Color.FromArgb(96, 24, 24);

        panel.ForeColor = color;
        Controls.Add(panel);
        sensorPanels.Add(panel);
    }

    protected virtual SeparatorPanel CreateSeparatorPanel()
    {
        return new SeparatorPanel();
    }

    private void AddSeparator()
    {
        SeparatorPanel separator = CreateSeparatorPanel();
        separator.Location = new Point(0, 40 + (Controls.Count - 1) * separator.Height);

        if (Controls.Count % 2 == 0)
            separator.BackColor = Color.FromArgb(138, 17, 17);
        else
            separator.BackColor = Color.FromArgb(96, 24, 24);

        Controls.Add(separator);
    }

    public void RefreshSensorPanels()
    {
        foreach (SensorPanel panel in sensorPanels)
            panel.amp();
    }

    bool IMonitoringDisplayControl.Visible { get => this.Visible; set => this.Visible = value; }
}

public sealed class SensorDisplayControl : MonitoringDisplayBase
{
    public SensorDisplayControl() : base() { }

    protected override void AddSensorsOfClass(SensorClass sensorClass)
    {
        // The system info group is skipped, so the first group shown is temperature if any
        // temperature sensors exist.
        if (sensorClass == SensorClass.SysInfo)
            return;

        base.AddSensorsOfClass(sensorClass);
    }
    protected override void AddSensorItem(Sensor sensor, int index)
    {
        // The index restarts at zero for each sensor class. With a five-color array, index 7 picks
        // element 2.
        AddSensorPanel(sensor, r.ji()[index % r.ji().Length]);
    }

    protected override SensorPanel CreateSensorPanel(Sensor sensor)
    {
        return new SensorGraphPanel(sensor);
    }

    protected override SeparatorPanel CreateSeparatorPanel()
    {
        return new DefaultSeparatorPanel();
    }

    protected override HeaderPanel CreateHeaderPanel()
    {
        return new DefaultHeaderPanel();
    }
}
