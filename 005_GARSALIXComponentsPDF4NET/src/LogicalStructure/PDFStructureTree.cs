using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	/// <summary>
	/// Represents the root of the PDF structure tree.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The root structure element contains the highest level of the document's structure.
	/// </para>
	/// <para>
	/// The PDF structure tree root contains a dictionary called ParentTree that allows
	/// the parent structure element of each marked content, object or annotation to be found.
	/// You should add objects by calling <see cref="MapObjectReference(PDFImage, PDFStructureElement)"/>, 
	/// <see cref="MapObjectReference(PDFFormXObject, PDFStructureElement)"/> or <see cref="MapObjectReference(PDFAnnotation, PDFStructureElement)"/>.
	///  Before the document is saved these mappings are registered,
	///  which ensures that the ParentTree dictionary holds the references to parent structure elements for each marked content in the document,
	///  object or annotation.
	/// </para>
	/// </remarks>
	public class PDFStructureTree
	{
		#region Members

		/// <summary>
		/// Keyed by the cos dictionary, so mapping the same image, form or annotation twice keeps
		/// only the last structure element.
		/// </summary>
		private Dictionary<PDFCosDictionary, PDFStructureElement> mappedObjects = null;
		private PDFCosDictionary cosDictionary = null;
		private PDFFixedDocument document = null;
		private IPDFStructureElement structureElements = null;
		private PDFIdMap idMap = null;
		private ResourceScope parentTree;
		private PDFRoleMap roleMap = null;
		private PDFAttributeClassMap classMap = null;


		/// <summary>
		/// Initializes a new instance of the <see cref="PDFStructureTree"/> class.
		/// </summary>
		public PDFStructureTree()
		{
			// create structure tree dictionary
			cosDictionary = new PDFCosDictionaryContainer();
			cosDictionary[PDFNames.Type] = PDFNames.StructTreeRoot;
			// A new tree starts its parent-tree keys at 0; HideActivator advances the value as
			// keys are handed out.
			cosDictionary[PDFNames.ParentTreeNextKey] = new PDFCosNumber(0);
			this.parentTree = new ResourceScope();
			cosDictionary[PDFNames.ParentTree] = this.parentTree.CloneServer;
			mappedObjects = new Dictionary<PDFCosDictionary, PDFStructureElement>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFStructureTree"/> class based on existing <see cref="PDFCosObject"/> structures. 
		/// </summary>
		/// <param name="cosDictionary">The PDF dictionary containing the structure element.</param>
		/// <param name="document">The parent document.</param>
		internal PDFStructureTree(PDFCosDictionary cosDictionary, PDFFixedDocument document)
		{
			this.cosDictionary = cosDictionary;
			this.mappedObjects = new Dictionary<PDFCosDictionary, PDFStructureElement>();
			// K may be a single element dictionary or an array of elements; any other type leaves
			// the root empty.
			PDFCosObject kCos = cosDictionary[PDFNames.K];
			if (kCos != null)
			{
				PDFCosDictionary elementCos = kCos as PDFCosDictionary;
				if (elementCos != null)
				{
					structureElements = new PDFStructureElement(elementCos, document);
				}
				else
				{
					PDFCosArray colectionCos = kCos as PDFCosArray;
					if (colectionCos != null)
					{
						structureElements = new PDFStructureElementCollection(colectionCos, document);
					}
				}
			}
			// A loaded file without a ParentTree dictionary gets a new, empty one, so
			// HideActivator always has a parent tree to add entries to.
			PDFCosDictionary parentMap = cosDictionary[PDFNames.ParentTree] as PDFCosDictionary;
			if (parentMap != null)
			{
				this.parentTree = new ResourceScope(parentMap);
			}
			else
			{
				this.parentTree = new ResourceScope();
				cosDictionary[PDFNames.ParentTree] = this.parentTree.CloneServer;
			}
			PDFCosDictionary idMapCos = cosDictionary[PDFNames.IDTree] as PDFCosDictionary;
			if (idMapCos != null)
			{
				this.idMap = new PDFIdMap(idMapCos, document);
			}
			PDFCosDictionary roleMapCos = cosDictionary[PDFNames.RoleMap] as PDFCosDictionary;
			if (roleMapCos != null)
			{
				this.roleMap = new PDFRoleMap(roleMapCos);
			}
			PDFCosDictionary classMapCos = cosDictionary[PDFNames.ClassMap] as PDFCosDictionary;
			if (classMapCos != null)
			{
				this.classMap = new PDFAttributeClassMap(classMapCos);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the cos object ('<see cref="PDFCosDictionary"/>) for structure tree.
		/// </summary>
		internal PDFCosDictionary AddProcess
		{
			get { return cosDictionary; }
		}

		/// <summary>
		/// Gets or sets the parent document.
		/// </summary>
		internal PDFFixedDocument ConnectQueue
		{
			get { return document; }
			set { document = value; }
		}

		/// <summary>
		/// Gets or sets the root structure element(s) of the structure tree which is/are contained by
		/// <see cref="PDFStructureTree"/>. It should be either <see cref="PDFStructureElement"/> or <see cref="PDFStructureElementCollection"/>.
		/// </summary>
		public IPDFStructureElement StructureElements
		{
			get
			{
				return structureElements;
			}
			set
			{
				structureElements = value;
				if (structureElements != null)
				{
					PDFStructureElement sElement = value as PDFStructureElement;
					if (sElement != null)
					{
						// The element's dictionary itself goes into K, so changes to the element
						// are seen in the tree without copying.
						cosDictionary[PDFNames.K] = sElement.CosDictionary;
						sElement.CleanProject = cosDictionary;
						return;
					}
					PDFStructureElementCollection sCollection = value as PDFStructureElementCollection;
					if (sCollection != null)
					{
						// The collection's live array is stored, so later adds and removes update
						// K directly.
						cosDictionary[PDFNames.K] = sCollection.InsertQueue;
						sCollection.CleanProject = cosDictionary;
						// Only items present now are re-parented; items added later pick up the
						// parent through the collection's InsertItem.
						for (int i = 0; i < sCollection.Count; i++)
						{
							sCollection[i].CleanProject = cosDictionary;
						}
						return;
					}
				}
				else
				{
					// Setting null clears K; an object of any other IPDFStructureElement type is
					// kept in the field but K is left as it was.
					cosDictionary[PDFNames.K] = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the IDMap of the structure tree. 
		/// Structure elements in a structure tree can be identified by their ID attribute.
		/// This attribute should be unique within the document, and it can be used as a link
		/// anchor or as an association between a structure element in the tag tree and its
		/// corresponding marked content.
		/// </summary>
		public PDFIdMap IdentifierMap
		{
			get
			{
				return idMap;
			}
			set
			{
				idMap = value;
				this.cosDictionary[PDFNames.IDTree] = (idMap != null)?idMap.AddAddin:null;
			}
		}

		/// <summary>
		/// Gets the structure parent entries into a single dictionary, with the value for a structure parent
		/// stored using the structure parent entry as a key into the dictionary, as an optional entry in
		/// the PDF structure. 
		/// </summary>
		/// <remarks>
		/// The content stream object should hold the corresponding structure parent entry.
		/// </remarks>
		internal ResourceScope BuildTextFile
		{
			get
			{
				return parentTree;
			}
		}

		/// <summary>
		/// Gets or sets The next available free key in the structure parent tree,
		/// as required element reference PDF structure.
		/// </summary>
		internal int ConnectResource
		{
			set
			{
				cosDictionary[PDFNames.ParentTreeNextKey] = new PDFCosNumber(value);
			}
			get
			{
				// Falls back to 0 when the entry is missing, for example in a loaded tree that
				// never had one.
				return cosDictionary.RegisterWindow(PDFNames.ParentTreeNextKey, 0);
			}
		}

		/// <summary>
		/// Gets or sets the RoleMap of the structure tree.
		/// </summary>
		/// <remarks>
		/// <see cref="PDFRoleMap"/> maps element types to standard structure types.
		/// </remarks>
		public PDFRoleMap RoleMap
		{
			get
			{
				return roleMap;
			}
			set
			{
				roleMap = value;
				this.cosDictionary[PDFNames.RoleMap] = (roleMap != null) ? roleMap.CloneServer : null;
			}
		}

		/// <summary>
		/// Gets or sets the AttributeClassMap of the structure tree.
		/// </summary>
		/// <remarks>
		/// <see cref="PDFAttributeClassMap"/> maps class PDFCosName of a dictionary to attribute objects.
		/// </remarks>
		public PDFAttributeClassMap AttributeClassMap
		{
			get
			{
				return classMap;
			}
			set
			{
				classMap = value;
				this.cosDictionary[PDFNames.ClassMap] = (classMap != null) ? classMap.CosDictionary : null;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// This method maps a <paramref name="image"/> object to a <paramref name="structureElement"/> within the structure tree.
		/// </summary>
		/// <param name="image">The <see cref="PDFImage"/> which should be linked to the structure element, <paramref name="structureElement"/>. </param>
		/// <param name="structureElement"> The <see cref="PDFStructureElement"/> that contains the image object.</param>
		public void MapObjectReference(PDFImage image, PDFStructureElement structureElement)
		{
			this.mappedObjects[image.CosDictionary] = structureElement;
		}

		/// <summary>
		/// This method maps a <paramref name="formXObject"/> to a <paramref name="structureElement"/> within the structure tree.
		/// </summary>
		/// <param name="formXObject">The <see cref="PDFFormXObject"/> which should be linked to the structure element, <paramref name="structureElement"/>. </param>
		/// <param name="structureElement"> The <see cref="PDFStructureElement"/> that contains the form object.</param>
		public void MapObjectReference(PDFFormXObject formXObject, PDFStructureElement structureElement)
		{
			mappedObjects[formXObject.CosDictionary] = structureElement;
		}

		/// <summary>
		/// This method maps an <paramref name="annotation"/> to a <paramref name="structureElement"/> within the structure tree.
		/// </summary>
		/// <param name="annotation">The <see cref="PDFAnnotation"/> that should be linked to the structure element, <paramref name="structureElement"/>. </param>
		/// <param name="structureElement"> The <see cref="PDFStructureElement"/> that contains the annotation.</param>
		public void MapObjectReference(PDFAnnotation annotation, PDFStructureElement structureElement)
		{
			mappedObjects[annotation.CosDictionary] = structureElement;
		}

		/// <summary>
		/// Registers in the parent tree the mapped objects and annotations and the marked content of the document pages.
		/// </summary>
		/// <remarks>
		/// This method should be called before saving the updated document.
		/// </remarks>
		internal void HideActivator()
		{
			// Mapped objects get the first keys, then page content continues from where they stop;
			// the final value is written back as the next free key.
			int currentIndex = ConnectResource;
			foreach (KeyValuePair<PDFCosDictionary, PDFStructureElement> kvp in mappedObjects)
			{
				// Each mapped object gets its own key, e.g. with next key 5 and three objects the
				// keys are 5, 6 and 7 and the next key becomes 8.
				kvp.Key[PDFNames.StructParent] = new PDFCosNumber(currentIndex);
				//add resource:structure element to parent array 
				this.parentTree.AddAddin(currentIndex, kvp.Value.CosDictionary);
				currentIndex++;
			}
			// HideActivator relies on document being set through ConnectQueue first; it is null on
			// a new tree otherwise.
			for (int p = 0; p < this.document.Pages.Count; p++)
			{
				RegisterStructParents(document.Pages[p].CosDictionary, ref currentIndex);
			}
			//set the next index for the parent tree
			ConnectResource = currentIndex;
		}

		private void RegisterStructParents(PDFCosDictionary contentObject, ref int nextKey)
		{
			//add the structure parents array 
			PDFCosArray structArray = contentObject[ProcessService.activeManager] as PDFCosArray;
			if (structArray != null)
			{
				// The temporary array is removed from the object so it is not written out and is
				// not registered a second time on a later call.
				contentObject[ProcessService.activeManager] = null;
				int mapKey = -1;
				if (contentObject[PDFNames.StructParents] == null)
				{
					// A key is taken only when the object has no StructParents; an existing key is
					// reused and its array is merged into.
					mapKey = nextKey++;
					contentObject[PDFNames.StructParents] = new PDFCosNumber(mapKey);
				}
				else
				{
					mapKey = contentObject.RegisterWindow(PDFNames.StructParents, 0);
				}
				var cosArray = this.parentTree.OpenIcon(mapKey) as PDFCosArray;
				if (cosArray == null)
					cosArray = new PDFCosArray();
				// The temporary array holds pairs of a marked-content ID and a structure element,
				// e.g. [0, elemA, 3, elemB] puts elemA at slot 0 and elemB at slot 3.
				for (int i = 0; i < structArray.Length; i += 2)
				{
					PDFCosNumber pos = structArray[i] as PDFCosNumber;
					cosArray.JoinDockingPane((int)pos.Value, structArray[i + 1], true);
				}
				//add resource:structure element to parent array 
				this.parentTree.AddAddin(mapKey, cosArray);
			}
			PDFCosDictionary resources = contentObject[PDFNames.Resources] as PDFCosDictionary;
			if (resources != null)
			{
				PDFCosDictionary xObjDict = resources[PDFNames.XObject] as PDFCosDictionary;
				if (xObjDict != null)
				{
					string[] xiKeys = xObjDict.Keys;
					for (int i = 0; i < xiKeys.Length; ++i)
					{
						string key = xiKeys[i];
						PDFCosDictionary xObject = xObjDict[key] as PDFCosDictionary;
						if (xObject != null)
						{
							// Only form XObjects are followed, since only they have their own
							// resources and content; images are skipped.
							if (xObject.GetKeyValueAsString(PDFNames.Subtype, "") == PDFNames.Form.Value)
							{
								// Nested forms are walked recursively and take keys from the same
								// counter.
								RegisterStructParents(xObject, ref nextKey);
							}
						}
					}
				}
			}
		}

		#endregion
	}
}
