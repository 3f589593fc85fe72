/*
 * Exposes an icon kind and a text value that are recomputed from caller-supplied functions on
 * every read, so bindings show fresh data only after Refresh raises a change notification. The
 * event's handler list lives in one delegate field, updated with a lock-free compare-and-swap
 * loop.
 */
namespace App.Presentation
{
    public sealed class DynamicIconValue
        :
        ViewModelBase
        ,
        System.ComponentModel.INotifyPropertyChanged
    {
        public DynamicIconValue(
            System.Func<MaterialDesignThemes.Wpf.PackIconKind> iconKind,
            System.Func<string> value)
        {
            // Neither provider is checked for null here, so a null one only fails when its
            // property is first read.
            iconKindProvider = iconKind;
            valueProvider = value;
        }

        public MaterialDesignThemes.Wpf.PackIconKind IconKind
        {
            get
            {
                return iconKindProvider();
            }
        }

        public string Value => valueProvider();

        public void Refresh()
        {
            // An empty property name tells WPF bindings that every property changed, so both
            // IconKind and Value are read again.
            OnPropertyChanged(string.Empty);
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                System.ComponentModel.PropertyChangedEventHandler expected;
                System.ComponentModel.PropertyChangedEventHandler current = propertyChanged;
                // Combine builds a new delegate. CompareExchange stores it only if the field still
                // holds expected. If another thread changed the field meanwhile, the loop retries
                // from that newer list.
                do
                {
                    expected = current;
                    System.ComponentModel.PropertyChangedEventHandler combined = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref propertyChanged, combined, expected);
                }
                while (current != expected);
            }
            remove
            {
                System.ComponentModel.PropertyChangedEventHandler expected;
                System.ComponentModel.PropertyChangedEventHandler current = propertyChanged;
                do
                {
                    expected = current;
                    // Removing a handler that was never added returns the list unchanged, so the
                    // swap succeeds and the loop ends.
                    System.ComponentModel.PropertyChangedEventHandler remaining = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref propertyChanged, remaining, expected);
                }
                while (current != expected);
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying to a local keeps a concurrent remove from nulling the field between the
            // check and the call.
            System.ComponentModel.PropertyChangedEventHandler handler = propertyChanged;

            if ((handler != null))
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private System.Func<MaterialDesignThemes.Wpf.PackIconKind> iconKindProvider;
        private readonly System.Func<string> valueProvider;
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
    }
}
