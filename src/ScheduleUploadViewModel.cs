/*
 * Tracks one schedule upload's state for binding. Cancel resets to no upload, Upload marks it in
 * progress, and SetUploadResult copies the final status and certificate link. Each of the three
 * updates the status and the link together.
 */
using GarteVio.Dto.Schedule;

public sealed class ScheduleUploadViewModel : NotifyPropertyChangedBase, IUploadStatus
{
    private ScheduleUploadStatus _status;
    private string _lastUploadUrl;

    public ScheduleUploadViewModel()
    {
        // Starts in the no-upload state with an empty link rather than null.
        Cancel();
    }

    public ScheduleUploadStatus Status
    {
        get => _status;
        set => SetStruct(ref _status, value, null, nameof(Status));
    }

    public string LastUploadUrl
    {
        get => _lastUploadUrl;
        set => SetReference(ref _lastUploadUrl, value, null, nameof(LastUploadUrl));
    }

    public void Cancel()
    {
        Status = ScheduleUploadStatus.NoUpload;
        LastUploadUrl = string.Empty;
    }

    public void Upload()
    {
        Status = ScheduleUploadStatus.Uploading;
        LastUploadUrl = string.Empty;
    }

    public void SetUploadResult(SolronorScheduleExecutionUploadResultDto uploadResult)
    {
        Status = uploadResult.UploadStatus;
        // A missing certificate result, or a missing link inside it, becomes an empty string.
        LastUploadUrl = uploadResult.StabilityCertificateUploadResult?.Url ?? string.Empty;
    }
}
