/*
 * Exposes text, date and bool properties whose bodies hold no logic of their own. Every getter,
 * setter and method forwards to the object returned by ResourceLoader.GetStore(), passing
 * ResourceLoader.GetResourceStream(), an empty string and an argument array whose first element is
 * this instance. Getters cast the returned object to their declared type. Setters and the private
 * methods that return nothing go through InvokeAction instead of InvokeFunction. The constructor
 * that takes two strings only hands them to SetData, so what an instance reports depends entirely
 * on the store.
 */
using System;

public sealed class ProxyHandle
{
    private IHandle _handle;
    private IHandleResolver _handleResolver;
    private IHandle _secondHandle;
    private IHandle _thirdHandle;
    private IHandle _fourthHandle;

    /// <summary>
    /// The default constructor sets the text properties to empty strings and LastUpdated to
    /// DateTime.MinValue through their private setters, so each of these assignments is itself a
    /// call into the store.
    /// </summary>
    public ProxyHandle()
    {
        Name = string.Empty;
        SerialNumber = string.Empty;
        Manufacturer = string.Empty;
        Model = string.Empty;
        SerialNumber = string.Empty;
        LastUpdated = DateTime.MinValue;
    }

    /// <summary>
    /// This constructor sets nothing directly. Both arguments go straight to SetData, which
    /// forwards them to the store along with this instance.
    /// </summary>
    public ProxyHandle(string cpu, string hex_ids)
    {
        SetData(cpu, hex_ids);
    }

    public string Name
    {
        get
        {
            // Every getter builds a new one-element array holding this, so the store receives the
            // instance on each read and nothing is cached between reads.
            object[] args = { this };
            return (string)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
        private set
        {
            // Setters pass this followed by the new value, so the store receives a two-element
            // array.
            object[] args = { this, value };
            ResourceLoader.GetStore().InvokeAction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public bool IsAvailable
    {
        get
        {
            object[] args = { this };
            // Unboxing to bool needs a boxed bool back. A null result throws
            // NullReferenceException here, and a result of another type throws
            // InvalidCastException.
            return (bool)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public DateTime LastUpdated
    {
        get
        {
            object[] args = { this };
            // DateTime is a value type, so the same unboxing rules apply here as for the bool
            // getters.
            return (DateTime)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
        private set
        {
            object[] args = { this, value };
            ResourceLoader.GetStore().InvokeAction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public string Manufacturer
    {
        get
        {
            object[] args = { this };
            // A cast to string accepts null, so a null from the store comes through as a null
            // Manufacturer rather than as an exception.
            return (string)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
        private set
        {
            object[] args = { this, value };
            ResourceLoader.GetStore().InvokeAction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public string Model
    {
        get
        {
            object[] args = { this };
            return (string)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
        private set
        {
            object[] args = { this, value };
            ResourceLoader.GetStore().InvokeAction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public string SerialNumber
    {
        get
        {
            object[] args = { this };
            return (string)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
        private set
        {
            object[] args = { this, value };
            ResourceLoader.GetStore().InvokeAction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    /// <summary>
    /// Read-only properties like this one have no setter here, so their values can only come from
    /// the store.
    /// </summary>
    public bool ira
    {
        get
        {
            object[] args = { this };
            return (bool)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public bool IsRa
    {
        get
        {
            object[] args = { this };
            return (bool)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public bool IsValid
    {
        get
        {
            object[] args = { this };
            return (bool)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public bool IsUnlocked
    {
        get
        {
            object[] args = { this };
            return (bool)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public bool IsCorporate
    {
        get
        {
            object[] args = { this };
            return (bool)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public bool IsEnterprise
    {
        get
        {
            object[] args = { this };
            return (bool)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public bool KeepOnTopActive
    {
        get
        {
            object[] args = { this };
            return (bool)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public DateTime ExpirationDate
    {
        get
        {
            object[] args = { this };
            return (DateTime)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public DateTime LicenseExpirationDate
    {
        get
        {
            object[] args = { this };
            return (DateTime)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public DateTime irb
    {
        get
        {
            object[] args = { this };
            return (DateTime)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public string ird
    {
        get
        {
            object[] args = { this };
            return (string)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public string AllowedDomain
    {
        get
        {
            object[] args = { this };
            return (string)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    public string DecodedContents
    {
        get
        {
            object[] args = { this };
            return (string)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
        }
    }

    #region Methods
    /// <summary>
    /// Forwards this and both strings as a three-element array through InvokeAction, and returns
    /// nothing.
    /// </summary>
    private void SetData(string cpu, string hex_ids)
    {
        object[] args = { this, cpu, hex_ids };
        ResourceLoader.GetStore().InvokeAction(ResourceLoader.GetResourceStream(), "", args);
    }

    /// <summary>
    /// Passes this, both strings and the third value as a four-element array, and unboxes the
    /// store's result to bool.
    /// </summary>
    private bool HasCPSame(string cpu, string hex_ids, string value)
    {
        object[] args = { this, cpu, hex_ids, value };
        return (bool)ResourceLoader.GetStore().InvokeFunction(ResourceLoader.GetResourceStream(), "", args);
    }
    #endregion
}
