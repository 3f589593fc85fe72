namespace App.Views;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

public sealed partial class AnimatedImagePanel : UserControl
{
    /// <summary>
    /// Builds the two stacked images declared in the markup.
    /// </summary>
    public AnimatedImagePanel()
    {
        this.InitializeComponent();
    }

    #region Dependency Properties

    /// <summary>
    /// Identifies the <see cref="IsAnimated"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty IsAnimatedProperty = DependencyProperty.Register(nameof(IsAnimated), typeof(bool), typeof(AnimatedImagePanel), new PropertyMetadata(false));

    /// <summary>
    /// Gets or sets a value indicating whether this picture is currently animated.
    /// </summary>
    public bool IsAnimated
    {
        get { return (bool)this.GetValue(IsAnimatedProperty); }
        set { this.SetValue(IsAnimatedProperty, value); }
    }
    #endregion
}
