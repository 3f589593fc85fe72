/*
 * Backs a tile that shows one sensor's value on a background blended between two skin-dependent
 * colors, using the value as a percentage. BindSensor must run before Value or BackgroundColor is
 * read. Error events from the event host re-notify both properties, but only while DoUpdate is
 * true. The tooltip formats the connection-lost time with a localized pattern.
 */
using System;
using System.Windows.Media;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;
using GarteVio.Providers.Settings;

public sealed class SensorTileViewModel : ViewModelBase, ISensorViewModel
{
	private readonly ILocalizationService localizationService;
	private ISensor sensor;
	private readonly IEventSubscriptionHost eventHost;
	private readonly IStorageProvider settingsProvider;
	private bool doUpdate;
	private int connectionLostTime;
	private Color colorBackgroundMin = Color.FromRgb(0x42, 0x42, 0x42);
	private Color colorBackgroundMax = Color.FromRgb(0xd3, 0x2f, 0x2f);

	public SensorTileViewModel(IEventSubscriptionHost eventHost, ILocalizationService localizationService, IStorageProvider settingsProvider)
	{
		this.eventHost = eventHost;
		this.localizationService = localizationService;
		this.settingsProvider = settingsProvider;
		this.localizationService.PropertyChanged += LocalizationServiceOnPropertyChanged;
		this.eventHost.AddErrorHandler(NotifyUsage);
		this.settingsProvider.Settings().PropertyChanged += (sender, e) =>
		{
			if (e.PropertyName == nameof(UserSettings.Skin))
			{
				SetColor();
			}
		};
		// Replaces the field defaults with the current skin's colors before the tile is first
		// shown.
		SetColor();
	}

	private void SetColor()
	{
		colorBackgroundMin = ChartThemes.GetTileMinColor(settingsProvider.Settings().Skin == SkinEnum.Garlelix);
		colorBackgroundMax = ChartThemes.GetTileMaxColor(settingsProvider.Settings().Skin == SkinEnum.Garlelix);

		OnPropertyChanged(nameof(BackgroundColor));
	}

	public void BindSensor(ISensor sensor, int connectionLost)
	{
		this.sensor = sensor;
		connectionLostTime = connectionLost;
	}

	private void NotifyUsage(object sender, ErrorEventArgs args)
	{
		if (DoUpdate == false)
		{
			return;
		}

		OnPropertyChanged(nameof(Value));
		OnPropertyChanged(nameof(BackgroundColor));
	}

	public ISensor Sensor => sensor;

	public string Value => Sensor.ValueStr;

	public string ToolTip => string.Format(localizationService["ConnectionLostTime"], connectionLostTime);

	public Color BackgroundColor =>
		InterpolateColor(colorBackgroundMin, colorBackgroundMax, sensor.Value / 100.0);

	public bool DoUpdate
	{
		get => doUpdate;
		// Also notifies Value and BackgroundColor, so enabling updates refreshes the tile at once.
		set => SetProperty(ref doUpdate, value, new[] { nameof(Value), nameof(BackgroundColor) });
	}

	public byte InterpolateChannel(byte minValue, byte maxValue, double mappingValue)
	{
		// Blends each channel linearly and rounds with Math.Round's default round-half-to-even
		// rule; a minimum of 60, a maximum of 200 and a mapping of 0.5 give 60 + 70 = 130.
		return (byte)(minValue + (int)Math.Round(mappingValue * (maxValue - minValue)));
	}

	public Color InterpolateColor(Color startColor, Color endColor, double mappingValue)
	{
		return Color.FromArgb(InterpolateChannel(startColor.A, endColor.A, mappingValue), InterpolateChannel(startColor.R, endColor.R, mappingValue),
			InterpolateChannel(startColor.G, endColor.G, mappingValue), InterpolateChannel(startColor.B, endColor.B, mappingValue));
	}

	public Color GetGradientColor(double percent, Color color1, Color color2, Color color3)
	{
		// Three-stop gradient: a percent of 0.75 becomes 0.5 between color2 and color3, and 0.25
		// becomes 0.5 between color1 and color2.
		if (percent < 0.5)
			return InterpolateColor(color1, color2, percent / (0.5));
		else if (percent == 0.5)
			return color2;
		else
			return InterpolateColor(color2, color3, (percent - 0.5) / (0.5));
	}

	private void LocalizationServiceOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		OnPropertyChanged(nameof(ToolTip));
	}
}
