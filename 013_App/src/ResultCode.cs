/// <summary>
/// Results from Ok 0 through Warning and Failure to Unknown 3; Ok is the default.
/// </summary>
internal enum ResultCode
{
	Ok = 0,
	Warning = 1,
	Failure = 2,
	Unknown = 3
}
