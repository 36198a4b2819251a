using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Forms;
public abstract class PDFListField : PDFField
{
    /// <summary>
    /// True only after BuildWindow receives text that matches no item on an editable field; the
    /// BuildWindow getter then returns the stored value instead of an item's Value.
    /// </summary>
    protected bool isUnlistedValue;

    /// <summary>
    /// Read from bit 262144 of InsertQueue in PopulateField; it decides whether unmatched text is
    /// kept.
    /// </summary>
    protected bool edit;

    internal PDFListItemCollection generatorHeader;

    /// <summary>
    /// -1 means nothing is selected; otherwise it indexes generatorHeader.
    /// </summary>
    protected int selectedIndex;

    /// <summary>
    /// Null when nothing is selected. After the SelectedIndexes setter, its first element equals
    /// selectedIndex.
    /// </summary>
    protected int[] selectedIndexes;

    internal PDFListField(string fieldName) : base(fieldName)
    {
        edit = false;
        isUnlistedValue = false;
        generatorHeader = new PDFListItemCollection(this);
        selectedIndex = -1;
        selectedIndexes = null;
    }

    public PDFListItemCollection Items => generatorHeader;

    public bool Sort
    {
        // 524288 is the single bit 1 << 19, and the setter leaves the other InsertQueue bits
        // untouched.
        get => (InsertQueue & 524288) == 524288;
        set
        {
            int flags = InsertQueue;
            if (value)
            {
                flags |= 524288;
            }
            else
            {
                flags &= ~524288;
            }
            InsertQueue = flags;
        }
    }

    public bool CommitOnSelectionChange
    {
        // 67108864 is the single bit 1 << 26, toggled the same way as Sort.
        get => (InsertQueue & 67108864) == 67108864;
        set
        {
            int flags = InsertQueue;
            if (value)
            {
                flags |= 67108864;
            }
            else
            {
                flags &= ~67108864;
            }
            InsertQueue = flags;
        }
    }

    private int CurrentIndex
    {
        get => selectedIndex;
        set
        {
            if (selectedIndex != value)
            {
                selectedIndex = value;
                selectedIndexes = value != -1 ? new int[] { value } : null;
                base.SetFieldValue(selectedIndex != -1 ? SelectedItem.Value : null);
                for (int i = 0; i < Widgets.Count; i++)
                {
                    Widgets[i].ProcessStub();
                }
            }
        }
    }

    public int SelectedIndex
    {
        get => selectedIndex;
        set
        {
            // Valid values run from -1 to Items.Count - 1, so with 3 items a value of 3 throws.
            if (value < -1 || value >= generatorHeader.Count)
            {
                throw new ArgumentOutOfRangeException("SelectedIndex", "SelectedIndex can not be lower than -1 or greater than or equal to Items.Count");
            }
            isUnlistedValue = false;
            CurrentIndex = value;
            PDFCosArray indexArray = null;
            if (selectedIndex >= 0)
            {
                indexArray = new PDFCosArray(new double[1] { selectedIndex });
            }
            CleanProject[PDFNames.I] = indexArray;
        }
    }

    public int[] SelectedIndexes
    {
        get => selectedIndexes;
        set
        {
            isUnlistedValue = false;
            selectedIndex = -1;
            selectedIndexes = null;
            PDFCosArray indexArray = null;
            PDFCosArray valueArray = null;
            var validIndexes = new List<int>();
            int i;
            if (value != null)
            {
                Array.Sort(value);
                indexArray = new PDFCosArray();
                valueArray = new PDFCosArray();
                for (i = 0; i < value.Length; i++)
                {
                    // Out-of-range entries are dropped. For example, { 5, 1, -2 } with 3 items
                    // gives I = [1], V = [Value of item 1] and selectedIndex 1.
                    if (value[i] >= 0 && value[i] < generatorHeader.Count)
                    {
                        indexArray.Add(new PDFCosNumber(value[i]));
                        valueArray.Add(new PDFCosString(generatorHeader[value[i]].Value));
                        validIndexes.Add(value[i]);
                    }
                }
                if (indexArray.Length == 0)
                {
                    indexArray = null;
                }
                if (valueArray.Length == 0)
                {
                    valueArray = null;
                }
                if (validIndexes.Count != 0)
                {
                    selectedIndex = validIndexes[0];
                    selectedIndexes = validIndexes.ToArray();
                }
                else
                {
                    selectedIndex = -1;
                    selectedIndexes = null;
                }
            }
            CleanProject[PDFNames.I] = indexArray;
            CleanProject[PDFNames.V] = valueArray;
            for (i = 0; i < Widgets.Count; i++)
            {
                Widgets[i].ProcessStub();
            }
        }
    }

