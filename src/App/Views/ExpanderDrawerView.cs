namespace App.Views;
using System.Windows;
using System.Windows.Controls;

/// <summary>
/// Shows a header together with a drawer content.
/// </summary>
public sealed partial class ExpanderDrawerView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ExpanderDrawerView"/> class.
    /// </summary>
    public ExpanderDrawerView()
    {
        // Builds the visual tree declared in the markup.
        this.InitializeComponent();
    }

    #region Dependency Properties

    /// <summary>
    /// Identifies the <see cref="HeaderContent"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty HeaderContentProperty = DependencyProperty.Register(nameof(HeaderContent), typeof(object), typeof(ExpanderDrawerView), new PropertyMetadata(default(object)));

    /// <summary>
    /// Identifies the <see cref="DrawerContent"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty DrawerContentProperty = DependencyProperty.Register(nameof(DrawerContent), typeof(object), typeof(ExpanderDrawerView), new PropertyMetadata(default(object)));

    /// <summary>
    /// Gets or sets the header content.
    /// </summary>
    /// <value>The header content.</value>
    public object? HeaderContent
    {
        // Holds any object; the markup decides how it is shown.
        get { return this.GetValue(HeaderContentProperty); }
        set { this.SetValue(HeaderContentProperty, value); }
    }

    /// <summary>
    /// Gets or sets the drawer content.
    /// </summary>
    /// <value>The drawer content.</value>
    public object? DrawerContent
    {
        // Holds any object; the markup decides how it is shown.
        get { return this.GetValue(DrawerContentProperty); }
        set { this.SetValue(DrawerContentProperty, value); }
    }
    #endregion
}
