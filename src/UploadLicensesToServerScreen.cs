/*
 * Validates a finished test execution, then serializes, GZip-compresses and POSTs it as a file to
 * a server, first over HTTPS and then over HTTP. Each outcome is logged on the UI thread and
 * passed to two view models. UploadResultAsync drives the whole flow. UploadWithFallback and
 * Upload do the network work. CancelUpload cancels the shared token source while an upload runs. A
 * small one-way WPF converter that shows an enum value's description text sits alongside.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Data;
using Newtonsoft.Json;
using GarteVio.Data.Tests;
using GarteVio.Dto.Schedule;
using GarteVio.Models.Schedule;
using RestSharp;
using RestSharp.Serializers.NewtonsoftJson;

public sealed class ScheduleResultUploader : ViewModelBase, IScheduleUploadViewModel2, INotifyPropertyChanged
{
    private readonly IScheduleDtoMapper _scheduleDtoMapper;
    private readonly ILocalizationService _localizationService;
    private readonly IBenchmarkScheduleViewModel _benchmarkScheduleViewModel;
    private readonly IScheduleUploadViewModel _scheduleUploadViewModel;
    private readonly ISensorFactory _sensorFactory;
    /// <summary>
    /// Replaced at the start of each upload, and its token goes to every request of that upload, so
    /// one CancelUpload call also stops the retry.
    /// </summary>
    private CancellationTokenSource _cts;
    private SolronorScheduleExecutionUploadResultDto _uploadResult;
    private bool _isUploading;
    private readonly string _serverUrl = AppInfo.IsTesting ? "localhost:46757" : "service.example";
    /// <summary>
    /// Relative resource path that every attempt POSTs to.
    /// </summary>
    private readonly string _hardwareCheckUrl = "api/hardwarecheck";

    public ScheduleResultUploader(
        IScheduleDtoMapper scheduleDtoMapper,
        ILocalizationService localizationService,
        IBenchmarkScheduleViewModel benchmarkScheduleViewModel,
        IScheduleUploadViewModel scheduleUploadViewModel,
        ISensorFactory sensorFactory)
    {
        _scheduleDtoMapper = scheduleDtoMapper;
        _localizationService = localizationService;
        _benchmarkScheduleViewModel = benchmarkScheduleViewModel;
        _scheduleUploadViewModel = scheduleUploadViewModel;
        _sensorFactory = sensorFactory;
    }

    public SolronorScheduleExecutionUploadResultDto UploadResult { get => _uploadResult; set => _uploadResult = value; }
    public bool IsUploading { get => _isUploading; set => _isUploading = value; }

    public async Task UploadResultAsync(ITestExecution execution)
    {
        // Re-entry guard: a second call while an upload is running returns silently without
        // logging anything.
        if (IsUploading)
        {
            return;
        }

        // The upload is refused when the execution or any of its periods reports errors or WHEA
        // errors, so only error-free runs are sent.
        if (execution.Errors != 0 || execution.Errors != 0 ||
          execution.PeriodExecutions.Any(a => a.Result.Errors != 0 || a.Result.WheaErrors != 0))
        {
            LogUploadEvent(execution, TestLogLineType.Error, String.Empty, "UploadLicensesToServerViewModel.er", ResourceStrings.GetString(1375902578));

            return;
        }

        // Each return path below sets this back to false, so the flag only stays true while this
        // method is still working.
        IsUploading = true;

        byte[] reportContent;

        try
        {
            _cts = new CancellationTokenSource();
            LogUploadEvent(execution, TestLogLineType.Info, String.Empty, "Upload._1", null);

            // Both view models are told about the execution and the start of the upload before
            // mapping, so a mapping failure still reaches them through ApplyUploadResult.
            _benchmarkScheduleViewModel.ApplyExecution(execution);
            _scheduleUploadViewModel.StartUpload();

            var reportToUpload = _scheduleDtoMapper.Map(execution);

            // Null members are left out of the JSON, and the same contract resolver is used later
            // to read the response.
            var reportContentString = JsonConvert.SerializeObject(reportToUpload, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                ContractResolver = new TestTypeContractResolver(),
            });

            // The payload sent is the GZip of the JSON string, not the JSON itself.
            reportContent = ArchiveExtractor.CompressToGZip(reportContentString);
        }
        catch (Exception e)
        {
            LogUploadEvent(execution, TestLogLineType.Error, String.Empty, "UploadLicensesToServerViewModel._Compress", null);
            var uploadResult = new SolronorScheduleExecutionUploadResultDto()
            {
                UploadStatus = ScheduleUploadStatus.Error,
                ErrorMessage = _localizationService["UploadLicensesToServerViewModel._5"],
            };
            _benchmarkScheduleViewModel.ApplyUploadResult(uploadResult);
            _scheduleUploadViewModel.ApplyUploadResult(uploadResult);
            IsUploading = false;

            // The full exception text overwrites a log file whose path comes from a resource
            // string.
            File.WriteAllText(ResourceStrings.GetString(1375902696), $"Uploader error:" + $"{e}");
            return;
        }

        ScheduleUploadOutcome resultForUploadMethod;

        try
        {
            // A TaskCanceledException that escapes the upload gets its own localized message.
            // Upload catches other failures itself and returns them inside the outcome.
            resultForUploadMethod = await UploadWithFallback(reportContent);
        }
        catch (TaskCanceledException)
        {
            LogUploadEvent(execution, TestLogLineType.Error, String.Empty, "UploadLicensesToServerViewModel.fd", null);
            UploadResult = new SolronorScheduleExecutionUploadResultDto()
            {
                UploadStatus = ScheduleUploadStatus.Error,
                ErrorMessage = _localizationService["HardwareChecksWindow._1"],
            };
            _benchmarkScheduleViewModel.ApplyUploadResult(UploadResult);
            _scheduleUploadViewModel.ApplyUploadResult(UploadResult);
            IsUploading = false;

            return;
        }

        //if exception
        if (resultForUploadMethod.GetError() != null || resultForUploadMethod.GetResponse() == null)
        {
            // This branch covers an exception captured by Upload, or no response at all. The same
            // resource text is used for the log line and the shown error.
            LogUploadEvent(execution, TestLogLineType.Error, String.Empty,
                          "UploadLicensesToServerViewModel.er", ResourceStrings.GetString(1375901770));
            UploadResult = new SolronorScheduleExecutionUploadResultDto()
            {
                UploadStatus = ScheduleUploadStatus.Error,
                ErrorMessage = ResourceStrings.GetString(1375901770),
            };
            File.WriteAllText(ResourceStrings.GetString(1375902696), $"Uploader error:" + $"{resultForUploadMethod.GetError()}");
            _benchmarkScheduleViewModel.ApplyUploadResult(UploadResult);
            _scheduleUploadViewModel.ApplyUploadResult(UploadResult);
            IsUploading = false;

            return;
        }
        //if not successful
        if (!resultForUploadMethod.GetResponse().IsSuccessful)
        {
            // An unsuccessful HTTP response has every diagnostic field written, one per line, to
            // the same log file, which replaces any earlier content.
            var erorLogs = new List<string>()
            {
                "StatusCode: " + $"{resultForUploadMethod.GetResponse().StatusCode}",
                "StatusDescription: " + $"{resultForUploadMethod.GetResponse().StatusDescription}",
                "ContentLength: " + $"{resultForUploadMethod.GetResponse().ContentLength}",
                "Content: " + $"{resultForUploadMethod.GetResponse().Content}",
                "ResponseStatus: " + $"{resultForUploadMethod.GetResponse().ResponseStatus}",
                "ErrorMessage: " + $"{resultForUploadMethod.GetResponse().ErrorMessage}",
                "ErrorException: " + $"{JsonConvert.SerializeObject(resultForUploadMethod.GetResponse().ErrorException)}",
            };
            File.WriteAllLines(ResourceStrings.GetString(1375902696), erorLogs);

            // A default StatusCode (0) means no HTTP status came back. Then a localized generic
            // message is shown instead of the empty status description.
            var message = resultForUploadMethod.GetResponse().StatusCode == default(HttpStatusCode) ?
                _localizationService["HardwareChecksWindow._2"] :
                resultForUploadMethod.GetResponse().StatusDescription;

            LogUploadEvent(execution, TestLogLineType.Error, string.Empty, "UploadLicensesToServerViewModel.er", message);
            UploadResult = new SolronorScheduleExecutionUploadResultDto()
            {
                UploadStatus = ScheduleUploadStatus.Error,
                ErrorMessage = message,
            };
            _benchmarkScheduleViewModel.ApplyUploadResult(UploadResult);
            _scheduleUploadViewModel.ApplyUploadResult(UploadResult);
            IsUploading = false;

            return;
        }

        //success
        UploadResult = resultForUploadMethod.GetResponse().Data;
        //check api status
        if (UploadResult.UploadStatus != ScheduleUploadStatus.SuccessWithLicense &&
            UploadResult.UploadStatus != ScheduleUploadStatus.SuccessWithoutLicense)
        {
            // The HTTP call succeeded, but the server's own status is neither success variant. Its
            // error message is logged, and the result still goes to both view models.
            LogUploadEvent(execution, TestLogLineType.Error, string.Empty, "UploadLicensesToServerViewModel.er", UploadResult.ErrorMessage);
            _benchmarkScheduleViewModel.ApplyUploadResult(UploadResult);
            _scheduleUploadViewModel.ApplyUploadResult(UploadResult);
            IsUploading = false;

            return;
        }

        _benchmarkScheduleViewModel.ApplyUploadResult(resultForUploadMethod.GetResponse().Data);
        _scheduleUploadViewModel.ApplyUploadResult(resultForUploadMethod.GetResponse().Data);

        if (execution.Schedule.ScheduleType == LandaraScheduleType.StabilityCertificate)
        {
            // A missing certificate result leaves an empty URL rather than null.
            execution.StabilityCertificateUrl =
                resultForUploadMethod.GetResponse().Data.StabilityCertificateUploadResult?.Url ?? string.Empty;
        }

        if (execution.Schedule.ScheduleType == LandaraScheduleType.StabilityCertificate)
        {
            // The current and maximum slot counts are passed as log arguments. When the
            // certificate result is missing, both fall back to the same resource string.
            LogUploadEvent(
                execution,
                TestLogLineType.Info,
                String.Empty,
                "UploadLicensesToServerViewModel.scs",
                resultForUploadMethod.GetResponse().Data.StabilityCertificateUploadResult?.CurrentSlots.ToString() ?? ResourceStrings.GetString(1375900456),
                resultForUploadMethod.GetResponse().Data.StabilityCertificateUploadResult?.MaxSlots.ToString() ?? ResourceStrings.GetString(1375900456));
        }
        else
        {
            LogUploadEvent(execution, TestLogLineType.Info, String.Empty, "UploadLicensesToServerViewModel.sc", null);
        }

        IsUploading = false;
    }

    /// <summary>
    /// Tries HTTPS first, and only on a captured error or an unsuccessful response tries once more
    /// over HTTP. The second outcome is returned even if it also failed.
    /// </summary>
    private async Task<ScheduleUploadOutcome> UploadWithFallback(byte[] payload)
    {
        var result = await Upload(payload, true);
        if (result.GetError() != null || !result.GetResponse().IsSuccessful)
        {
            result = await Upload(payload, false);
        }

        return result;
    }

    /// <summary>
    /// Builds a fresh client per call and never throws, because any exception is stored in the
    /// outcome with SetError. The caller has to check GetError before using GetResponse.
    /// </summary>
    private async Task<ScheduleUploadOutcome> Upload(byte[] payload, bool withLicense)
    {
        ScheduleUploadOutcome result = new ScheduleUploadOutcome();

        try
        {
            var url = withLicense ? $"https://{_serverUrl}" : $"http://{_serverUrl}";
            var restClient = new RestClient(url);
            restClient.Timeout = 900000; // 15 min in ms

            // The response body is deserialized into the upload result type with the same contract
            // resolver used to serialize the request.
            restClient.UseNewtonsoftJson(
                new Newtonsoft.Json.JsonSerializerSettings() { ContractResolver = new TestTypeContractResolver(), });
            var request = new RestRequest(_hardwareCheckUrl, Method.POST)
                .AddHeader("X-AccessKeyId", "<ACCESS_KEY_ID>")
                .AddHeader("X-ApiKey", "<API_KEY>")
                .AddFileBytes("0COCT31332I06", payload, "SOLRONOR_5_20.o4rf", "application/octet-stream");

            // Needs _cts to be set already, which UploadResultAsync does before calling
            // UploadWithFallback.
            result.SetResponse(await restClient.ExecuteAsync<SolronorScheduleExecutionUploadResultDto>(request, _cts.Token));
        }
        catch (Exception e)
        {
            result.SetError(e);
        }

        return result;
    }

    public void CancelUpload()
    {
        // Does nothing unless an upload is in progress, so it never touches a token source from an
        // earlier or missing run.
        if (!IsUploading)
        {
            return;
        }
        _cts.Cancel();
    }

    private void LogUploadEvent(ITestExecution execution, TestLogLineType type, string source, string translationKey, params object[] arguments)
    {
        // The log line is added through the UI dispatcher. DateTime.Now is read when the queued
        // delegate runs, so the timestamp is the elapsed time since execution.Started at that
        // moment, for example 00:05:12 for a line written five minutes and twelve seconds into the
        // run.
        UiDispatcher.BeginInvoke(() =>
        {
            execution.AddUploadLogLine(_sensorFactory.CreateLogLine(DateTime.Now - execution.Started, type, source,
            translationKey, arguments));
        });
    }
}

/// <summary>
/// One-way WPF converter that turns an enum value into display text.
/// </summary>
public sealed class EnumDescriptionConverter : IValueConverter
{
    public EnumDescriptionConverter()
    {
    }

    /// <summary>
    /// Looks up the field named after the value by reflection. If the field has no custom
    /// attributes, it returns the name, so Foo gives "Foo". Otherwise it reads the first attribute
    /// as a DescriptionAttribute, so [Description("Bar")] Foo gives "Bar".
    /// </summary>
    private string GetEnumDescription(Enum enumObj)
    {
        var fieldInfo = enumObj.GetType().GetField(enumObj.ToString());

        var attribArray = fieldInfo.GetCustomAttributes(false);

        if (attribArray.Length == 0)
        {
            return enumObj.ToString();
        }

        var attrib = attribArray[0] as System.ComponentModel.DescriptionAttribute;

        return attrib.Description;
    }

    object IValueConverter.Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // The bound value is cast straight to Enum, so the converter is meant only for enum-typed
        // bindings.
        var myEnum = (Enum)value;
        var description = GetEnumDescription(myEnum);
        return description;
    }

    object IValueConverter.ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Converting back is not supported, and any target receives an empty string.
        return String.Empty;
    }
}
