/*
 * Enumerates upload states; with no explicit values, Error is zero and the default.
 */
namespace HardwareReport {
	public enum UploadStatus {
		Error,
		UploadDisabled,
		LicenseInvalid,
		NoUpload,
		Uploading,
		ShowRank,
	}
}
