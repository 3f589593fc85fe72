/*
 * Classifies upload statuses: both success variants count as successful, only Error counts as an
 * error, and any other status is neither.
 */
using GarteVio.Dto.Schedule;

public static class ScheduleUploadStatusExtensions
{
    public static bool IsSuccessful(this ScheduleUploadStatus a)
    {
        return a == ScheduleUploadStatus.SuccessWithLicense ||
               a == ScheduleUploadStatus.SuccessWithoutLicense;
    }

    public static bool IsError(this ScheduleUploadStatus a)
    {
        return a == ScheduleUploadStatus.Error;
    }
}
