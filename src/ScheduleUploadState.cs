/*
 * Holds a schedule upload's status and last URL as bindable properties. StartUpload and
 * RetryUpload each set a status and clear the URL, and ApplyUploadResult copies both from an
 * upload result.
 */
using GarteVio.Dto.Schedule;

public sealed class ScheduleUploadState : ViewModelBase, IScheduleUploadViewModel
{
    private ScheduleUploadStatus _status;
    private string _lastUploadUrl;

    public ScheduleUploadState()
    {
        // Reuses RetryUpload so a new instance starts at NoUpload with an empty URL.
        RetryUpload();
    }
    
    public ScheduleUploadStatus Status
    {
        get => _status;
        set => this.RaiseAndSetIfChanged(ref _status, value);
    }

    public string LastUploadUrl
    {
        get => _lastUploadUrl;
        set => this.RaiseAndSetIfChanged(ref _lastUploadUrl, value);
    }
    
    public void RetryUpload()
    {
        Status = ScheduleUploadStatus.NoUpload;
        LastUploadUrl = string.Empty;

    }

    public void StartUpload()
    {
        Status = ScheduleUploadStatus.Uploading;
        LastUploadUrl = string.Empty;
    }

    public void ApplyUploadResult(SolronorScheduleExecutionUploadResultDto scheduleExecutionUploadResultDto)
    {
        Status = scheduleExecutionUploadResultDto.UploadStatus;
        // A missing certificate result gives an empty URL, so LastUploadUrl is not null after this
        // call.
        LastUploadUrl = scheduleExecutionUploadResultDto.StabilityCertificateUploadResult?.Url ?? string.Empty;
    }
}
