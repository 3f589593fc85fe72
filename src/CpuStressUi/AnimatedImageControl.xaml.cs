/*
 * Hosts XAML-defined content and adds a bindable boolean IsAnimated dependency property, false by
 * default, with the usual GetValue/SetValue wrapper around it.
 */
using System.Windows;
using System.Windows.Controls;

namespace CpuStressUi
{
	public sealed partial class AnimatedImageControl : UserControl
	{
		public static readonly DependencyProperty IsAnimatedProperty = DependencyProperty.Register(StringResolver.Get(-363397431), typeof(bool), typeof(AnimatedImageControl), new PropertyMetadata(false));

		public bool IsAnimated
		{
			get
			{
				return (bool)GetValue(IsAnimatedProperty);
			}
			set
			{
				SetValue(IsAnimatedProperty, value);
			}
		}

		public AnimatedImageControl()
		{
			InitializeComponent();
		}
	}
}
