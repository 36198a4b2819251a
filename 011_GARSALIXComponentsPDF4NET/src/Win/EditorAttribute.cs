/*
 * Walks a graph of COS objects with an explicit stack instead of recursion and returns the
 * containers it reaches. The first CloneIcon overload keeps the containers for which ProcessObject
 * succeeds with the given resources. It skips any Cos-typed container for which HideDatabase
 * returns true, and it descends only into containers it kept. The second overload records every
 * CosContainer- and Cos-typed object it reaches from this instance. ProcessPath does the same from
 * a given page, but it stops at objects whose Type entry is Page or Pages. Only Array, Dictionary,
 * Cos and CosContainer values are followed; values of any other type are ignored.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// The class is itself a dictionary container, so both CloneIcon overloads start their walk
    /// from this instance.
    /// </summary>
    internal class EditorAttribute : PDFCosDictionaryContainer
    {
        internal EditorAttribute()
        {

        }
        /// <summary>
        /// Wraps an existing dictionary, so the walks cover that dictionary's entries.
        /// </summary>
        internal EditorAttribute(PDFCosDictionary dictionary)
			: base(dictionary){}

        /// <summary>
        /// Depth-first walk. Children are pushed in enumeration order and popped in reverse, so the
        /// last child found is handled first. There is no visited set here, so whether an object
        /// reached twice is handled again depends only on what HideDatabase and ProcessObject
        /// return for it.
        /// </summary>
        internal LinkedList<ActivatorSet> CloneIcon(ResourceInfo resources)
        {
            Stack<PDFCosObject> pending = new Stack<PDFCosObject>();
            pending.Push(this);
            LinkedList<ActivatorSet> result = new LinkedList<ActivatorSet>();
            while (pending.Count > 0)
            {
                PDFCosObject current = pending.Pop();
                // The HideDatabase check applies only to Cos-typed objects. An object skipped here
                // is neither added to the result nor expanded, so nothing below it is reached
                // through it.
                if (current.Type == PDFCosObjectType.Cos)
                {
                    if ((current as PDFCosDictionaryContainer).HideDatabase(resources.ConnectTemplate))
                    {
                        continue;
                    }
                }
                switch (current.Type)
                {
                    case PDFCosObjectType.CosContainer:
                        ActivityOptions options = current as ActivityOptions;
                        // CosContainer objects are added when ProcessObject succeeds, but they are
                        // never expanded.
                        if (options.ProcessObject(resources))
                        {
                            result.AddLast(options);
                        }
                        break;
                    case PDFCosObjectType.Cos:
                        PDFCosDictionaryContainer dictionaryContainer = current as PDFCosDictionaryContainer;
                        // A Cos container's children are pushed only when ProcessObject succeeds
                        // for it. A failed container therefore cuts off its whole subtree along
                        // this path.
                        if (dictionaryContainer.ProcessObject(resources))
                        {
                            result.AddLast(dictionaryContainer);
                            foreach (KeyValuePair<PDFCosName, PDFCosObject> entry in dictionaryContainer.AttachControl)
                            {
                                current = entry.Value;
                                switch (current.Type)
                                {
                                    case PDFCosObjectType.Array:
                                    case PDFCosObjectType.CosContainer:
                                    case PDFCosObjectType.Cos:
                                    case PDFCosObjectType.Dictionary:
                                        pending.Push(current);
                                        break;
                                }
                            }
                        }
                        break;
                    // Plain dictionaries are never added to the result. They only pass their
                    // compound children on to the stack.
                    case PDFCosObjectType.Dictionary:
                        foreach (KeyValuePair<PDFCosName, PDFCosObject> entry in (current as PDFCosDictionary).AttachControl)
                        {
                            current = entry.Value;
                            switch (current.Type)
                            {
                                case PDFCosObjectType.Array:
                                case PDFCosObjectType.CosContainer:
                                case PDFCosObjectType.Cos:
                                case PDFCosObjectType.Dictionary:
                                    pending.Push(current);
                                    break;
                            }
                        }
                        break;
                    // Arrays are walked by index, and only their compound elements are pushed.
                    case PDFCosObjectType.Array:
                        PDFCosArray array = current as PDFCosArray;
                        for (int i = 0; i < array.Length; i++)
                        {
                            current = array[i];
                            switch (current.Type)
                            {
                                case PDFCosObjectType.Array:
                                case PDFCosObjectType.CosContainer:
                                case PDFCosObjectType.Cos:
                                case PDFCosObjectType.Dictionary:
                                    pending.Push(current);
                                    break;
                            }
                        }
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the dictionary as a visited set, and every value stored is true. It is keyed by
        /// every CosContainer and Cos object reached from this instance. Plain dictionaries and
        /// arrays are walked but never recorded.
        /// </summary>
        internal Dictionary<ActivatorSet, bool> CloneIcon()
        {
            Stack<PDFCosObject> pending = new Stack<PDFCosObject>();
            pending.Push(this);
            Dictionary<ActivatorSet, bool> visited = new Dictionary<ActivatorSet, bool>();
            while (pending.Count > 0)
            {
                PDFCosObject current = pending.Pop();
                switch (current.Type)
                {
                    case PDFCosObjectType.CosContainer:
                        ActivityOptions options = current as ActivityOptions;
                        // CosContainer objects are recorded once and never expanded.
                        if (!visited.ContainsKey(options))
                        {
                            visited[options] = true;
                        }
                        break;
                    case PDFCosObjectType.Cos:
                        PDFCosDictionaryContainer dictionaryContainer = current as PDFCosDictionaryContainer;
                        // This check is still needed even though children are checked before they
                        // are pushed. For example, if two keys point at the same unvisited
                        // container, both pushes pass. The first pop records and expands it, and
                        // the second pop finds it recorded and does nothing.
                        if (!visited.ContainsKey(dictionaryContainer))
                        {
                            visited[dictionaryContainer] = true;
                            string[] containerKeys = dictionaryContainer.Keys;
                            for (int i = 0; i < containerKeys.Length; i++)
                            {
                                current = dictionaryContainer[containerKeys[i]];
                                switch (current.Type)
                                {
                                    case PDFCosObjectType.Array:
                                    case PDFCosObjectType.CosContainer:
                                    case PDFCosObjectType.Dictionary:
                                        pending.Push(current);
                                        break;
                                    case PDFCosObjectType.Cos:
                                        // A Cos child that is already recorded is not pushed
                                        // again. This keeps a container that is shared by several
                                        // parents from being expanded more than once.
                                        if (!visited.ContainsKey(current as PDFCosDictionaryContainer))
                                        {
                                            pending.Push(current);
                                        }
                                        break;
                                }
                            }
                        }
                        break;
                    case PDFCosObjectType.Dictionary:
                        PDFCosDictionary dictionary = current as PDFCosDictionary;
                        string[] dictionaryKeys = dictionary.Keys;
                        for (int j = 0; j < dictionaryKeys.Length; j++)
                        {
                            current = dictionary[dictionaryKeys[j]];
                            switch (current.Type)
                            {
                                case PDFCosObjectType.Array:
                                case PDFCosObjectType.CosContainer:
                                case PDFCosObjectType.Dictionary:
                                    pending.Push(current);
                                    break;
                                case PDFCosObjectType.Cos:
                                    // The same pre-push check as in the container branch, applied
                                    // to the children of a plain dictionary.
                                    if (!visited.ContainsKey(current as PDFCosDictionaryContainer))
                                    {
                                        pending.Push(current);
                                    }
                                    break;
                            }
                        }
                        break;
                    case PDFCosObjectType.Array:
                        PDFCosArray array = current as PDFCosArray;
                        for (int k = 0; k < array.Length; k++)
                        {
                            current = array[k];
                            switch (current.Type)
                            {
                                case PDFCosObjectType.Array:
                                case PDFCosObjectType.CosContainer:
                                case PDFCosObjectType.Dictionary:
                                    pending.Push(current);
                                    break;
                                case PDFCosObjectType.Cos:
                                    // The same pre-push check, applied to the elements of an
                                    // array.
                                    if (!visited.ContainsKey(current as PDFCosDictionaryContainer))
                                    {
                                        pending.Push(current);
                                    }
                                    break;
                            }
                        }
                        break;

                }
            }
            return visited;
        }

        /// <summary>
        /// Same walk and result as the parameterless CloneIcon, but it starts from the given page
        /// dictionary. Any Cos object whose Type is Page or Pages is neither recorded nor expanded,
        /// so the walk does not continue into page or page-tree objects reached through links.
        /// </summary>
        internal Dictionary<ActivatorSet, bool> ProcessPath(PDFCosDictionary page)
        {
            Stack<PDFCosObject> pending = new Stack<PDFCosObject>();
            pending.Push(page);
            // The page's Type entry is set to null for the length of the walk, so the Page test
            // below does not stop at the root itself. At the end it is set to Page, whatever it
            // held before the call.
            page[PDFNames.Type] = null;
            Dictionary<ActivatorSet, bool> visited = new Dictionary<ActivatorSet, bool>();
            while (pending.Count > 0)
            {
                PDFCosObject current = pending.Pop();
                switch (current.Type)
                {
                    case PDFCosObjectType.CosContainer:
                        ActivityOptions options = current as ActivityOptions;
                        if (!visited.ContainsKey(options))
                        {
                            visited[options] = true;
                        }
                        break;
                    case PDFCosObjectType.Cos:
                        PDFCosDictionaryContainer dictionaryContainer = current as PDFCosDictionaryContainer;
                        // The continue inside this switch applies to the enclosing while loop, so
                        // a Page or Pages object is dropped before the visited check and before
                        // expansion.
                        switch(dictionaryContainer.CheckDrive("Type", ""))
                        {
                            case "Page":
                            case "Pages":
                                continue;
                        }
                        if (!visited.ContainsKey(dictionaryContainer))
                        {
                            visited[dictionaryContainer] = true;
                            string[] containerKeys = dictionaryContainer.Keys;
                            for (int i = 0; i < containerKeys.Length; i++)
                            {
                                current = dictionaryContainer[containerKeys[i]];
                                switch (current.Type)
                                {
                                    case PDFCosObjectType.Array:
                                    case PDFCosObjectType.CosContainer:
                                    case PDFCosObjectType.Dictionary:
                                        pending.Push(current);
                                        break;
                                    case PDFCosObjectType.Cos:
                                        if (!visited.ContainsKey(current as PDFCosDictionaryContainer))
                                        {
                                            pending.Push(current);
                                        }
                                        break;
                                }
                            }
                        }
                        break;
                    case PDFCosObjectType.Dictionary:
                        // Plain dictionaries are walked without being recorded, as in the
                        // parameterless overload.
                        PDFCosDictionary dictionary = current as PDFCosDictionary;
                        string[] dictionaryKeys = dictionary.Keys;
                        for (int j = 0; j < dictionaryKeys.Length; j++)
                        {
                            current = dictionary[dictionaryKeys[j]];
                            switch (current.Type)
                            {
                                case PDFCosObjectType.Array:
                                case PDFCosObjectType.CosContainer:
                                case PDFCosObjectType.Dictionary:
                                    pending.Push(current);
                                    break;
                                case PDFCosObjectType.Cos:
                                    if (!visited.ContainsKey(current as PDFCosDictionaryContainer))
                                    {
                                        pending.Push(current);
                                    }
                                    break;
                            }
                        }
                        break;
                    case PDFCosObjectType.Array:
                        PDFCosArray array = current as PDFCosArray;
                        for (int k = 0; k < array.Length; k++)
                        {
                            current = array[k];
                            switch (current.Type)
                            {
                                case PDFCosObjectType.Array:
                                case PDFCosObjectType.CosContainer:
                                case PDFCosObjectType.Dictionary:
                                    pending.Push(current);
                                    break;
                                case PDFCosObjectType.Cos:
                                    if (!visited.ContainsKey(current as PDFCosDictionaryContainer))
                                    {
                                        pending.Push(current);
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }
            // The page's Type entry is set to Page even if it held something else on entry.
            page[PDFNames.Type] = PDFNames.Page;
            return visited;
        }
    }
}
