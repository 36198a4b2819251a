/// <summary>
/// Six log severities, ordered from Trace 0 up to Fatal 5.
/// </summary>
internal enum LogLevel
{
	Trace = 0,
	Debug = 1,
	Info = 2,
	Warn = 3,
	Error = 4,
	Fatal = 5
}
