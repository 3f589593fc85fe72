/*
 * Freezable holding an arbitrary Data value, so that a binding placed in resources can hand a data
 * context to elements outside the visual tree.
 */
using System.Windows;

namespace SelneVel.Helpers
{

	public class BindingProxy : Freezable
	{
		public BindingProxy()
		{
		}

		/// <summary>
		/// Freezable requires this factory to create instances when cloning and freezing.
		/// </summary>
		protected override Freezable CreateInstanceCore()
		{
			return new BindingProxy();
		}

		public object Data
		{
			get { return GetValue( DataProperty ); }
			set { SetValue( DataProperty, value ); }
		}

		public static readonly DependencyProperty DataProperty = DependencyProperty.Register( "Data", typeof( object ), typeof( BindingProxy ), 
		                                                                                      new UIPropertyMetadata ( null ) );
	}

}
