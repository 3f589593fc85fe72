/*
 * Icon control whose kind picks a path-data string from a fixed table of hardware categories. The
 * base class builds the table from GetDataIndex, and the control draws the string stored for its
 * current Kind.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ControlzEx;
using MaterialDesignThemes.Wpf;

namespace App.Shell;

public sealed class HardwareCategoryIcon : PackIconBase<PackIconKindEx>
{
    public HardwareCategoryIcon() : base(GetDataIndex)
    {
    }

    static HardwareCategoryIcon()
    {
        // Without this override, the control would pick up its base type's default style rather
        // than a theme style keyed to HardwareCategoryIcon.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(HardwareCategoryIcon), new FrameworkPropertyMetadata(typeof(HardwareCategoryIcon)));
    }

    /// <summary>
    /// Each kind maps to a Loc string that the base class uses as drawing data, so adding a kind
    /// means adding its entry here.
    /// </summary>
    private static IDictionary<PackIconKindEx, string> GetDataIndex()
    {
        return new Dictionary<PackIconKindEx, string>
        {
            {PackIconKindEx.Cpu, Loc.Cpu},
            {PackIconKindEx.Gpu, Loc.Gpu},
            {PackIconKindEx.PowerSupply, Loc.PowerSupply},
            {PackIconKindEx.Motherboard, Loc.Motherboard},
            {PackIconKindEx.Storage, Loc.Storage},
            {PackIconKindEx.Memory, Loc.Memory},
            {PackIconKindEx.Magnifier, Loc.Magnifier},
            {PackIconKindEx.Other, Loc.Other},
            {PackIconKindEx.System, Loc.System}
        };
    }
}
