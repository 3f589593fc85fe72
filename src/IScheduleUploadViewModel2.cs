/*
 * Uploads a test execution's results asynchronously and offers CancelCloudUpload. Both the
 * IsUploading flag and the result DTO are settable.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using GarteVio.Dto.Schedule;

public interface IScheduleUploadViewModel2 : INotifyPropertyChanged
{
    Task UploadResultAsync( ITestExecution execution );
    void CancelCloudUpload();
    bool IsUploading { get; set; }
    SolronorScheduleExecutionUploadResultDto UploadResult { get; set; }
}
