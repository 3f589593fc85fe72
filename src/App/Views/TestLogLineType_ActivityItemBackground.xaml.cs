/*
 * Code-behind for a user control; its constructor only loads the XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using RestSharp;

namespace App.Views
{
    /// <summary>
    /// Interaction logic for ReportPanel.xaml
    /// </summary>
    public sealed partial class ReportPanel : UserControl
    {
        public ReportPanel()
        {
            InitializeComponent();
        }
    }
}
