/*
 * Presents one CPU core as a bindable on/off switch backed by the CpuThreadSettings list of active
 * core ids. SetThreadConfig must supply the settings and the id before Active is used. Active then
 * edits that list in place, so other holders of the same settings object see the change.
 */
using System;
using System.ComponentModel;
using System.Linq;

public sealed class CoreItemViewModel : NotifyPropertyChangedBase, ICpuCoreViewModel, INotifyPropertyChanged
{
    private int _id;
    private readonly ILocalizer _localizer;

    private CpuThreadSettings _settings;

    public CoreItemViewModel(
        ILocalizer localizer
    )
    {
        _localizer = localizer;

        _localizer.PropertyChanged += OnLocalizerPropertyChanged;
    }

    public int Id => _id;

    public string Name => string.Format(_localizer[nameof(Name)], Id);

    public bool Active
    {
        get => _settings.CoreActive.Contains(Id);

        set
        {
            if (Active == value)
            {
                return;
            }

            if (value)
            {
                if (!_settings.CoreActive.Contains(Id))
                {
                    _settings.CoreActive.Add(Id);
                }
            }
            else
            {
                // RemoveAll drops every copy of the id, so a list that held it twice still ends up
                // inactive.
                _settings.CoreActive.RemoveAll(MatchesId);
            }

            RaisePropertyChanged2(nameof(Active));
        }
    }

    public void SetThreadConfig(CpuThreadSettings settings, int id)
    {
        // No change is raised here, so bindings to Active and Name pick up a new core only on the
        // next localizer change.
        _settings = settings;

        _id = id;
    }

    private bool MatchesId(int coreId)
    {
        return coreId == Id;
    }

    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
    }
}
