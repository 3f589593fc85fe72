/*
 * Code-behind for the About panel; the constructor only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using GarteVio.Helpers;

namespace HardwareReport {
    public sealed partial class AboutPanel {
        public AboutPanel() {
            InitializeComponent();
        }
    }
}
