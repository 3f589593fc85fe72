/*
 * Six upload states in order, with Error first as the default value.
 */
namespace Preferences
{
    public enum UploadState
    {
        Error,
        
        UploadDisabled,
        
        LicenseInvalid,
        
        NoUpload,
        
        Uploading,
        
        ShowRank,
    }
}
