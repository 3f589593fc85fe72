using System.IO;
using System.Reflection;
using Newtonsoft.Json;

public sealed class SettingsManager : IStorageProvider
{
	private readonly ICommandLineArgumentsProvider _commandLineArgumentsProvider;

	/// <summary>
	/// Application directory
	/// </summary>
	private readonly string _appDirectory =
		Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

	/// <summary>
	/// Settings file name
	/// </summary>
	private readonly string _fileName = ResourceStrings.GetString(1375905718);

	/// <summary>
	/// Indicates if default settings are used instead of loaded ones
	/// </summary>
	public bool IsDefault { get; private set; }

	/// <summary>
	/// Application's settings container
	/// </summary>
	public AppSettings Settings { get; private set; }

	/// <summary>
	/// Application's default settings
	/// </summary>
	public AppSettings DefaultSettings { get; private set; }

	/// <summary>
	/// Never throws on a bad file. A missing, unreadable or unparsable file, a null result (e.g. an
	/// empty file) or settings that fail TryNormalize all fall back to new defaults with IsDefault
	/// true.
	/// </summary>
	public SettingsManager(ICommandLineArgumentsProvider commandLineArgumentsProvider)
	{
		_commandLineArgumentsProvider = commandLineArgumentsProvider;
		// DefaultSettings is a separate instance, so edits to Settings never alter it.
		DefaultSettings = new AppSettings();

		try
		{
			if (!File.Exists(SettingsFilePath))
			{
				Settings = new AppSettings();
				IsDefault = true;
			}
			else
			{
				var fileContent = File.ReadAllText(SettingsFilePath);
				Settings = JsonConvert.DeserializeObject<AppSettings>(fileContent);
				IsDefault = false;
			}
		}
		catch
		{
			Settings = new AppSettings();
			IsDefault = true;
		}

		// Check against changing settings outside of the application
		if (Settings == null || !Settings.TryNormalize())
		{
			Settings = new AppSettings();
			IsDefault = true;
		}
	}

	/// <summary>
	/// Settings file path
	/// </summary>
	private string SettingsFilePath
	{
		get
		{
			// The file sits beside the entry assembly, not in the working directory, so its
			// location does not depend on where the app was launched from.
			return Path.Combine(_appDirectory, _fileName);
		}
	}

	/// <summary>
	/// Saves file to disk
	/// </summary>
	public void Save()
	{
		var path = SettingsFilePath;
		// Null members are omitted, so on load they keep whatever AppSettings initializes them to.
		var content = JsonConvert.SerializeObject(Settings, Formatting.Indented, 
			new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

		if (!File.Exists(path))
		{
			File.WriteAllText(path, content);
			return;
		}

		// Account for RO flag being set
		var attributes = File.GetAttributes(path);
		var isReadOnly = (attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;

		if (isReadOnly)
		{
			// Only alter read only bit, all other attributes remain the same
			attributes &= ~FileAttributes.ReadOnly;
			File.SetAttributes(path, attributes);
		}

		File.WriteAllText(path, content);

		if (isReadOnly)
		{
			attributes |= FileAttributes.ReadOnly;
			File.SetAttributes(path, attributes);
		}
	}
}
