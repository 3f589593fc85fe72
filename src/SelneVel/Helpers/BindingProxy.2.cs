/*
 * Freezable that carries one Data value through a dependency property. When placed in resources it
 * can inherit a data context, so bindings outside the visual tree can reach that data through it.
 */
using System.Windows;

namespace SelneVel.Helpers
{
    public class BindingProxy : Freezable
    {
        #region Overrides of Freezable

        /// <summary>
        /// Freezable requires this override so it can create fresh instances when cloning.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        #endregion

        #region Constructor

        public BindingProxy()
        {
        }

        #endregion

        #region Data (DependencyProperty)

        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy),
                new UIPropertyMetadata(null));

        public object Data
        {
            get => GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        #endregion
    }
}
