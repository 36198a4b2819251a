/*
 * Plain mutable record of short and int fields, with no logic, visible only inside its assembly.
 */
namespace byvalue
{
	internal class FontRecord
	{
		internal short Kind;

		internal short Priority;

		internal short Flags;

		internal int Cursor;

		internal short Length;

		internal short Count;

		internal short Index;

		internal short Start;

		internal short End;

		internal int Offset;
	}
}
