/*
 * Chooses whether removing a field drops only its active widget or every widget.
 */
namespace GARSALIX.Components.PDF4NET.Forms
{
	public enum FieldRemoveOptions
	{
		RemoveActiveWidget = 0,
		RemoveAllWidgets = 1
	}
}