    public PDFListItem SelectedItem
    {
        get
        {
            if (selectedIndex == -1)
            {
                return null;
            }
            return generatorHeader[selectedIndex];
        }
        set
        {
            // A null item gives index -1 and clears the selection, while an item that is not in
            // the collection throws.
            int index = generatorHeader.IndexOf(value);
            if (index == -1 && value != null)
            {
                throw new ArgumentOutOfRangeException("SelectedItem", "The item does not exist in the field.");
            }
            isUnlistedValue = false;
            SelectedIndex = index;
        }
    }

    internal string BuildWindow
    {
        get
        {
            if (isUnlistedValue)
            {
                // Returns the stored unlisted text, or an empty string when it is null.
                return value?.ToString() ?? "";
            }
            if (selectedIndex == -1)
            {
                return null;
            }
            return generatorHeader[selectedIndex].Value;
        }
        set
        {
            // Writes are ignored while ReadOnly is set, which is why the import methods clear that
            // flag for their duration.
            if (ReadOnly)
            {
                return;
            }
            if (value == null)
            {
                isUnlistedValue = false;
                CurrentIndex = -1;
                return;
            }
            bool found = false;
            for (int i = 0; i < generatorHeader.Count; i++)
            {
                // The first item whose Value equals the text exactly wins, and going through
                // SelectedIndex also updates I.
                if (generatorHeader[i].Value == value)
                {
                    SelectedIndex = i;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                CurrentIndex = -1;
                // Unmatched text clears the selection and is kept as the field value only when
                // edit is on; otherwise it is dropped.
                if (edit)
                {
                    isUnlistedValue = true;
                    base.SetFieldValue(value);
                }
            }
        }
    }

    protected internal void PopulateField()
    {
        bool singleValue = true;
        string singleText = null;
        var values = new List<string>();
        var indexes = new List<int>();
        var selection = new List<int>();
        if (CleanProject[PDFNames.V] is PDFCosString { } valueString)
        {
            singleText = valueString.Value;
            values.Add(singleText);
        }
        if (CleanProject[PDFNames.V] is PDFCosArray { } valueArray)
        {
            singleValue = false;
            for (int i = 0; i < valueArray.Length; i++)
            {
                if (valueArray[i] is PDFCosString { } itemString)
                {
                    values.Add(itemString.Value);
                }
            }
        }
        if (CleanProject[PDFNames.I] is PDFCosArray { } indexArray)
        {
            singleValue = false;
            indexes.AddRange(indexArray.ExtractIcon());
        }
        if (indexes.Count != values.Count)
        {
            indexes.Clear();
        }
        edit = (InsertQueue & 262144) == 262144;
        // While AddAddin is on, the collection does not write items back into Opt, because they
        // were just read from there.
        generatorHeader.AddAddin = true;
        if (CleanProject[PDFNames.Opt] is PDFCosArray { } options)
        {
            for (int i = 0; i < options.Length; i++)
            {
                PDFListItem item = null;
                if (options.ReduceIcon(i) is PDFCosArray { } option)
                {
                    string exportValue = null;
                    string displayName = null;
                    if (option.ReduceIcon(0) is PDFCosString { } exportString)
                    {
                        exportValue = exportString.Value;
                    }
                    if (option.ReduceIcon(1) is PDFCosString { } nameString)
                    {
                        displayName = nameString.Value;
                    }
                    // A pair with only one string uses it as both export value and display name,
                    // and an entry with neither is skipped.
                    if (exportValue == null)
                    {
                        exportValue = displayName;
                    }
                    if (displayName == null)
                    {
                        displayName = exportValue;
                    }
                    if (exportValue != null && displayName != null)
                    {
                        item = new PDFListItem(displayName, exportValue);
                    }
                }
                else if (options.ReduceIcon(i) is PDFCosString { } optionString)
                {
                    item = new PDFListItem(optionString.Value, optionString.Value);
                    option = new PDFCosArray();
                    option.Add(new PDFCosString(optionString.Value));
                    option.Add(new PDFCosString(optionString.Value));
                    // Opt is rewritten here, so every entry that was read becomes a [value, name]
                    // pair.
                    options[i] = option;
                }
                if (item != null)
                {
                    generatorHeader.Add(item);
                }
            }
        }
        for (int i = 0; i < generatorHeader.Count; i++)
        {
            // For a single value, the last item whose Value equals the text becomes selectedIndex,
            // and selectedIndexes is not set here.
            if (singleValue && generatorHeader[i].Value == singleText)
            {
                selectedIndex = i;
                continue;
            }
            if (indexes.Contains(i))
            {
                selection.Add(i);
            }
            else if (values.Contains(generatorHeader[i].Value) && indexes.Count == 0)
            {
                selection.Add(i);
            }
        }
        // selection is only filled in the multi-value case, and its first entry becomes
        // selectedIndex.
        if (selection.Count > 0)
        {
            selectedIndex = selection[0];
            selectedIndexes = selection.ToArray();
        }
        generatorHeader.AddAddin = false;
    }

    protected override void SetFieldValue(object value)
    {
        // CurrentIndex does nothing when the index is already -1, so the array is also cleared
        // directly.
        if (value == null)
        {
            CurrentIndex = -1;
            selectedIndexes = null;
        }
        else if (value is int)
        {
            // An int goes through CurrentIndex, which does not write I.
            CurrentIndex = (int)value;
        }
        else if (value is int[])
        {
            SelectedIndexes = (int[])value;
        }
        else
        {
            // Any other object is matched as text through BuildWindow.
            BuildWindow = value.ToString();
        }
    }

    /// <summary>
    /// Follows the same import pattern as PDFListBoxField.ResolveContext: ReadOnly is lifted, a
    /// lone value goes through BuildWindow, and a list is mapped to the matching indexes with
    /// unmatched entries skipped.
    /// </summary>
    internal override void ChangeMemory(FdfXmlNode data)
    {
        var wasReadOnly = ReadOnly;
        ReadOnly = false;
        if (data.ClearEditor == null)
        {
            BuildWindow = data.ResolveDisk;
        }
        else
        {
            List<int> indexes = new();
            int index = -1;
            for (int i = 0; i < data.ClearEditor.Length; i++)
            {
                index = generatorHeader.ResolvePartition(data.ClearEditor[i]);
                if (index != -1)
                {
                    indexes.Add(index);
                }
            }
            if (indexes.Count > 0)
            {
                SelectedIndexes = indexes.ToArray();
            }
        }
        ReadOnly = wasReadOnly;
    }

    /// <summary>
    /// Matches each value to the first item with that Value; if none match, the selection stays
    /// unchanged.
    /// </summary>
    internal override void UnregisterDisk(string[] values)
    {
        var wasReadOnly = ReadOnly;
        ReadOnly = false;
        List<int> indexes = new();
        int index = -1;
        for (int i = 0; i < values.Length; i++)
        {
            index = generatorHeader.ResolvePartition(values[i]);
            if (index != -1)
            {
                indexes.Add(index);
            }
        }
        if (indexes.Count > 0)
        {
            SelectedIndexes = indexes.ToArray();
        }
        ReadOnly = wasReadOnly;
    }
}
