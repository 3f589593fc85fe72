/*
 * Exposes GPU test settings for binding (error detection, shader complexity, adapter choice and
 * usage limit), each read from and written to the cm object assigned to Config. The constructor
 * fixes the shader complexity choices and lists adapter descriptions from
 * sysContext.DxAdapterSysInfo.amm(), whose positions serve as GPU indexes. Setters write straight
 * into config, so Config must be assigned first. A localizer PropertyChanged only raises an
 * empty-name notification, which makes bindings re-read every localized label and tooltip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace App.Ui
{
    public sealed class GpuSurfaceViewModel : ao, INavigable, INotifyPropertyChanged
    {
        readonly SystemContext sysContext;
        readonly ILocalizer localizer;
        cm config;

        List<string> shaderComplexityList;
        List<string> graphicCardList;

        /// <summary>
        /// Constructor
        /// </summary>
        [MethodLogAspect]
        public GpuSurfaceViewModel(SystemContext sysInfo, ILocalizer res)
        {
            sysContext = sysInfo;
            localizer = res;

            // These choices are not passed through the localizer, so they stay the same in every
            // language; SelectedShaderComplexity exchanges them as int text.
            ShaderComplexityList = new List<string>
            {
                ResourceStrings.rn(1273407620),
                ResourceStrings.rn(1273371179),
                ResourceStrings.rn(1273371171),
                ResourceStrings.rn(1273407727),
                ResourceStrings.rn(1273371163),
                ResourceStrings.rn(1273371155),
                ResourceStrings.rn(1273371147),
                ResourceStrings.rn(1273371139)
            };

            GraphicCardList = new List<string>();

            foreach (var item in sysContext.DxAdapterSysInfo.amm())
            {
                GraphicCardList.Add(item.Description);
            }

            res.PropertyChanged += OnLocalizerPropertyChanged;
        }

        public cm Config
        {
            get
            {
                return config;
            }
            set
            {
                config = value;
                // An index at or past the adapter count is reset to 0, e.g. GpuIndex 4 with two
                // adapters becomes 0. With no adapters, the SelectedGraphicCardId setter then
                // returns without storing.
                if (config.GpuIndex >= sysContext.DxAdapterSysInfo.amm().Count)
                {
                    config.GpuIndex = 0;
                }
                SelectedGraphicCardId = config.GpuIndex;
                // An empty property name tells WPF bindings that every property changed.
                DoPropertyChanged(string.Empty);
            }
        }

        public string ErrorDetectionLabel
        {
            get { return localizer[ResourceStrings.rn(1273371259)]; }
        }

        public string ShaderComplexityLabel
        {
            get { return localizer[ResourceStrings.rn(1273371218)]; }
        }
        public string GraphicCardLabel
        {
            get { return localizer[ResourceStrings.rn(1273371307)]; }
        }

        public string ResolutionLabel
        {
            get { return localizer[ResourceStrings.rn(1273371271)]; }
        }

        public string UsageLimitLabel
        {
            get { return localizer[ResourceStrings.rn(1273371362)]; }
        }

        public string ErrorDetectionToolTip
        {
            get { return localizer[ResourceStrings.rn(1273370942)]; }
        }

        public string ShaderComplexityToolTip
        {
            get { return localizer[ResourceStrings.rn(1273370906)]; }
        }

        public string FullscreenToolTip
        {
            get { return localizer[ResourceStrings.rn(1273370996)]; }
        }

        public string UsageLimitToolTip
        {
            get { return localizer[ResourceStrings.rn(1273370956)]; }
        }

        public bool IsErrorDetection
        {
            // Reports true while config is null, so the option shows as enabled before Config is
            // assigned.
            get { return config?.IsErrorDetection ?? true; }
            set
            {
                config.IsErrorDetection = value;
                DoPropertyChanged(ResourceStrings.rn(1273402306));
            }
        }

        public List<string> ShaderComplexityList
        {
            get { return shaderComplexityList; }
            private set { shaderComplexityList = value; }
        }

        public string SelectedShaderComplexity
        {
            // Without a config the getter returns a fixed string; with one, ShaderComplexity 3
            // reads back as "3".
            get { return config != null ? config.ShaderComplexity.ToString() : ResourceStrings.rn(1273371171); }
            set
            {
                // The value must be the decimal text of an int, as int.Parse is used.
                config.ShaderComplexity = int.Parse(value);
                DoPropertyChanged(ResourceStrings.rn(1273371052));
            }
        }

        public List<string> GraphicCardList
        {
            get { return graphicCardList; }
            set { graphicCardList = value; }
        }

        public int SelectedGraphicCardId
        {
            get { return config?.GpuIndex ?? 0; }
            set
            {
                // Indexes at or past the adapter count are ignored without notification; with two
                // adapters, 2 is dropped and 1 is stored.
                if (value >= sysContext.DxAdapterSysInfo.amm().Count)
                {
                    return; 
                }
                config.GpuIndex = value;
                DoPropertyChanged(ResourceStrings.rn(1273371023));
            }
        }

        public int UsageLimit
        {
            // This getter has no null fallback, unlike the others, so Config must be assigned
            // before it is read.
            get { return config.UsageLimit; }
            set
            {
                config.UsageLimit = value;
                DoPropertyChanged(ResourceStrings.rn(1273371123));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void DoPropertyChanged(string propname)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propname));
        }

        void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DoPropertyChanged(string.Empty);
        }
    }
}
