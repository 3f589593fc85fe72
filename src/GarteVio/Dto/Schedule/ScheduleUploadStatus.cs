/*
 * Lists the seven states a schedule upload can report.
 */
namespace GarteVio.Dto.Schedule;

public enum ScheduleUploadStatus
{
    NoUpload,
    Uploading,
    Error,
    InvalidLicense,
    SuccessWithLicense,
    SuccessWithoutLicense,
    TooOld,
}
