/*
 * Exposes the Linpack test settings to a WPF view: localized captions for the version, thread and
 * memory choices, plus two-way properties that read and write a shared CpuLinpackConfig. Each
 * caption is looked up on every read, so a single blanket notification refreshes all of them after
 * a localizer change. The option properties fall back to defaults while no config is assigned.
 * Their setters write straight into the config object and then notify the view.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Interfaces.Models.Tests.CpuLinpack;

public sealed class LinpackConfigViewModel : NotifyPropertyChangedBase, ICpuLinpackViewModel, IConfigurable, INotifyPropertyChanged
{
    /// <summary>
    /// Null until Config is assigned; until then the option getters below return defaults.
    /// </summary>
    private CpuLinpackConfig config;
    private readonly ILocalizer localizer;
    
    public LinpackConfigViewModel (ILocalizer localizer)
    {
        this.localizer = localizer;
        // Any localizer property change runs OnLocalizerPropertyChanged, which re-announces every
        // caption below.
        this.localizer.PropertyChanged += OnLocalizerPropertyChanged;
    }
    
    public string VersionTitle
    {
        get
        {
            // The resource key equals the property name, so renaming a caption property also
            // changes the key it reads.
            return localizer[nameof (VersionTitle)];
        }
    }
    public string VersionToolTip
    {
        get
        {
            return localizer[nameof (VersionToolTip)];
        }
    }
    public string VersionAmd64Label
    {
        get
        {
            return localizer[nameof (VersionAmd64Label)];
        }
    }
    public string VersionAmd64ToolTip
    {
        get
        {
            return localizer[nameof (VersionAmd64ToolTip)];
        }
    }
    public string VersionV2012Label
    {
        get
        {
            return localizer[nameof (VersionV2012Label)];
        }
    }
    public string VersionV2012ToolTip
    {
        get
        {
            return localizer[nameof (VersionV2012ToolTip)];
        }
    }
    public string VersionV2019Label
    {
        get
        {
            return localizer[nameof (VersionV2019Label)];
        }
    }
    public string VersionV2019ToolTip
    {
        get
        {
            return localizer[nameof (VersionV2019ToolTip)];
        }
    }
    public string VersionV2021Label
    {
        get
        {
            return localizer[nameof (VersionV2021Label)];
        }
    }
    public string VersionV2021ToolTip
    {
        get
        {
            return localizer[nameof (VersionV2021ToolTip)];
        }
    }
    public string ThreadsTitle
    {
        get
        {
            return localizer[nameof (ThreadsTitle)];
        }
    }
    public string ThreadsToolTip
    {
        get
        {
            return localizer[nameof (ThreadsToolTip)];
        }
    }
    public string ThreadsPhysicalOnlyLabel
    {
        get
        {
            return localizer[nameof (ThreadsPhysicalOnlyLabel)];
        }
    }
    public string ThreadsPhysicalOnlyToolTip
    {
        get
        {
            return localizer[nameof (ThreadsPhysicalOnlyToolTip)];
        }
    }
    public string ThreadsPhysicalAndVirtualLabel
    {
        get
        {
            return localizer[nameof (ThreadsPhysicalAndVirtualLabel)];
        }
    }
    public string ThreadsPhysicalAndVirtualToolTip
    {
        get
        {
            return localizer[nameof (ThreadsPhysicalAndVirtualToolTip)];
        }
    }
    public string MemoryTitle
    {
        get
        {
            return localizer[nameof (MemoryTitle)];
        }
    }
    public string MemoryToolTip
    {
        get
        {
            return localizer[nameof (MemoryToolTip)];
        }
    }
    public CpuLinpackConfig Config
    {
        get
        {
            return config;
        }
        set
        {
            // Passes an empty property name along with Config's own name. In
            // INotifyPropertyChanged an empty name stands for all properties, which covers
            // Version, Threads and MemoryMb, since they derive from the config.
            SetReference (ref config, value, new string[] { string.Empty }, nameof (Config));
        }
    }
    public CpuLinpackVersion Version
    {
        get
        {
            // With no config the view shows v2019 instead of failing on null.
            return config?.Version ?? CpuLinpackVersion.v2019;
        }
        set
        {
            config.Version = value;
            RaisePropertyChanged2 (nameof (Version));
        }
    }
    public CpuLinpackThreads Threads
    {
        get
        {
            // Without a config the selection defaults to PhysicalAndVirtual.
            return config?.Threads ?? CpuLinpackThreads.PhysicalAndVirtual;
        }
        set
        {
            config.Threads = value;
            RaisePropertyChanged2 (nameof (Threads));
        }
    }
    public string MemoryMb
    {
        get
        {
            // Shows the stored number as text, e.g. a Memory of 2048 reads back as "2048"; with no
            // config the box is empty.
            if (config != null)
            {
                return config.Memory.ToString ();
            }
            return string.Empty;
        }
        set
        {
            int num;
            // Text that is not a whole number, such as "2k", is dropped: the config keeps its old
            // value and no change is announced.
            if (!int.TryParse (value, out num))
            {
                return;
            }
            config.Memory = num;
            RaisePropertyChanged2 (nameof (MemoryMb));
        }
    }
    
    private void OnLocalizerPropertyChanged (object sender, PropertyChangedEventArgs e)
    {
        // An empty name tells bindings that all properties changed, so every localized caption is
        // read again in the new language.
        RaisePropertyChanged2 (string.Empty);
    }
}
