using System.ComponentModel;

/// <summary>
/// Represents a view indicating that more options are on the way.
/// </summary>
public sealed class ComingSoonViewModel : NotifyPropertyChangedBase, IComingSoonView
{
    private readonly ILocalizer resources;

    /// <summary>
    /// Creates a new instance of the <see cref="ComingSoonViewModel"/> class.
    /// </summary>
    /// <param name="resources">The UI resources.</param>
    public ComingSoonViewModel(ILocalizer resources)
    {
        this.resources = resources;
        // Refreshes all bindings when the language changes, so the label follows the current
        // locale.
        this.resources.PropertyChanged += this.OnResourcesPropertyChanged;
    }

    /// <summary>
    /// The label that indicates more options are on the way.
    /// </summary>
    public string ComingSoonLabel => this.resources[StringResolver.ResolveString(-406631462)];

    private void OnResourcesPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        this.RaisePropertyChanged2(string.Empty);
    }
}
