/*
 * Chooses whether renaming a field affects only its active widget or every widget.
 */
namespace GARSALIX.Components.PDF4NET.Forms
{
	public enum FieldRenameOptions
	{
		RenameActiveWidget = 0,
		RenameAllWidgets = 1
	}
}
