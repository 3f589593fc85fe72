/*
 * Enum of result upload outcomes and the states shown to users.
 */
namespace AppUi
{
    public enum UploadStatus
    {
        Error,
        UploadDisabled,
        LicenseInvalid,
        NoUpload,
        Uploading,
        ShowRank
    }
}
