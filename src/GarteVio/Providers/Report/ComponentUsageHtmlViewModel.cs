/*
 * Turns one device's usage sensors into report pieces: a display name, a CSS image class,
 * min/max/average table rows and a time-series chart in HTML. Init must run before these
 * properties carry values. It gathers the chip usage sensor and then the memory usage sensor of
 * the pair, picks the image from the first of them, and passes the same sensor list to the table
 * builder and to the chart provider built by the factory.
 */
namespace GarteVio.Providers.Report
{
    using Languages;
    using Models.SysInfo;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ComponentUsageHtmlViewModel : global::ComponentUsageHtmlViewModel
    {
        private readonly ILocalizer _translator;
        private readonly ProviderFactory _providerFactory;
        /// <summary>
        /// Holds the pair passed to Init; nothing in this class reads it after Init returns.
        /// </summary>
        private SystemSensor? _deviceUsageSensorPair;

        public ComponentUsageHtmlViewModel(ILocalizer translator, ProviderFactory providerFactory)
        {
            _translator = translator;
            _providerFactory = providerFactory;
            // Starts empty, so a pair with no sensors still yields an empty, non-null table list.
            ComponentUsageTableData = new List<Data.Report.ComponentTableData>();
        }

        public string ComponentName { get; private set; }

        public string? ComponentImageClass { get; private set; }

        public List<Data.Report.ComponentTableData> ComponentUsageTableData { get; set; }

        public string? ComponentUsageChart { get; private set; }
        
        public void Init(ScheduleExecution scheduleExecution, SystemSensor deviceUsageSensorPair)
        {
            _deviceUsageSensorPair = deviceUsageSensorPair;

            var sensors = new List<Sensor>();
            if (_deviceUsageSensorPair!.ChipUsageSensor != null)
            {
                sensors.Add(_deviceUsageSensorPair.ChipUsageSensor);
            }
            if (_deviceUsageSensorPair.MemoryUsageSensor != null)
            {
                sensors.Add(_deviceUsageSensorPair.MemoryUsageSensor);
            }
            // With neither sensor present, the name, image class and chart stay unset and the
            // table list keeps whatever it held.
            if (!sensors.Any())
            {
                return;
            }
            
            // The chip usage sensor decides the image when it exists; otherwise the memory usage
            // sensor does.
            _InitImageClass(sensors[0]);
            ComponentName = deviceUsageSensorPair.DeviceName;
            // Only the exact, case-sensitive name System is swapped for its localized text; every
            // other device name is shown as given.
            if (ComponentName == "System")
            {
                ComponentName = _translator[Strings.System];
            }
            ComponentUsageTableData = TableDataBuilder.BuildTableData(scheduleExecution, sensors);
            var chartProvider = _providerFactory.BuildChartProviderForTimeSeries(sensors);
            ComponentUsageChart = chartProvider.GetChartHtml();
        }

        /// <summary>
        /// Other and System fall back to the CPU image. Any other enum value throws
        /// ArgumentOutOfRangeException, which leaves Init before the name, table and chart are set.
        /// </summary>
        private void _InitImageClass(Sensor sensor)
        {
            switch (sensor.DeviceType)
            {
                case DeviceType.Cpu:
                    ComponentImageClass = "ImageCpu";
                    break;
                case DeviceType.Gpu:
                    ComponentImageClass = "ImageGpu";
                    break;
                case DeviceType.Motherboard:
                    ComponentImageClass = "ImageMotherboard";
                    break;
                case DeviceType.Storage:
                    ComponentImageClass = "ImageStorage";
                    break;
                case DeviceType.Memory:
                    ComponentImageClass = "ImageMemory";
                    break;
                case DeviceType.Other:
                    ComponentImageClass = "ImageCpu";
                    break;
                case DeviceType.System:
                    ComponentImageClass = "ImageCpu";
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
