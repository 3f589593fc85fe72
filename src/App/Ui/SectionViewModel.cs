/*
 * Wraps a SensorSection for binding and exposes its Name and Properties. tl replaces the wrapped
 * section and raises an empty-name notification so all bindings re-read.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace App.Ui
{
    public sealed class SectionViewModel : hz, INotifyPropertyChanged
    {
        SensorSection section;

        public SectionViewModel()
        {
        }
        public SensorSection Section
        {
            get { return section; }
            private set
            {
                section = value;
                DoPropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// Name and Properties read section directly, so tl must be called before either is read.
        /// </summary>
        public string Name
        {
            get { return section.Name; }
        }

        public List<SensorProperty> Properties
        {
            get { return section.Properties; }
        }

        public void tl(SensorSection value)
        {
            Section = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void DoPropertyChanged(string propname)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propname));
        }
    }
}
