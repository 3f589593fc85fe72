using System.Collections.Generic;
using GarteVio.Models.SysInfo.HwInfo;

namespace App.Ui
{
    /// <summary>
    /// One section of a component's table; Name and Properties read straight from it.
    /// </summary>
    public sealed class HwInfoSectionViewModel : NotifyPropertyChangedBase, IHwInfoSectionViewModel
    {
        private HwInfoComponentSection section;

        public HwInfoComponentSection Section => section;

        public string Name => section.Name;

        public List<HwInfoComponentProperty> Properties => section.Properties;

        public void Update(HwInfoComponentSection section)
        {
            this.section = section;
            RaisePropertyChanged2(string.Empty);
        }
    }
}
