/*
 * Base class implementing INotifyPropertyChanged. Property setters pass their backing field by
 * reference to one of three typed Set methods. Those methods skip equal values; otherwise they
 * store the value and raise PropertyChanged for the property and for any listed dependent names.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection.Emit;

namespace GarteVio.Helpers {
    public class NotifyPropertyChanged : INotifyPropertyChanged {
        public NotifyPropertyChanged() {}

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(String name) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        protected bool SetEquatableField<T>(ref T storage, T value, String[] dependents, String propertyChangedName)
            where T : IEquatable<T> {
            if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(storage, value)) {
                return false;
            }

            return SavePropertyValue(ref storage, value, dependents, propertyChangedName);
        }

        /// <summary>
        /// With the class constraint, == compares references, so an equal but distinct object still
        /// counts as a change.
        /// </summary>
        protected bool SetClassField<T>(ref T storage, T value, String[] dependents, String propertyChangedName)
            where T : class {
            if (storage == value) {
                return false;
            }

            return SavePropertyValue(ref storage, value, dependents, propertyChangedName);
        }

        protected bool SetStructField<T>(ref T storage, T value, String[] dependents, String propertyChangedName)
            where T : struct {
            if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(storage, value)) {
                return false;
            }

            return SavePropertyValue(ref storage, value, dependents, propertyChangedName);
        }

        /// <summary>
        /// Raises the property itself first, then its dependents in order; a null list means there
        /// are no dependents.
        /// </summary>
        private bool SavePropertyValue<T>(ref T storage, T value, String[] dependents, String propertyChangedName) {
            storage = value;
            RaisePropertyChanged(propertyChangedName);

            if (dependents == null) {
                return true;
            }

            // An empty name tells bindings that all properties changed, so one such event replaces
            // the per-name ones. For example, {"Score"} raises CurrentResult then Score, while
            // {"Score", ""} raises CurrentResult then only "".
            if (dependents.Contains(string.Empty)) {
                RaisePropertyChanged(string.Empty);
                return true;
            }

            foreach (String item in dependents) {
                RaisePropertyChanged(item);
            }

            return true;
        }
    }
}
