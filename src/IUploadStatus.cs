/*
 * Bindable upload state with Upload and Cancel actions; SetUploadResult takes a schedule execution
 * upload result DTO.
 */
using System.ComponentModel;
using GarteVio.Dto.Schedule;

public interface IUploadStatus : INotifyPropertyChanged
{
    string LastUploadUrl { get; set; }

    ScheduleUploadStatus Status { get; set; }

    void SetUploadResult(SolronorScheduleExecutionUploadResultDto result);

    void Upload();

    void Cancel();
}
