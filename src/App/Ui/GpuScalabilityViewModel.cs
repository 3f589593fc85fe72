/*
 * Exposes a GPU choice and a CPU instruction set choice for binding, storing both in the hq object
 * assigned to Config, which must be set before any setter runs. The constructor builds localized
 * instruction set names for the entries the CPU info allows, and lists adapter descriptions from
 * sysContext.DxAdapterSysInfo.amm(), whose positions serve as GPU indexes. When the localizer
 * raises PropertyChanged, the names are rewritten in place and an empty-name notification makes
 * every binding re-read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace App.Ui
{
    public sealed class GpuScalabilityViewModel : gz, INavigable, INotifyPropertyChanged
    {
        readonly SystemContext sysContext;
        readonly ILocalizer localizer;
        hq config;
        IDictionary<InstructionSet, string> instructionSetDict;

        List<string> graphicCardList;

        /// <summary>
        /// Constructor
        /// </summary>
        [MethodLogAspect]
        public GpuScalabilityViewModel(SystemContext sysInfo, AppServices resDict, ILocalizer res)
        {
            sysContext = sysInfo;
            localizer = res;

            // Runs after localizer is assigned, since BuildInstructionSetDict reads every name
            // through it.
            InstructionSetDict = BuildInstructionSetDict();

            GraphicCardList = new List<string>();

            foreach (var item in sysContext.DxAdapterSysInfo.amm())
            {
                GraphicCardList.Add(item.Description);
            }

            res.PropertyChanged += OnLocalizerPropertyChanged;
        }

        public string GraphicCardLabel
        {
            get { return localizer[ResourceStrings.rn(1273371307)]; }
        }

        public string InstructionSetLabel
        {
            get { return localizer[ResourceStrings.rn(1273423044)]; }
        }

        public string InstructionSetToolTip
        {
            get { return localizer[ResourceStrings.rn(1273371424)]; }
        }

        public hq Config
        {
            get
            {
                return config;
            }
            set
            {
                config = value;
                // An index at or past the adapter count is reset to 0, e.g. GpuIndex 3 with two
                // adapters becomes 0. With no adapters, 0 is still not below a count of 0, so the
                // SelectedGraphicCardId setter then returns without storing or notifying.
                if (config.Gpu3dConfig.GpuIndex >= sysContext.DxAdapterSysInfo.amm().Count)
                {
                    config.Gpu3dConfig.GpuIndex = 0;
                }
                SelectedGraphicCardId = config.Gpu3dConfig.GpuIndex;

                // An empty property name tells WPF bindings that every property changed.
                DoPropertyChanged(string.Empty);
            }
        }

        public InstructionSet SelectedInstructionSet
        {
            // Falls back to Auto while config or its CpuLandaraConfig is null.
            get { return config?.CpuLandaraConfig?.LandaraInstructionSet ?? InstructionSet.Auto; }
            set
            {
                config.CpuLandaraConfig.LandaraInstructionSet = value;
                DoPropertyChanged(ResourceStrings.rn(1273401988));
                DoPropertyChanged(ResourceStrings.rn(1273371540));
            }
        }

        public IDictionary<InstructionSet, string> InstructionSetDict
        {
            get { return instructionSetDict; }
            private set { instructionSetDict = value; }
        }

        public List<string> GraphicCardList
        {
            get { return graphicCardList; }
            set { graphicCardList = value; }
        }
        public int SelectedGraphicCardId
        {
            get { return config?.Gpu3dConfig.GpuIndex ?? 0; }
            set
            {
                // Indexes at or past the adapter count are ignored without notification; with two
                // adapters, 2 is dropped and 1 is stored.
                if (value >= sysContext.DxAdapterSysInfo.amm().Count)
                {
                    return;
                }
                config.Gpu3dConfig.GpuIndex = value;
                DoPropertyChanged(ResourceStrings.rn(1273371023));
            }
        }

        /// <summary>
        /// Auto and Sse are always offered. Avx, Avx2 and Avx512 are each added only when td(),
        /// tf() or th() on CpuSysInfo returns true, giving two to five entries.
        /// </summary>
        IDictionary<InstructionSet, string> BuildInstructionSetDict()
        {
            IDictionary<InstructionSet, string> dictionary = new Dictionary<InstructionSet, string>
            {
                { InstructionSet.Auto, localizer[ResourceStrings.rn(1273371641)] },
                { InstructionSet.Sse, localizer[ResourceStrings.rn(1273423765)] }
            };

            if (sysContext.CpuSysInfo.td())
            {
                dictionary.Add(InstructionSet.Avx, localizer[ResourceStrings.rn(1273423695)]);
            }

            if (sysContext.CpuSysInfo.tf())
            {
                dictionary.Add(InstructionSet.Avx2, localizer[ResourceStrings.rn(1273423805)]);
            }

            if (sysContext.CpuSysInfo.th())
            {
                dictionary.Add(InstructionSet.Avx512, localizer[ResourceStrings.rn(1273423784)]);
            }

            return dictionary;
        }

        /// <summary>
        /// Only overwrites keys chosen at construction and never adds or removes one, so the
        /// offered set stays fixed while the names follow the current language.
        /// </summary>
        void RefreshInstructionSetNames()
        {
            InstructionSetDict[InstructionSet.Auto] = localizer[ResourceStrings.rn(1273371641)];
            InstructionSetDict[InstructionSet.Sse] = localizer[ResourceStrings.rn(1273423765)];
            if (InstructionSetDict.ContainsKey(InstructionSet.Avx))
            {
                InstructionSetDict[InstructionSet.Avx] = localizer[ResourceStrings.rn(1273423695)];
            }
            if (InstructionSetDict.ContainsKey(InstructionSet.Avx2))
            {
                InstructionSetDict[InstructionSet.Avx2] = localizer[ResourceStrings.rn(1273423805)];
            }
            if (InstructionSetDict.ContainsKey(InstructionSet.Avx512))
            {
                InstructionSetDict[InstructionSet.Avx512] = localizer[ResourceStrings.rn(1273423784)];
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        protected void DoPropertyChanged(string propname)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propname));
        }

        void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names are rewritten before notifying, so bindings re-read the new text.
            RefreshInstructionSetNames();
            DoPropertyChanged(string.Empty);
        }
    }
}
