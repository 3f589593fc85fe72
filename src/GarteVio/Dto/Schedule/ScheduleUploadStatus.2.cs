/*
 * States a schedule upload can report, including two distinct success outcomes that differ by
 * license.
 */
namespace GarteVio.Dto.Schedule
{
    public enum ScheduleUploadStatus
    {
        NoUpload,
        Uploading,
        Error,
        InvalidLicense,
        SuccessWithLicense,
        SuccessWithoutLicense,
        TooOld
    }
}
