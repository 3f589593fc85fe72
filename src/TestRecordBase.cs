/*
 * Holds the state of one test record: the current result, two rank holders, bar-graph entries and
 * an upload status, with change notifications raised through the base class setter helpers. Score
 * and Hash are computed from the current result on each read, so they follow it without storing
 * copies.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using GarteVio.Dto.Schedule;
using GarteVio.Models.Tests;

public abstract class TestRecordBase : NotifyPropertyChangedBase
{
	private RankInfo _globalRank;

	private RankInfo _sameHardwareRank;

	private TestResult _currentResult;

	private List<BarGraphEntry> _barGraphItems;

	private ScheduleUploadStatus _uploadStatus;

	private string _errorMessage;

	private string _url;

	public abstract TestType TestType { get; }

	/// <summary>
	/// Ranks start as empty RankInfo objects, so readers never see null ranks before a result is
	/// set.
	/// </summary>
	public TestRecordBase()
	{
		_barGraphItems = new List<BarGraphEntry>();
		GlobalRank = new RankInfo();
		SameHardwareRank = new RankInfo();
	}

	[JsonIgnore]
	public TestResult CurrentResult
	{
		get
		{
            return this._currentResult;
		}
		set
		{
			// Fresh ranks are assigned before the new result, so ranks computed for an earlier
			// result never stay attached to the new one.
			GlobalRank = new RankInfo();
			SameHardwareRank = new RankInfo();
			this.SetReference<TestResult>(ref this._currentResult, value, new string[] { StringResolver.ResolveString(-406591450) }, StringResolver.ResolveString(-406591446));
		}
	}

	public ScheduleUploadStatus UploadStatus
	{
		get
		{
			return this._uploadStatus;
		}
		set
		{
			this.SetStruct<ScheduleUploadStatus>(ref this._uploadStatus, value, null, StringResolver.ResolveString(-406591418));
		}
	}

	public int Score
	{
		get
		{
			// A record with no result reports 0, and ScoreStr then formats that 0.
			return CurrentResult?.Score ?? 0;
		}
	}

	public string ScoreStr
	{
		get
		{
			return ValueFormatter.FormatHundredths(Score);
		}
	}

	public string Hash
	{
		get
		{
			return CurrentResult?.Hash ?? string.Empty;
		}
	}

    public RankInfo GlobalRank
	{
		get
		{
            return this._globalRank;
		}
		set
		{
			this.SetReference<RankInfo>(ref this._globalRank, value, null, StringResolver.ResolveString(-406591403));
		}
	}

	public RankInfo SameHardwareRank
	{
		get
		{
            return this._sameHardwareRank;
		}
		set
		{
			this.SetReference<RankInfo>(ref this._sameHardwareRank, value, null, StringResolver.ResolveString(-406591390));
		}
	}

	public List<BarGraphEntry> BarGraphItems
	{
		get
		{
			return this._barGraphItems;
		}
		set
		{
			this.SetReference<List<BarGraphEntry>>(ref this._barGraphItems, value, null, StringResolver.ResolveString(-406591363));
		}
	}

	[JsonIgnore]
	public string ErrorMessage
	{
		get
		{
			return this._errorMessage;
		}
		set
		{
			// ErrorMessage and Url assign directly and raise no change notification, unlike the
			// other settable properties.
			this._errorMessage = value;
		}
	}

	[JsonIgnore]
	public string Url
	{
		get
		{
            return this._url;
		}
		set
		{
            this._url = value;
		}
	}
}
