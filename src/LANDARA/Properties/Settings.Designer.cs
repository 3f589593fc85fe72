namespace LANDARA.Properties
{
    /// <summary>
    /// The user settings the forms bind to and save on close (user.config).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Every value is assigned again before saving: Mono's settings provider writes a value that was
        /// never assigned as empty, which does not read back.
        /// </summary>
        public override void Save()
        {
            foreach (global::System.Configuration.SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ActiveTabIndex
        {
            get
            {
                return ((int)(this["ActiveTabIndex"]));
            }
            set
            {
                this["ActiveTabIndex"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CPULINPACK64Bits
        {
            get
            {
                return ((bool)(this["CPULINPACK64Bits"]));
            }
            set
            {
                this["CPULINPACK64Bits"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CPULINPACKCustomTest
        {
            get
            {
                return ((bool)(this["CPULINPACKCustomTest"]));
            }
            set
            {
                this["CPULINPACKCustomTest"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int CPULINPACKFirstIdle
        {
            get
            {
                return ((int)(this["CPULINPACKFirstIdle"]));
            }
            set
            {
                this["CPULINPACKFirstIdle"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CPULINPACKInfiniteTest
        {
            get
            {
                return ((bool)(this["CPULINPACKInfiniteTest"]));
            }
            set
            {
                this["CPULINPACKInfiniteTest"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int CPULINPACKLastIdle
        {
            get
            {
                return ((int)(this["CPULINPACKLastIdle"]));
            }
            set
            {
                this["CPULINPACKLastIdle"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CPULINPACKMemMode
        {
            get
            {
                return ((int)(this["CPULINPACKMemMode"]));
            }
            set
            {
                this["CPULINPACKMemMode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CPULINPACKMemValue
        {
            get
            {
                return ((int)(this["CPULINPACKMemValue"]));
            }
            set
            {
                this["CPULINPACKMemValue"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int CPULINPACKTestHourDuration
        {
            get
            {
                return ((int)(this["CPULINPACKTestHourDuration"]));
            }
            set
            {
                this["CPULINPACKTestHourDuration"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CPULINPACKTestMinDuration
        {
            get
            {
                return ((int)(this["CPULINPACKTestMinDuration"]));
            }
            set
            {
                this["CPULINPACKTestMinDuration"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CPULINPACKVirtualAsPhysical
        {
            get
            {
                return ((bool)(this["CPULINPACKVirtualAsPhysical"]));
            }
            set
            {
                this["CPULINPACKVirtualAsPhysical"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CPUOCCTCustomTest
        {
            get
            {
                return ((bool)(this["CPUOCCTCustomTest"]));
            }
            set
            {
                this["CPUOCCTCustomTest"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int CPUOCCTFirstIdle
        {
            get
            {
                return ((int)(this["CPUOCCTFirstIdle"]));
            }
            set
            {
                this["CPUOCCTFirstIdle"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CPUOCCTInfiniteTest
        {
            get
            {
                return ((bool)(this["CPUOCCTInfiniteTest"]));
            }
            set
            {
                this["CPUOCCTInfiniteTest"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int CPUOCCTLastIdle
        {
            get
            {
                return ((int)(this["CPUOCCTLastIdle"]));
            }
            set
            {
                this["CPUOCCTLastIdle"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int CPUOCCTTestHourDuration
        {
            get
            {
                return ((int)(this["CPUOCCTTestHourDuration"]));
            }
            set
            {
                this["CPUOCCTTestHourDuration"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CPUOCCTTestMinDuration
        {
            get
            {
                return ((int)(this["CPUOCCTTestMinDuration"]));
            }
            set
            {
                this["CPUOCCTTestMinDuration"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CPUOCCTTestMode
        {
            get
            {
                return ((int)(this["CPUOCCTTestMode"]));
            }
            set
            {
                this["CPUOCCTTestMode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CPUOCCTVirtualAsPhysical
        {
            get
            {
                return ((bool)(this["CPUOCCTVirtualAsPhysical"]));
            }
            set
            {
                this["CPUOCCTVirtualAsPhysical"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GPU3DCustomTest
        {
            get
            {
                return ((bool)(this["GPU3DCustomTest"]));
            }
            set
            {
                this["GPU3DCustomTest"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GPU3DErrorCheck
        {
            get
            {
                return ((bool)(this["GPU3DErrorCheck"]));
            }
            set
            {
                this["GPU3DErrorCheck"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int GPU3DFirstIdle
        {
            get
            {
                return ((int)(this["GPU3DFirstIdle"]));
            }
            set
            {
                this["GPU3DFirstIdle"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GPU3DFullscreen
        {
            get
            {
                return ((bool)(this["GPU3DFullscreen"]));
            }
            set
            {
                this["GPU3DFullscreen"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool GPU3DInfiniteTest
        {
            get
            {
                return ((bool)(this["GPU3DInfiniteTest"]));
            }
            set
            {
                this["GPU3DInfiniteTest"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int GPU3DLastIdle
        {
            get
            {
                return ((int)(this["GPU3DLastIdle"]));
            }
            set
            {
                this["GPU3DLastIdle"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int GPU3DRefreshRate
        {
            get
            {
                return ((int)(this["GPU3DRefreshRate"]));
            }
            set
            {
                this["GPU3DRefreshRate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024")]
        public int GPU3DResX
        {
            get
            {
                return ((int)(this["GPU3DResX"]));
            }
            set
            {
                this["GPU3DResX"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("768")]
        public int GPU3DResY
        {
            get
            {
                return ((int)(this["GPU3DResY"]));
            }
            set
            {
                this["GPU3DResY"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int GPU3DShaderComplexity
        {
            get
            {
                return ((int)(this["GPU3DShaderComplexity"]));
            }
            set
            {
                this["GPU3DShaderComplexity"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int GPU3DTestHourDuration
        {
            get
            {
                return ((int)(this["GPU3DTestHourDuration"]));
            }
            set
            {
                this["GPU3DTestHourDuration"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int GPU3DTestMinDuration
        {
            get
            {
                return ((int)(this["GPU3DTestMinDuration"]));
            }
            set
            {
                this["GPU3DTestMinDuration"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100, 50")]
        public System.Drawing.Point MainFormLocation
        {
            get
            {
                return ((System.Drawing.Point)(this["MainFormLocation"]));
            }
            set
            {
                this["MainFormLocation"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Monitoring
        {
            get
            {
                return ((string)(this["Monitoring"]));
            }
            set
            {
                this["Monitoring"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int MonitoringDisplayStyle
        {
            get
            {
                return ((int)(this["MonitoringDisplayStyle"]));
            }
            set
            {
                this["MonitoringDisplayStyle"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int MonitoringLocation
        {
            get
            {
                return ((int)(this["MonitoringLocation"]));
            }
            set
            {
                this["MonitoringLocation"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MonitoringMaximized
        {
            get
            {
                return ((bool)(this["MonitoringMaximized"]));
            }
            set
            {
                this["MonitoringMaximized"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("660, 50")]
        public System.Drawing.Point MonitoringPosition
        {
            get
            {
                return ((System.Drawing.Point)(this["MonitoringPosition"]));
            }
            set
            {
                this["MonitoringPosition"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 600")]
        public System.Drawing.Size MonitoringSize
        {
            get
            {
                return ((System.Drawing.Size)(this["MonitoringSize"]));
            }
            set
            {
                this["MonitoringSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MonitoringVisible
        {
            get
            {
                return ((bool)(this["MonitoringVisible"]));
            }
            set
            {
                this["MonitoringVisible"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("English")]
        public string OptionLanguage
        {
            get
            {
                return ((string)(this["OptionLanguage"]));
            }
            set
            {
                this["OptionLanguage"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PowerSupply64Bits
        {
            get
            {
                return ((bool)(this["PowerSupply64Bits"]));
            }
            set
            {
                this["PowerSupply64Bits"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PowerSupplyCustomTest
        {
            get
            {
                return ((bool)(this["PowerSupplyCustomTest"]));
            }
            set
            {
                this["PowerSupplyCustomTest"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int PowerSupplyFirstIdle
        {
            get
            {
                return ((int)(this["PowerSupplyFirstIdle"]));
            }
            set
            {
                this["PowerSupplyFirstIdle"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PowerSupplyFullscreen
        {
            get
            {
                return ((bool)(this["PowerSupplyFullscreen"]));
            }
            set
            {
                this["PowerSupplyFullscreen"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PowerSupplyInfiniteTest
        {
            get
            {
                return ((bool)(this["PowerSupplyInfiniteTest"]));
            }
            set
            {
                this["PowerSupplyInfiniteTest"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int PowerSupplyLastIdle
        {
            get
            {
                return ((int)(this["PowerSupplyLastIdle"]));
            }
            set
            {
                this["PowerSupplyLastIdle"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int PowerSupplyRefreshRate
        {
            get
            {
                return ((int)(this["PowerSupplyRefreshRate"]));
            }
            set
            {
                this["PowerSupplyRefreshRate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024")]
        public int PowerSupplyResX
        {
            get
            {
                return ((int)(this["PowerSupplyResX"]));
            }
            set
            {
                this["PowerSupplyResX"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("768")]
        public int PowerSupplyResY
        {
            get
            {
                return ((int)(this["PowerSupplyResY"]));
            }
            set
            {
                this["PowerSupplyResY"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int PowerSupplyTestHourDuration
        {
            get
            {
                return ((int)(this["PowerSupplyTestHourDuration"]));
            }
            set
            {
                this["PowerSupplyTestHourDuration"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int PowerSupplyTestMinDuration
        {
            get
            {
                return ((int)(this["PowerSupplyTestMinDuration"]));
            }
            set
            {
                this["PowerSupplyTestMinDuration"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PowerSupplyVirtualAsPhysical
        {
            get
            {
                return ((bool)(this["PowerSupplyVirtualAsPhysical"]));
            }
            set
            {
                this["PowerSupplyVirtualAsPhysical"] = value;
            }
        }
    }
}
