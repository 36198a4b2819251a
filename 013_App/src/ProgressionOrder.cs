/// <summary>
/// States from Pending -1 through Closed 4; a default value is Idle.
/// </summary>
internal enum ProgressionOrder
{
	Pending = -1,
	Idle = 0,
	Reading = 1,
	Writing = 2,
	Done = 3,
	Closed = 4
}
