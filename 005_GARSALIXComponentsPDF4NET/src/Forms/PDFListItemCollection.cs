/*
 * Keeps the list items in step with the owning field's Opt array. Each insert, replace or remove
 * writes a [Value, Name] pair at the same position, except while AddAddin is on during
 * PopulateField's load of items already read from Opt. ClearItems empties Opt even then.
 * ResolvePartition is the value lookup used by the import methods.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Forms;
public class PDFListItemCollection : Collection<PDFListItem>
{
    private PDFListField field;

    private bool isLoading;

    internal PDFListItemCollection(PDFListField field)
    {
        this.field = field;
    }

    internal bool AddAddin
    {
        get => isLoading;
        set => isLoading = value;
    }

    protected override void InsertItem(int index, PDFListItem newItem)
    {
        if (!isLoading)
        {
            // Expects Opt to hold an array; both list box constructors make sure one exists.
            PDFCosArray options = field.CleanProject[PDFNames.Opt] as PDFCosArray;
            PDFCosArray option = new();
            option.Add(new PDFCosString(newItem.Value));
            option.Add(new PDFCosString(newItem.Name));
            options.Insert(index, option);
        }
        base.InsertItem(index, newItem);
    }

    protected override void SetItem(int index, PDFListItem newItem)
    {
        if (!isLoading)
        {
            PDFCosArray options = field.CleanProject[PDFNames.Opt] as PDFCosArray;
            PDFCosArray option = new();
            option.Add(new PDFCosString(newItem.Value));
            option.Add(new PDFCosString(newItem.Name));
            options[index] = option;
        }
        base.SetItem(index, newItem);
    }

    protected override void RemoveItem(int index)
    {
        if (!isLoading)
        {
            (field.CleanProject[PDFNames.Opt] as PDFCosArray).RemoveAt(index);
        }
        base.RemoveItem(index);
    }

    protected override void ClearItems()
    {
        (field.CleanProject[PDFNames.Opt] as PDFCosArray).Clear();
        base.ClearItems();
    }

    internal int ResolvePartition(string value)
    {
        // A linear search that compares Value with ==, so the first exact match wins and -1 means
        // no item has that value.
        int result = 0;
        while (result < Count)
        {
            if (base[result].Value == value)
            {
                return result;
            }
            result++;
        }
        return -1;
    }
}
