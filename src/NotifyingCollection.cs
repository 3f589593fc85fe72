using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

//Observable collection whos items implement INotifyPropertyChanged. Collection reset not supported.
public sealed class NotifyingCollection<T> : ObservableCollection<T> where T : INotifyPropertyChanged
{
    private EventHandler<IndexedPropertyChangedEventArgs> itemPropertyChanged;

    public NotifyingCollection()
    {
    }

    public NotifyingCollection(System.Collections.Generic.List<T> list)
        : base(list)
    {
        AttachExistingItems();
    }

    public NotifyingCollection(System.Collections.Generic.IEnumerable<T> collection)
        : base(collection)
    {
        AttachExistingItems();
    }

    // Register a listener for item property changes
    public void AddItemPropertyChanged(EventHandler<IndexedPropertyChangedEventArgs> eventHandler)
    {
        itemPropertyChanged += eventHandler;
    }

    // Unregister a listener for item property changes
    public void RemoveItemPropertyChanged(EventHandler<IndexedPropertyChangedEventArgs> eventHandler)
    {
        itemPropertyChanged -= eventHandler;
    }

    // Add event  hander to new items
    protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
        // Old items are detached before new ones are attached, so a Replace never leaves the old
        // item still raising events here.
        if (e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Remove)
        {
            foreach (T oldItem in e.OldItems)
            {
                oldItem.PropertyChanged -= OnItemPropertyChanged;
            }
        }

        if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Replace)
        {
            foreach (T newItem in e.NewItems)
            {
                newItem.PropertyChanged += OnItemPropertyChanged;
            }
        }

        base.OnCollectionChanged(e); // raise CollectionChanged event
    }

    // Raise item property changed event
    protected void RaiseItemPropertyChanged(IndexedPropertyChangedEventArgs e)
    {
        itemPropertyChanged?.Invoke(this, e);
    }

    // Raise item property changed event
    protected void RaiseItemPropertyChanged(int index, PropertyChangedEventArgs e)
    {
        RaiseItemPropertyChanged(new IndexedPropertyChangedEventArgs(index, e));
    }

    // Remove event  hander from removed items
    protected override void ClearItems()
    {
        foreach (T item in Items)
        {
            item.PropertyChanged -= OnItemPropertyChanged;
        }

        base.ClearItems();      // raise CollectionChanged event
    }

    // Add event hander to existing items
    private void AttachExistingItems()
    {
        foreach (T item in Items)
        {
            item.PropertyChanged += OnItemPropertyChanged;
        }
    }

    //Handle an item's PropertyChanged events
    //Raise own item property changed event
    private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        var item = (T)sender;
        // IndexOf finds the first equal item, so the same item added twice always reports its
        // first index.
        var index = Items.IndexOf(item);
        if (index < 0)
        {
            // Throws when an item that is no longer in the collection still raises
            // PropertyChanged.
            throw new ArgumentException(StringResolver.ResolveString(-406592710));
        }

        // When items property change raise collection property change event!
        RaiseItemPropertyChanged(index, e);
    }
}
