using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class AssemblyInfo : PDFCosDictionaryContainer
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the AssemblyInfo class.
        /// </summary>
        internal AssemblyInfo() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AssemblyInfo class using the provided dictionary.
        /// </summary>
        /// <param name="dictionary">The source dictionary.</param>
        internal AssemblyInfo(PDFCosDictionary dictionary) : base(dictionary)
        {
        }
        #endregion
        #region Internal methods
        internal LinkedList<RegistryFactory> GetUpdatedObjects(QueueOptions saveContext)
        {
            Stack<PDFCosObject> dependentObjects = new Stack<PDFCosObject>();

            dependentObjects.Push(this);

            LinkedList<RegistryFactory> updatedElements = new LinkedList<RegistryFactory>();

            while (dependentObjects.Count > 0)
            {
                PDFCosObject obj = dependentObjects.Pop();

                if ((obj.Type == PDFCosObjectType.Cos) && (((PDFCosDictionaryContainer)obj).ViewStub(saveContext.AddProcess)))
                {
                    continue;
                }

                switch (obj.Type)
                {
                    case PDFCosObjectType.CosContainer:
                        TemplateToken iref = obj as TemplateToken;

                        if (iref.ProcessObject(saveContext))
                        {
                            updatedElements.AddLast(iref);
                        }

                        break;
                    case PDFCosObjectType.Cos:

                        PDFCosDictionaryContainer cosDictionary = obj as PDFCosDictionaryContainer;

                        if (cosDictionary.ProcessObject(saveContext))
                        {
                            updatedElements.AddLast(cosDictionary);

                            foreach (KeyValuePair<PDFCosName, PDFCosObject> kvp in cosDictionary.DetachResource)
                            {
                                obj = kvp.Value;

                                switch (obj.Type)
                                {
                                    case PDFCosObjectType.Array:
                                    case PDFCosObjectType.CosContainer:
                                    case PDFCosObjectType.Cos:
                                    case PDFCosObjectType.Dictionary:
                                        dependentObjects.Push(obj);
                                        break;
                                }
                            }
                        }
                        break;
                    case PDFCosObjectType.Dictionary:

                        PDFCosDictionary dictionary = obj as PDFCosDictionary;


                        foreach (KeyValuePair<PDFCosName, PDFCosObject> kvp in dictionary.DetachResource)
                        {
                            obj = kvp.Value;

                            switch (obj.Type)
                            {
                                case PDFCosObjectType.Array:
                                case PDFCosObjectType.CosContainer:
                                case PDFCosObjectType.Cos:
                                case PDFCosObjectType.Dictionary:
                                    dependentObjects.Push(obj);
                                    break;
                            }
                        }
                        break;
                    case PDFCosObjectType.Array:
                        PDFCosArray array = obj as PDFCosArray;

                        for (int i = 0; i < array.Length; i++)
                        {
                            obj = array[i];

                            switch (obj.Type)
                            {
                                case PDFCosObjectType.Array:
                                case PDFCosObjectType.CosContainer:
                                case PDFCosObjectType.Cos:
                                case PDFCosObjectType.Dictionary:
                                    dependentObjects.Push(obj);
                                    break;
                            }
                        }
                        break;
                }
            }

            return updatedElements;
        }

        internal Dictionary<RegistryFactory, bool> GetDependentObjects()
        {
            Stack<PDFCosObject> dependentObjects = new Stack<PDFCosObject>();

            dependentObjects.Push(this);

            Dictionary<RegistryFactory, bool> cosContainers = new Dictionary<RegistryFactory, bool>();

            while (dependentObjects.Count > 0)
            {
                PDFCosObject obj = dependentObjects.Pop();

                switch (obj.Type)
                {
                    case PDFCosObjectType.CosContainer:
                        TemplateToken iref = obj as TemplateToken;

                        if (!cosContainers.ContainsKey(iref))
                        {
                            cosContainers[iref] = true;
                        }

                        break;
                    case PDFCosObjectType.Cos:

                        PDFCosDictionaryContainer cosDictionary = obj as PDFCosDictionaryContainer;

                        if (!cosContainers.ContainsKey(cosDictionary))
                        {
                            cosContainers[cosDictionary] = true;

                            foreach (string key in cosDictionary.Keys)
                            {
                                obj = cosDictionary[key];

                                switch (obj.Type)
                                {
                                    case PDFCosObjectType.Array:
                                    case PDFCosObjectType.CosContainer:
                                    case PDFCosObjectType.Dictionary:
                                        dependentObjects.Push(obj);
                                        break;
                                    case PDFCosObjectType.Cos:
                                        if (!cosContainers.ContainsKey(obj as PDFCosDictionaryContainer))
                                        {
                                            dependentObjects.Push(obj);
                                        }
                                        break;
                                }
                            }
                        }

                        break;
                    case PDFCosObjectType.Dictionary:

                        PDFCosDictionary dictionary = obj as PDFCosDictionary;


                        foreach (string key in dictionary.Keys)
                        {
                            obj = dictionary[key];

                            switch (obj.Type)
                            {
                                case PDFCosObjectType.Array:
                                case PDFCosObjectType.CosContainer:
                                case PDFCosObjectType.Dictionary:
                                    dependentObjects.Push(obj);
                                    break;
                                case PDFCosObjectType.Cos:
                                    if (!cosContainers.ContainsKey(obj as PDFCosDictionaryContainer))
                                    {
                                        dependentObjects.Push(obj);
                                    }
                                    break;
                            }
                        }
                        break;
                    case PDFCosObjectType.Array:
                        PDFCosArray array = obj as PDFCosArray;

                        for (int i = 0; i < array.Length; i++)
                        {
                            obj = array[i];

                            switch (obj.Type)
                            {
                                case PDFCosObjectType.Array:
                                case PDFCosObjectType.CosContainer:
                                case PDFCosObjectType.Dictionary:
                                    dependentObjects.Push(obj);
                                    break;
                                case PDFCosObjectType.Cos:
                                    if (!cosContainers.ContainsKey(obj as PDFCosDictionaryContainer))
                                    {
                                        dependentObjects.Push(obj);
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }

            return cosContainers;
        }


        internal Dictionary<RegistryFactory, bool> GetDependentObjectsExcludingPages(PDFCosDictionary pages)
        {
            Stack<PDFCosObject> dependentObjects = new Stack<PDFCosObject>();

            dependentObjects.Push(pages);

            //
            // remove the Type entry of the page while walking the tree
            //
            pages[PDFNames.Type] = null;

            Dictionary<RegistryFactory, bool> cosContainers = new Dictionary<RegistryFactory, bool>();

            while (dependentObjects.Count > 0)
            {
                PDFCosObject obj = dependentObjects.Pop();

                switch (obj.Type)
                {
                    case PDFCosObjectType.CosContainer:
                        TemplateToken iref = obj as TemplateToken;

                        if (!cosContainers.ContainsKey(iref))
                        {
                            cosContainers[iref] = true;
                        }

                        break;
                    case PDFCosObjectType.Cos:

                        PDFCosDictionaryContainer cosDictionary = obj as PDFCosDictionaryContainer;

                        string type = cosDictionary.QuoteContext("/Type", "");

                        switch (type)
                        {
                            case "/Page":
                                break;
                            case "/Pages":
                                break;
                            default:
                                if (!cosContainers.ContainsKey(cosDictionary))
                                {
                                    cosContainers[cosDictionary] = true;

                                    foreach (string key in cosDictionary.Keys)
                                    {
                                        obj = cosDictionary[key];

                                        switch (obj.Type)
                                        {
                                            case PDFCosObjectType.Array:
                                            case PDFCosObjectType.CosContainer:
                                            case PDFCosObjectType.Dictionary:
                                                dependentObjects.Push(obj);
                                                break;
                                            case PDFCosObjectType.Cos:
                                                if (!cosContainers.ContainsKey(obj as PDFCosDictionaryContainer))
                                                {
                                                    dependentObjects.Push(obj);
                                                }
                                                break;
                                        }
                                    }
                                }
                                break;
                        }

                        break;
                    case PDFCosObjectType.Dictionary:

                        PDFCosDictionary dictionary = obj as PDFCosDictionary;


                        foreach (string key in dictionary.Keys)
                        {
                            obj = dictionary[key];

                            switch (obj.Type)
                            {
                                case PDFCosObjectType.Array:
                                case PDFCosObjectType.CosContainer:
                                case PDFCosObjectType.Dictionary:
                                    dependentObjects.Push(obj);
                                    break;
                                case PDFCosObjectType.Cos:
                                    if (!cosContainers.ContainsKey(obj as PDFCosDictionaryContainer))
                                    {
                                        dependentObjects.Push(obj);
                                    }
                                    break;
                            }
                        }
                        break;
                    case PDFCosObjectType.Array:
                        PDFCosArray array = obj as PDFCosArray;

                        for (int i = 0; i < array.Length; i++)
                        {
                            obj = array[i];

                            switch (obj.Type)
                            {
                                case PDFCosObjectType.Array:
                                case PDFCosObjectType.CosContainer:
                                case PDFCosObjectType.Dictionary:
                                    dependentObjects.Push(obj);
                                    break;
                                case PDFCosObjectType.Cos:
                                    if (!cosContainers.ContainsKey(obj as PDFCosDictionaryContainer))
                                    {
                                        dependentObjects.Push(obj);
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }
            pages[PDFNames.Type] = PDFNames.Page;
            return cosContainers;
        }

        #endregion
    }
}
