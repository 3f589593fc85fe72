using System.Collections.Generic;
using System.ComponentModel;

/// <summary>
/// Flags throws NullReferenceException until ApplySensor is called.
/// </summary>
public sealed class CpuFlagsViewModel : ViewModelBase, IFlagsViewModel
{
    private readonly ILocalizationService m_Language;
    private HwInfoTreeNode                m_Sensor;
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="language"></param>
    public CpuFlagsViewModel(ILocalizationService language)
    {
        m_Language = language;
        m_Language.PropertyChanged += OnLanguageChanged;
    }

    #region Public Methods

    public void ApplySensor(HwInfoTreeNode sensor)
    {
        m_Sensor = sensor;
        RaisePropertyChanged(nameof(Flags));
    }

    /// <summary>
    /// Called when [language changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
    private void OnLanguageChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged(string.Empty);
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the cpu flags.
    /// </summary>
    public List<string> Flags => m_Sensor.Flags;

    public string Title => m_Language["CpuFrequenciesTooltip"];

    #endregion
}
