/// <summary>
/// Closed 0 or Open 1, so a fresh value is Closed.
/// </summary>
internal enum Gate
{
	Closed = 0,
	Open = 1
}
