/*
 * Classifies schedule upload statuses: both success variants, with or without license, count as
 * successful, only Error counts as an error, and any other value is neither.
 */
using GarteVio.Dto.Schedule;

public static class ScheduleUploadStatusExtensions
{
    public static bool IsSuccessful(this ScheduleUploadStatus scheduleUploadStatus)
    {
        return scheduleUploadStatus == ScheduleUploadStatus.SuccessWithLicense
               || scheduleUploadStatus == ScheduleUploadStatus.SuccessWithoutLicense;
    }

    public static bool IsError(this ScheduleUploadStatus scheduleUploadStatus)
    {
        return scheduleUploadStatus == ScheduleUploadStatus.Error;
    }
}
