/// <summary>
/// Three user-facing licence texts: one asking for a valid key, one with placeholders {0} and {1}
/// for the required and the licensed maintenance periods, and one for an expired temporary key.
/// </summary>
internal static class LicenseMessages
{
	public const string LicenseMissingMessage = "Please provide a valid license key.\nVisit https://vendor.example/jpeg2000/ for more info.";

	public const string MaintenanceMessage = "This build of Jpeg2000.Net library requires maintenance through {0}.\nYour license includes maintenance through {1}.\nPlease update your license at https://vendor.example/jpeg2000/";

	public const string ExpiredLicenseMessage = "Your temporary license key is expired.\n" + "Please replace it with permanent license key.\n" + "Сontact support@vendor.example if you have any questions.";
}
