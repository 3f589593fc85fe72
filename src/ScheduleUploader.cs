/*
 * Uploads a finished schedule execution. It rejects executions that recorded errors, serializes a
 * checksum state of the execution to JSON, gzips it and posts it as a file upload, first to one
 * base address and, if that fails, to a second. Each outcome, whether a serialization failure,
 * cancellation, transport error, HTTP failure or a non-success status from the server, ends in a
 * SolronorScheduleExecutionUploadResultDto passed to both the benchmark upload view model and the
 * upload status. IsUploading blocks overlapping uploads and is cleared on each return path after
 * it is set, while the cancellation token source it creates is shared with ResetUpload. Progress
 * and errors are added to the execution's upload log on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using GarteVio.Data.Tests;
using GarteVio.Dto.Schedule;
using GarteVio.Models.Schedule;
using RestSharp;
using RestSharp.Serializers.NewtonsoftJson;

public sealed class ScheduleUploader : NotifyPropertyChangedBase, Dispatcher, INotifyPropertyChanged
{
    private readonly IScheduleDtoMapper m_ScheduleDtoMapper;
    private readonly ILocalizer m_LanguageManager;
    private readonly IBenchmarkUploadViewModel m_BenchmarkUploadViewModel;
    private readonly IUploadStatus m_UploadStatus;
    private readonly ModelFactory m_ModelFactory;
    /// <summary>
    /// The route depends on AppInfo.IsTesting, read once when the instance is created.
    /// </summary>
    private readonly string m_ApiRoute = AppInfo.IsTesting ? StringResolver.ResolveString(-406587449) : StringResolver.ResolveString(-406587478);
    private readonly string m_StabilityCertificateApiRoute = StringResolver.ResolveString(-406587428);
    /// <summary>
    /// Replaced at the start of each upload; UploadExecutionAsync reads its token and ResetUpload
    /// cancels it.
    /// </summary>
    private CancellationTokenSource m_UploadTokenSource;
    private SolronorScheduleExecutionUploadResultDto m_UploadResult;
    private bool m_IsUploading;

    public ScheduleUploader(IScheduleDtoMapper scheduleDtoMapper, ILocalizer languageManager, IBenchmarkUploadViewModel benchmarkUploadViewModel, IUploadStatus uploadStatus, ModelFactory modelFactory)
    {
        m_ScheduleDtoMapper = scheduleDtoMapper;
        m_LanguageManager = languageManager;
        m_BenchmarkUploadViewModel = benchmarkUploadViewModel;
        m_UploadStatus = uploadStatus;
        m_ModelFactory = modelFactory;
    }

    public SolronorScheduleExecutionUploadResultDto UploadResult
    {
        get => m_UploadResult;
        set => m_UploadResult = value;
    }

    public bool IsUploading
    {
        get => m_IsUploading;
        set => m_IsUploading = value;
    }

    public async Task UploadScheduleResultAsync(ScheduleExecution execution)
    {
        // A second call while an upload is running returns at once without logging or reporting
        // anything.
        if (IsUploading)
        {
            return;
        }

        // Executions with errors on the schedule or on any period, including WHEA errors, are
        // never uploaded; only a log line is written, and IsUploading stays false.
        if (execution.Errors != 0 || execution.Errors != 0 || execution.PeriodExecutions.Any(a => a.Result.Errors != 0 || a.Result.WheaErrors != 0))
        {
            LogInformation(execution, TestLogLineType.Error, string.Empty, StringResolver.ResolveString(-406588023), StringResolver.ResolveString(-406587985));
            return;
        }

        // Set before any work; every return path below clears it again so that a later upload can
        // start.
        IsUploading = true;

        byte[] contentBytes;
        // Creating the token source, logging, notifying the view models, mapping, serializing and
        // compressing all share this try, so a failure in any of them is reported as one error
        // result.
        try
        {
            m_UploadTokenSource = new CancellationTokenSource();
            LogInformation(execution, TestLogLineType.Info, string.Empty, StringResolver.ResolveString(-406587927), null);
            m_BenchmarkUploadViewModel.AddExecution(execution);
            m_UploadStatus.Upload();
            ScheduleChecksumDto saveRequest = m_ScheduleDtoMapper.GetScheduleState(execution);
            // Null values are left out of the JSON, and the resolver's own contract rules decide
            // which members are written.
            string requestJson = JsonConvert.SerializeObject(saveRequest, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                ContractResolver = new ScheduleSerializationResolver()
            });
            contentBytes = ArchiveHelper.CompressGzip(requestJson);
        }
        catch (Exception ex)
        {
            LogInformation(execution, TestLogLineType.Error, string.Empty, StringResolver.ResolveString(-406588155), null);
            SolronorScheduleExecutionUploadResultDto errorSerializeDto = new SolronorScheduleExecutionUploadResultDto()
            {
                UploadStatus = ScheduleUploadStatus.Error,
                ErrorMessage = m_LanguageManager[StringResolver.ResolveString(-406588118)]
            };
            m_BenchmarkUploadViewModel.ApplyUploadResult(errorSerializeDto);
            m_UploadStatus.SetUploadResult(errorSerializeDto);
            IsUploading = false;
            // The exception text is written to a file, replacing whatever that file held before.
            File.WriteAllText(StringResolver.ResolveString(-406588103), string.Format(StringResolver.ResolveString(-406588080), ex));
            return;
        }

        ScheduleUploadResult wrapper;
        try
        {
            wrapper = await TryUploadExecutionsAsync(contentBytes);
        }
        catch (TaskCanceledException)
        {
            // A cancelled request is reported as a localized error result.
            LogInformation(execution, TestLogLineType.Error, string.Empty, StringResolver.ResolveString(-406588054), null);
            UploadResult = new SolronorScheduleExecutionUploadResultDto()
            {
                UploadStatus = ScheduleUploadStatus.Error,
                ErrorMessage = m_LanguageManager[StringResolver.ResolveString(-406587764)],
            };
            m_BenchmarkUploadViewModel.ApplyUploadResult(UploadResult);
            m_UploadStatus.SetUploadResult(UploadResult);
            IsUploading = false;
            return;
        }

        // An exception stored during the upload, or a missing response, ends as an error result,
        // and the exception text goes to the same file used for serialization failures.
        if (wrapper.GetError() != null || wrapper.GetResponse() == null)
        {
            LogInformation(execution, TestLogLineType.Error, string.Empty, StringResolver.ResolveString(-406588023), StringResolver.ResolveString(-406587737));
            UploadResult = new SolronorScheduleExecutionUploadResultDto()
            {
                UploadStatus = ScheduleUploadStatus.Error,
                ErrorMessage = StringResolver.ResolveString(-406587737),
            };
            File.WriteAllText(StringResolver.ResolveString(-406588103), string.Format(StringResolver.ResolveString(-406588080), wrapper.GetError()));
            m_BenchmarkUploadViewModel.ApplyUploadResult(UploadResult);
            m_UploadStatus.SetUploadResult(UploadResult);
            IsUploading = false;
            return;
        }

        if (!wrapper.GetResponse().IsSuccessful)
        {
            // For an HTTP failure the file receives the full response details, one per line:
            // status code, description, length, content, response status, error message and the
            // serialized exception.
            List<string> linesToSave = new List<string>()
            {
                string.Format(StringResolver.ResolveString(-406587714), wrapper.GetResponse().StatusCode),
                StringResolver.ResolveString(-406587699) + wrapper.GetResponse().StatusDescription,
                string.Format(StringResolver.ResolveString(-406587677), wrapper.GetResponse().ContentLength),
                StringResolver.ResolveString(-406587655) + wrapper.GetResponse().Content,
                string.Format(StringResolver.ResolveString(-406587882), wrapper.GetResponse().ResponseStatus),
                StringResolver.ResolveString(-406587859) + wrapper.GetResponse().ErrorMessage,
                StringResolver.ResolveString(-406587833) + JsonConvert.SerializeObject(wrapper.GetResponse().ErrorException),
            };
            File.WriteAllLines(StringResolver.ResolveString(-406588103), linesToSave);

            // A status code of 0 comes with no server description, so a localized message is used
            // instead; otherwise the server's status description is shown.
            string errorMessage = wrapper.GetResponse().StatusCode == 0
                ? m_LanguageManager[StringResolver.ResolveString(-406587832)]
                : wrapper.GetResponse().StatusDescription;
            LogInformation(execution, TestLogLineType.Error, string.Empty, StringResolver.ResolveString(-406588023), errorMessage);
            UploadResult = new SolronorScheduleExecutionUploadResultDto()
            {
                UploadStatus = ScheduleUploadStatus.Error,
                ErrorMessage = errorMessage,
            };
            m_BenchmarkUploadViewModel.ApplyUploadResult(UploadResult);
            m_UploadStatus.SetUploadResult(UploadResult);
            IsUploading = false;
            return;
        }

        UploadResult = wrapper.GetResponse().Data;
        // A successful HTTP call can still carry a failure: only the two success statuses count as
        // uploaded, and any other status is passed on with the server's error message.
        if (UploadResult.UploadStatus is not ScheduleUploadStatus.SuccessWithLicense and not ScheduleUploadStatus.SuccessWithoutLicense)
        {
            LogInformation(execution, TestLogLineType.Error, string.Empty, StringResolver.ResolveString(-406588023), UploadResult.ErrorMessage);
            m_BenchmarkUploadViewModel.ApplyUploadResult(UploadResult);
            m_UploadStatus.SetUploadResult(UploadResult);
            IsUploading = false;
            return;
        }

        m_BenchmarkUploadViewModel.ApplyUploadResult(wrapper.GetResponse().Data);
        m_UploadStatus.SetUploadResult(wrapper.GetResponse().Data);

        if (execution.Schedule.ScheduleType == LandaraScheduleType.StabilityCertificate)
        {
            // The certificate URL falls back to an empty string when the server returned no
            // certificate result.
            execution.StabilityCertificateUrl = wrapper.GetResponse().Data.StabilityCertificateUploadResult?.Url ?? string.Empty;
        }

        if (execution.Schedule.ScheduleType == LandaraScheduleType.StabilityCertificate)
        {
            // Logs the current and maximum certificate slots, with the same fallback text for each
            // when the certificate result is missing.
            LogInformation(execution, TestLogLineType.Info, string.Empty, StringResolver.ResolveString(-406587807), wrapper.GetResponse().Data.StabilityCertificateUploadResult?.CurrentSlots.ToString() ?? StringResolver.ResolveString(-406586247), wrapper.GetResponse().Data.StabilityCertificateUploadResult?.MaxSlots.ToString() ?? StringResolver.ResolveString(-406586247));
        }
        else
        {
            LogInformation(execution, TestLogLineType.Info, string.Empty, StringResolver.ResolveString(-406587511), null);
        }

        IsUploading = false;
    }

    /// <summary>
    /// Tries the first address (isExtended true); if that attempt threw or its response was
    /// unsuccessful, it tries the second address once and returns that result, whatever it is.
    /// </summary>
    private async Task<ScheduleUploadResult> TryUploadExecutionsAsync(byte[] contentBytes)
    {
        ScheduleUploadResult wrapper = await UploadExecutionAsync(contentBytes, true);
        if (wrapper.GetError() == null && wrapper.GetResponse().IsSuccessful)
        {
            return wrapper;
        }

        return await UploadExecutionAsync(contentBytes, false);
    }

    /// <summary>
    /// Request failures are not thrown: any exception while building or sending the request is
    /// stored in the returned wrapper, and the response is left unset.
    /// </summary>
    private async Task<ScheduleUploadResult> UploadExecutionAsync(byte[] contentByte, bool isExtended)
    {
        ScheduleUploadResult wrapper = new ScheduleUploadResult();

        try
        {
            string websiteUrl = isExtended ? StringResolver.ResolveString(-406588386) : StringResolver.ResolveString(-406588404);
            string reqUrl = $"{websiteUrl}{m_ApiRoute}";

            // A new client is built for each attempt; the timeout of 900000 milliseconds allows a
            // single request up to 15 minutes.
            RestClient client = new RestClient(reqUrl)
            {
                Timeout = 900000,
            };

            client.UseNewtonsoftJson(new JsonSerializerSettings
            {
                ContractResolver = new ScheduleSerializationResolver(),
            });

            RestRequest request = new RestRequest(m_StabilityCertificateApiRoute, Method.POST);
            request.AddHeader(StringResolver.ResolveString(-406586681), StringResolver.ResolveString(-406586680));
            request.AddHeader(StringResolver.ResolveString(-406586653), StringResolver.ResolveString(-406586627));
            // The compressed bytes are sent as a file part of the POST body rather than as a JSON
            // body.
            request.AddFileBytes(StringResolver.ResolveString(-406588383), contentByte, StringResolver.ResolveString(-406588341), StringResolver.ResolveString(-406588304));

            // The token comes from the source created in UploadScheduleResultAsync, so ResetUpload
            // can cancel this request.
            wrapper.SetResponse(await client.ExecuteAsync<SolronorScheduleExecutionUploadResultDto>(request, m_UploadTokenSource.Token));
        }
        catch (Exception exception)
        {
            wrapper.SetError(exception);
        }

        return wrapper;
    }

    public void ResetUpload()
    {
        // Cancels only while an upload is running; at other times the token source may not exist
        // yet or may belong to a finished upload.
        if (IsUploading)
        {
            m_UploadTokenSource.Cancel();
        }
    }

    private void LogInformation(ScheduleExecution execution, TestLogLineType lineType, string message, string details, params object[] arguments)
    {
        // The log line is built and added on the UI thread, stamped with the time elapsed since
        // the execution started.
        UiDispatcher.RunOnUiThread(() => execution.AddUploadLogLine(m_ModelFactory.CreateFormattedLogLine(DateTime.Now - execution.Started, lineType, message, details, arguments)));
    }
}
