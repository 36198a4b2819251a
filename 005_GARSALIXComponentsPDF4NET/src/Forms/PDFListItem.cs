/*
 * Holds one choice item: a display name, plus the export value used for matching and for the
 * field's V entry.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;

namespace GARSALIX.Components.PDF4NET.Forms;
public class PDFListItem
{
    private string itemName;

    private string itemValue;

    public PDFListItem(string name, string value)
    {
        // The constructor accepts an empty value but not null, while the Value setter rejects
        // both. A null name becomes empty.
        if (value == null)
        {
            throw new ArgumentNullException("Value cannot be null.");
        }
        itemName = name == null ? "" : name;
        itemValue = value;
    }

    internal static PDFListItem AddAddin(string name, string value)
    {
        return new PDFListItem(name, value);
    }

    public string Name
    {
        get => itemName;
        set => itemName = value ?? "";
    }

    public string Value
    {
        get => itemValue;
        set
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("Value", "Value cannot be null or empty.");
            }
            itemValue = value;
        }
    }
}
