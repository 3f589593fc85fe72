/*
 * Adds an object-typed HeaderContent dependency property to a user control, so markup can bind or
 * style a header beside the control's regular content.
 */
using System.Windows;
using System.Windows.Controls;

namespace App.Ui
{
    /// <summary>
    /// Control with a header content.
    /// </summary>
    public sealed partial class HeaderedView : UserControl
    {
        public HeaderedView()
        {
            InitializeComponent();
        }

        #region Header
        /// <summary>
        /// No metadata is given, so the default is null and no change callback runs.
        /// </summary>
        public static readonly DependencyProperty HeaderContentProperty =
            DependencyProperty.Register("HeaderContent", typeof(object),
                typeof(HeaderedView));

        /// <summary>
        /// The header content.
        /// </summary>
        public object HeaderContent
        {
            get { return (object)GetValue(HeaderContentProperty); }
            set { SetValue(HeaderContentProperty, value); }
        }
        #endregion
    }
}
