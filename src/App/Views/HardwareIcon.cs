/*
 * A pack icon whose kinds are drawn from path strings supplied by CreateIconPaths. The static
 * constructor overrides the default style key, so WPF looks for a style keyed to this type rather
 * than to the base class. The instance constructor hands the factory delegate to the base class,
 * which gets its kind-to-path map from it.
 */
using MaterialDesignThemes.Wpf;
using System;
using System.Collections.Generic;
using System.Windows;

namespace App.Views {
    public sealed class HardwareIcon : ControlzEx.PackIconBase<DeviceIconKind> {
        static HardwareIcon() {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(HardwareIcon), new FrameworkPropertyMetadata(typeof(HardwareIcon)));
        }

        public HardwareIcon()
            : base(CreateIconPaths) {
        }

        /// <summary>
        /// Gets dictionary that maps DeviceIconKind enum with actual path.
        /// </summary>
        static IDictionary<DeviceIconKind, string> CreateIconPaths() {
            // Ten kinds are mapped; a kind left out has no path. A repeated key in this
            // initializer would throw ArgumentException when the map is built.
            return new Dictionary<DeviceIconKind, string> {
                    {DeviceIconKind.Cpu, StringTable.Get(-1077167918) }, 
                    {DeviceIconKind.Gpu, StringTable.Get(-1077167187) }, 
                    {DeviceIconKind.PowerSupply, StringTable.Get(-1077169060) }, 
                    {DeviceIconKind.Motherboard, StringTable.Get(-1077169641) }, 
                    {DeviceIconKind.Storage, StringTable.Get(-1077180113) }, 
                    {DeviceIconKind.Memory, StringTable.Get(-1077179627) }, 
                    {DeviceIconKind.Magnifier, StringTable.Get(-1077180837) }, 
                    {DeviceIconKind.Other, StringTable.Get(-1077175113) }, 
                    {DeviceIconKind.System, StringTable.Get(-1077174879) },
                    {DeviceIconKind.StabilityCertificate, StringTable.Get(-1077174827) },
                };
        }
    }
}
