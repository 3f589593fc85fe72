/*
 * Holds license details: key, owner, email, status, expiry date and a licensed flag. Every member
 * hands its work to the wrapper from ResourceProvider, passing the resource stream, a string
 * identifier and an argument array whose first element is this instance. Getters cast the returned
 * object to the property type, while setters and Load use Execute, which returns nothing. The
 * two-argument constructor only calls Load, so its result rests wholly on that call.
 */
using System;

public sealed class LicenseInfo
{
    private LicenseKeyValue _keyValue;
    private LicenseData _data;
    private LicenseKeyValue _ownerValue;
    private LicenseKeyValue _emailValue;
    private LicenseKeyValue _statusValue;

    /// <summary>
    /// Sets every text property to empty and the expiry to DateTime.MinValue, each through the
    /// wrapper-backed private setters.
    /// </summary>
    public LicenseInfo()
    {
        LicenseKey = string.Empty;
        Status = string.Empty;
        Owner = string.Empty;
        Email = string.Empty;
        Status = string.Empty;
        ExpiryDate = DateTime.MinValue;
    }

    public LicenseInfo(string licenseKey, string licenseData)
    {
        Load(licenseKey, licenseData);
    }

    public string LicenseKey
    {
        get => (string)ResourceProvider.GetWrapper().Invoke(ResourceProvider.GetResourceStream(), "9?p+\":JOVR", new object[] { this });
        private set => ResourceProvider.GetWrapper().Execute(ResourceProvider.GetResourceStream(), "95I0j:JOV_", new object[] { this, value });
    }

    /// <summary>
    /// IsLicensed has no setter; its value comes only from the wrapper call.
    /// </summary>
    public bool IsLicensed
        => (bool)ResourceProvider.GetWrapper().Invoke(ResourceProvider.GetResourceStream(), "99)S7:JOW*", new object[] { this });

    public DateTime ExpiryDate
    {
        get => (DateTime)ResourceProvider.GetWrapper().Invoke(ResourceProvider.GetResourceStream(), "9,'rg:JOVL", new object[] { this });
        private set => ResourceProvider.GetWrapper().Execute(ResourceProvider.GetResourceStream(), "9C>AB:JOV_", new object[] { this, value });
    }

    public string Owner
    {
        get => (string)ResourceProvider.GetWrapper().Invoke(ResourceProvider.GetResourceStream(), "9;tKR:JOVR", new object[] { this });
        private set => ResourceProvider.GetWrapper().Execute(ResourceProvider.GetResourceStream(), "9>!he:JOV)", new object[] { this, value });
    }

    public string Email
    {
        get => (string)ResourceProvider.GetWrapper().Invoke(ResourceProvider.GetResourceStream(), "9Dh@P:JOV)", new object[] { this });
        private set => ResourceProvider.GetWrapper().Execute(ResourceProvider.GetResourceStream(), "9-?es:JOVu", new object[] { this, value });
    }

    public string Status
    {
        get => (string)ResourceProvider.GetWrapper().Invoke(ResourceProvider.GetResourceStream(), "90>d::JOV)", new object[] { this });
        private set => ResourceProvider.GetWrapper().Execute(ResourceProvider.GetResourceStream(), "9>!he:JOVt", new object[] { this, value });
    }

    private void Load(string licenseKey, string licenseData)
    {
        ResourceProvider.GetWrapper().Execute(ResourceProvider.GetResourceStream(), "9-Hkt:JOUd", new object[] { this, licenseKey, licenseData });
    }

    private bool Verify(string licenseKey, string licenseData, string signature)
    {
        // Passes key, data and signature through and casts the wrapper's answer to bool; a null or
        // non-bool result makes that cast throw.
        return (bool)ResourceProvider.GetWrapper().Invoke(ResourceProvider.GetResourceStream(), "93XtY:JOVh", new object[] { this, licenseKey, licenseData, signature });
    }
}
