/*
 * Attached property that keeps a ScrollViewer pinned to the bottom. Turning it on subscribes to
 * ScrollChanged and jumps to the end, and turning it off unsubscribes.
 */
using System.Windows;
using System.Windows.Controls;

namespace SelneVel.Helpers
{

	public static class AutoScrollBehavior
	{
		public static readonly DependencyProperty AutoScrollProperty = DependencyProperty.RegisterAttached(
		                                                                                                    "AutoScroll", typeof( bool ), typeof( AutoScrollBehavior ),
		                                                                                                    new PropertyMetadata ( false, AutoScrollPropertyChanged )
		                                                                                                   );

		public static void AutoScrollPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			if ( !( obj is ScrollViewer scrollViewer ) )
				return;
			// Targets that are not a ScrollViewer are ignored, and any value other than true
			// removes the handler.
			if ( args.NewValue is bool && (bool) args.NewValue )
			{
				scrollViewer.ScrollChanged += scrollChanged;
				scrollViewer.ScrollToEnd();
			}
			else
				scrollViewer.ScrollChanged -= scrollChanged;
		}

		private static void scrollChanged(object sender, ScrollChangedEventArgs e)
		{
			// Only a change in content height moves the view; scrolling by the user alone leaves
			// the extent unchanged and is not overridden.
			if( !(e.ExtentHeightChange ==0) )
			{
				ScrollViewer scrollViewer = sender as ScrollViewer;
				scrollViewer?.ScrollToBottom();
			}
		}

		public static bool GetAutoScroll(DependencyObject obj)
		{
			return (bool) obj.GetValue( AutoScrollProperty );
		}

		public static void SetAutoScroll(DependencyObject obj, bool value)
		{
			obj.SetValue( AutoScrollProperty, value );
		}
	}

}
