/*
 * Presents a GPU 3D test result as three icon-and-text rows for a WPF view. ApplyResult stores the
 * result, subscribes to its changes and adds the rows. Each row reads ErrorDetection,
 * ShaderComplexity or UsageLimit through a lambda, so it always shows current values. A change in
 * either the language service or the result raises PropertyChanged with an empty name, which WPF
 * treats as all properties changed, and asks every row to refresh.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Interfaces.Models.Tests.Gpu3d;
using SelneVel.Views;

public sealed class Gpu3dResultViewModel : ViewModelBase, IGpu3dResultViewModel, ITestResultViewModel, INotifyPropertyChanged
{
    private readonly ILocalizationService _language;
    private Gpu3dTestResult _model;

    public Gpu3dResultViewModel(ILocalizationService language)
    {
        _language = language;
        // Refreshing on a language change makes the rows re-read their localized text. The handler
        // stays attached as long as the service holds it.
        _language.PropertyChanged += (sender, args) =>
        {
            RaisePropertyChanged(string.Empty);
            foreach (IPackIconViewModel property in Properties)
            {
                property.Refresh();
            }
        };

        Properties = new ObservableCollection<IPackIconViewModel>();
    }

    public ObservableCollection<IPackIconViewModel> Properties { get; }

    public string ErrorDetection
    {
        get
        {
            // With no result yet, or with the mode set to ErrorDetection, the second localized
            // string is returned; only a result in another mode gets the first.
            if (_model != null && _model.Mode != Gpu3dMode.ErrorDetection)
            {
                return _language[ResourceStrings.GetString(1375874296)];
            }

            return _language[ResourceStrings.GetString(1375874332)];
        }
    }

    public string ShaderComplexity
    {
        get
        {
            if (_model != null)
            {
                return _model.ShaderComplexity.ToString();
            }

            return string.Empty;
        }
    }

    public string UsageLimit
    {
        get
        {
            if (_model != null)
            {
                return ValueFormatter.FormatValueWithTotal(_model.UsageLimit);
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Each call adds three more rows and another change handler, so calling it twice yields six
    /// rows. A null result throws at the subscription.
    /// </summary>
    public void ApplyResult(Gpu3dTestResult result)
    {
        _model = result;
        _model.PropertyChanged += (sender, args) =>
        {
            RaisePropertyChanged(string.Empty);
            foreach (IPackIconViewModel property in Properties)
            {
                property.Refresh();
            }
        };

        Properties.Add(new PackIconViewModel(() => PackIconKind.Magnify, () => ErrorDetection));
        Properties.Add(new PackIconViewModel(() => PackIconKind.VideoPlus, () => ShaderComplexity));
        Properties.Add(new PackIconViewModel(() => PackIconKind.Speedometer, () => UsageLimit));
    }
}
