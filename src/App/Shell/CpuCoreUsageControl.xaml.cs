/*
 * Code-behind for a control that adds one bindable boolean, IsAnimated, registered as a dependency
 * property defaulting to false, so XAML can bind or style it.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using App;

namespace App.Shell;

public sealed partial class AnimatedImageView : UserControl
{
    public static readonly DependencyProperty IsAnimatedProperty = DependencyProperty.Register(
        "IsAnimated", typeof(bool), typeof(AnimatedImageView), new PropertyMetadata(false));

    /// <summary>
    /// Bindings and styles write through SetValue directly and skip this wrapper, so logic placed
    /// here would not run for them.
    /// </summary>
    public bool IsAnimated
    {
        get => (bool)GetValue(IsAnimatedProperty);
        set => SetValue(IsAnimatedProperty, value);
    }

    public AnimatedImageView()
    {
        InitializeComponent();
    }
}
