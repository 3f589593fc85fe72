using System.ComponentModel;

/// <summary>
/// Title and Value re-run their delegates on every read. Reading either before BindText throws
/// NullReferenceException.
/// </summary>
public sealed class DynamicTextViewModel : ViewModelBase, ILocalizedEntry
{
    private readonly ILocalizationService m_Language;
    private System.Func<string> m_FunctionWrapper1;
    private System.Func<string> m_FunctionWrapper2;

    /// <summary>
    /// Constructor
    /// </summary>
    public DynamicTextViewModel(ILocalizationService language)
    {
        m_Language = language;
    }

    #region Public Methods

    /// <summary>
    /// Called when [language changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
    private void OnLanguageChanged (object sender, PropertyChangedEventArgs e)
    { 
        // A language change raises only this single property name.
        RaisePropertyChanged(ResourceStrings.GetString(1375873835));
    }

    /// <summary>
    /// Binds the title and value providers.
    /// </summary>
    /// <param name="method1">The title provider.</param>
    /// <param name="method2">The value provider.</param>
    public void BindText(System.Func<string> method1, System.Func<string> method2)
    {
        // Each call subscribes to language changes again, so repeated calls raise the notification
        // once per call.
        m_FunctionWrapper1 = method1;
        m_FunctionWrapper2 = method2;

        //register at language to update this object if the language has changed
        m_Language.PropertyChanged += OnLanguageChanged;
    }
    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the title.
    /// </summary>
    public string Title => m_FunctionWrapper1.Invoke();

    /// <summary>
    /// Gets the value.
    /// </summary>
    public string Value => m_FunctionWrapper2.Invoke();

    #endregion
}
