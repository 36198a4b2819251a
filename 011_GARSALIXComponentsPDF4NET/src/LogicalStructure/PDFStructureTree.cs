/*
 * Wraps the root dictionary of a document's logical structure tree and links it to its top-level
 * elements, id map, role map, class map and parent tree. Each assignment is written back into the
 * root dictionary. Images, forms and annotations are registered against structure elements with
 * MapObjectReference. TestPartition then numbers those objects, along with every page and nested
 * form that carries marked-content pairs, stores entries in the parent tree and advances the
 * next-key counter. The document must be set through UncheckAspect before TestPartition, since
 * neither constructor assigns it.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	public class PDFStructureTree
	{
		private Dictionary<PDFCosDictionary, PDFStructureElement> objectReferences;

		private PDFCosDictionary cosDictionary;

		private PDFFixedDocument document;

		private IPDFStructureElement structureElements;

		private PDFIdMap identifierMap;

		private MethodEventArgs parentTree;

		private PDFRoleMap roleMap;

		private PDFAttributeClassMap attributeClassMap;

		/// <summary>
		/// A new root starts with its Type, a next key of 0 and an empty parent tree already stored
		/// under ParentTree.
		/// </summary>
		public PDFStructureTree()
		{
			cosDictionary = new PDFCosDictionaryContainer();
			cosDictionary[PDFNames.Type] = PDFNames.StructTreeRoot;
			cosDictionary[PDFNames.ParentTreeNextKey] = new PDFCosNumber(0);
			parentTree = new MethodEventArgs();
			cosDictionary[PDFNames.ParentTree] = parentTree.SortEmulator;
			objectReferences = new Dictionary<PDFCosDictionary, PDFStructureElement>();
		}

		internal PDFStructureTree(PDFCosDictionary structTreeRoot, PDFFixedDocument document)
		{
			this.cosDictionary = structTreeRoot;
			this.objectReferences = new Dictionary<PDFCosDictionary, PDFStructureElement>();
			// K may hold one dictionary, loaded as a single element, or an array, loaded as a
			// collection; any other value leaves StructureElements null.
			PDFCosObject kids = structTreeRoot[PDFNames.K];
			if (kids != null)
			{
				var kidDictionary = kids as PDFCosDictionary;
				if (kidDictionary != null)
				{
					structureElements = new PDFStructureElement(kidDictionary, document);
				}
				else
				{
					var kidArray = kids as PDFCosArray;
					if (kidArray != null)
					{
						structureElements = new PDFStructureElementCollection(kidArray, document);
					}
				}
			}
			// A root without a ParentTree dictionary gets a new one written back, so TestPartition
			// always has a tree to add to.
			var parentTreeDictionary = structTreeRoot[PDFNames.ParentTree] as PDFCosDictionary;
			if (parentTreeDictionary != null)
			{
				parentTree = new MethodEventArgs(parentTreeDictionary);
			}
			else
			{
				parentTree = new MethodEventArgs();
				structTreeRoot[PDFNames.ParentTree] = parentTree.SortEmulator;
			}
			// IDTree, RoleMap and ClassMap are wrapped only when present; otherwise the matching
			// properties stay null.
			var idTreeDictionary = structTreeRoot[PDFNames.IDTree] as PDFCosDictionary;
			if (idTreeDictionary != null)
			{
				identifierMap = new PDFIdMap(idTreeDictionary, document);
			}
			var roleMapDictionary = structTreeRoot[PDFNames.RoleMap] as PDFCosDictionary;
			if (roleMapDictionary != null)
			{
				roleMap = new PDFRoleMap(roleMapDictionary);
			}
			var classMapDictionary = structTreeRoot[PDFNames.ClassMap] as PDFCosDictionary;
			if (classMapDictionary != null)
			{
				attributeClassMap = new PDFAttributeClassMap(classMapDictionary);
			}
		}

		internal PDFCosDictionary EditPath => cosDictionary;

		public IPDFStructureElement StructureElements
		{
			get { return structureElements; }
			set
			{
				// A single element goes into K directly. A collection puts its array in K and
				// hands the root dictionary to itself and to every current item, so later inserts
				// get it too. Other implementations are stored without changing K, and null clears
				// K.
				structureElements = value;
				if (structureElements != null)
				{
					var element = value as PDFStructureElement;
					if (element != null)
					{
						cosDictionary[PDFNames.K] = element.CosDictionary;
						element.OrderNetwork = cosDictionary;
						return;
					}
					var collection = value as PDFStructureElementCollection;
					if (collection != null)
					{
						cosDictionary[PDFNames.K] = collection.FormatActivity;
						collection.OrderNetwork = cosDictionary;
						for (int i = 0; i < collection.Count; i++)
						{
							collection[i].OrderNetwork = cosDictionary;
						}
					}
				}
				else
				{
					cosDictionary[PDFNames.K] = null;
				}
			}
		}

		public PDFIdMap IdentifierMap
		{
			get { return identifierMap; }
			set
			{
				identifierMap = value;
				cosDictionary[PDFNames.IDTree] = (identifierMap == null) ? null : identifierMap.FindProject;
			}
		}

		internal PDFFixedDocument UncheckAspect
		{
			get { return document; }
			set { document = value; }
		}

		internal MethodEventArgs CleanProcess => parentTree;

		internal int InsertDisk
		{
			get { return cosDictionary.PrintSolution(PDFNames.ParentTreeNextKey, 0); }
			set { cosDictionary[PDFNames.ParentTreeNextKey] = new PDFCosNumber(value); }
		}

		public PDFRoleMap RoleMap
		{
			get { return roleMap; }
			set
			{
				roleMap = value;
				cosDictionary[PDFNames.RoleMap] = (roleMap == null) ? null : roleMap.SortEmulator;
			}
		}

		public PDFAttributeClassMap AttributeClassMap
		{
			get { return attributeClassMap; }
			set
			{
				attributeClassMap = value;
				cosDictionary[PDFNames.ClassMap] = (attributeClassMap != null) ? attributeClassMap.CosDictionary : null;
			}
		}

		public void MapObjectReference(PDFImage image, PDFStructureElement structureElement)
		{
			// Keyed by the object's COS dictionary, so mapping the same object again replaces its
			// element.
			objectReferences[image.CosDictionary] = structureElement;
		}

		public void MapObjectReference(PDFFormXObject formXObject, PDFStructureElement structureElement)
		{
			objectReferences[formXObject.CosDictionary] = structureElement;
		}

		public void MapObjectReference(PDFAnnotation annotation, PDFStructureElement structureElement)
		{
			objectReferences[annotation.CosDictionary] = structureElement;
		}

		internal void TestPartition()
		{
			// Example: with a next key of 3 and two mapped objects, they get StructParent 3 and 4,
			// pages and forms start numbering at 5, and the final value is stored back through
			// InsertDisk.
			int nextKey = InsertDisk;
			foreach (KeyValuePair<PDFCosDictionary, PDFStructureElement> reference in objectReferences)
			{
				reference.Key[PDFNames.StructParent] = new PDFCosNumber(nextKey);
				parentTree.FindProject(nextKey, reference.Value.CosDictionary);
				nextKey++;
			}
			for (int i = 0; i < document.Pages.Count; i++)
			{
				BuildParentTreeEntries(document.Pages[i].CosDictionary, ref nextKey);
			}
			InsertDisk = nextKey;
		}

		private void BuildParentTreeEntries(PDFCosDictionary dictionary, ref int nextKey)
		{
			// The array under OptionsEventArgs.lastHandler is read and then removed, so a later
			// pass over the same page or form adds nothing for it again.
			var markedContent = dictionary[OptionsEventArgs.lastHandler] as PDFCosArray;
			if (markedContent != null)
			{
				dictionary[OptionsEventArgs.lastHandler] = null;
				int structParents = -1;
				// An existing StructParents number is reused; otherwise the next key is taken and
				// written, and nextKey moves on by one.
				if (dictionary[PDFNames.StructParents] == null)
				{
					structParents = nextKey++;
					dictionary[PDFNames.StructParents] = new PDFCosNumber(structParents);
				}
				else { structParents = dictionary.PrintSolution(PDFNames.StructParents, 0); }
				// Entries already in the parent tree for this number are extended rather than
				// replaced.
				var parents = parentTree.SaveConfig(structParents) as PDFCosArray ?? new PDFCosArray();
				// The array holds pairs: an even index holds a number and the next index the value
				// placed at that position, e.g. [0, a, 1, b] puts a at 0 and b at 1.
				for (int i = 0; i < markedContent.Length; i += 2)
				{
					var mcid = markedContent[i] as PDFCosNumber;
					parents.SelectMenuItem((int)mcid.Value, markedContent[i + 1], true);
				}
				parentTree.FindProject(structParents, parents);
			}
			// Form XObjects in the resources are walked the same way, sharing nextKey through ref
			// so numbering continues across pages and nested forms.
			var resources = dictionary[PDFNames.Resources] as PDFCosDictionary;
			if (resources != null)
			{
				var xObjects = resources[PDFNames.XObject] as PDFCosDictionary;
				if (xObjects != null)
				{
					var keys = xObjects.Keys;
					for (int i = 0; i < keys.Length; i++)
					{
						string key = keys[i];
						var xObject = xObjects[key] as PDFCosDictionary;
						if (xObject != null)
						{
							if (xObject.GetKeyValueAsString(PDFNames.Subtype, "") == PDFNames.Form.Value)
							{
								BuildParentTreeEntries(xObject, ref nextKey);
							}
						}
					}
				}
			}
		}
	}
}
