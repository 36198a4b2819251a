using System;
using System.Collections.Generic;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;
namespace GARSALIX.Components.PDF4NET {
	/// <summary> A container that exposes a basic API for dictionaries that include a content stream (ie.
	/// PDF page and pattern) </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class PDFContentStreamContainer
	{
		/// <summary> Prefix used for the names of graphics state resources </summary>
		private string resourceKeyPrefix;
		/// <summary> Counter used for the names of graphics state resources </summary>
		private int nextResourceKey;
		/// <summary> The entity that is being wrapped by this container. </summary>
		protected PDFCosDictionaryContainer contentStreamContainer;
		private PDFContentStreamContainer currentHandler;

		/// <summary> Create a PDFContentStreamContainer </summary>
		/// <param name="contentStreamContainer"> The container that owns the content stream. </param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PDFContentStreamContainer( PDFCosDictionaryContainer contentStreamContainer) {
			this.contentStreamContainer= contentStreamContainer;
			// The prefix is fixed for the lifetime of the instance, and the counter starts at 0,
			// so graphics state names from one container differ only by their counter.
			this.resourceKeyPrefix = DirectoryLoader.ConnectQueue( 5);
			this.nextResourceKey= 0;
		}

		/// <summary> The container that owns the content stream. </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PDFCosDictionaryContainer ContentStreamContainer {
			get { return this.contentStreamContainer; }
			set { this.contentStreamContainer = value; }
		}

		/// <summary>
		/// Holds another container set by callers. This class only stores the reference and never
		/// reads it itself.
		/// </summary>
		internal PDFContentStreamContainer InsertTreeNode {
			get { return this.currentHandler; }
			set { this.currentHandler = value; }
		}

		internal int EnablePciture {
			get {
				int i= -1;
				// StructParent is read first and StructParents only when it is absent. The result
				// is -1 when neither key is present.
				i= this.contentStreamContainer.RegisterWindow( PDFNames.StructParent, -1);
				if (i== -1) i= this.contentStreamContainer.RegisterWindow(PDFNames.StructParents, -1);
				return i;
			}
		}

		/// <summary>
		/// Empty by default. Derived containers override these hooks.
		/// </summary>
		internal virtual void SortCommand() {
		}
		internal virtual void AddConnection() {
		}

		internal String ViewContext( PDFCosDictionary xObject) {
			PDFCosDictionary resourcesDict= this.CloneMethod();
			if (resourcesDict== null) {
				resourcesDict= new PDFCosDictionary();
				this.contentStreamContainer[ PDFNames.Resources]= resourcesDict;
			}

			PDFCosDictionary resourceDict= resourcesDict[ PDFNames.XObject] as PDFCosDictionary;
			if (resourceDict== null) {
				resourceDict= new PDFCosDictionary();
				resourcesDict[ PDFNames.XObject]= resourceDict;
			}

			String resourceId= "";
			// An object already registered is found by comparing values with ==, and its existing
			// name is returned, so repeated drawing of the same XObject keeps one entry.
			foreach( KeyValuePair<PDFCosName, PDFCosObject> resourcePair in resourceDict.DetachResource) {
				if (resourcePair.Value== xObject) {
					resourceId= resourcePair.Key.Value;
					break;
				}
			}
			// The name is the first free "/XO" followed by a number, probing from 0 up. With /XO0
			// and /XO1 taken, /XO2 is used, and gaps are filled first.
			if (resourceId.Length== 0) {
				int i= 0;
				do {
					resourceId= string.Format("/XO{0}", i);
					++i;
				} while (resourceDict[ resourceId]!= null);
				resourceDict[ resourceId]= xObject;
			}
			return resourceId;
		}

		internal String OpenAspect( PDFColorSpace colorSpace) {
			// Device colour spaces need no resource entry, so their own name is returned and the
			// Resources dictionary is left untouched.
			if (colorSpace.Type== PDFColorSpaceType.Rgb || colorSpace.Type== PDFColorSpaceType.Cmyk || colorSpace.Type== PDFColorSpaceType.Gray)
				return colorSpace.FindTreeNode;
			
			// When neither this dictionary nor any ancestor has Resources, a new one is created on
			// this dictionary itself.
			PDFCosDictionary resourcesDict= this.CloneMethod();
			if (resourcesDict== null) {
				resourcesDict= new PDFCosDictionary();
				this.contentStreamContainer[ PDFNames.Resources]= resourcesDict;
			}

			PDFCosDictionary resourceDict= resourcesDict[ PDFNames.ColorSpace] as PDFCosDictionary;
			if (resourceDict== null) {
				resourceDict= new PDFCosDictionary();
				resourcesDict[ PDFNames.ColorSpace]= resourceDict;
			}

			String resourceId= "";
			foreach( KeyValuePair<PDFCosName, PDFCosObject> resourcePair in resourceDict.DetachResource) {
				if (resourcePair.Value== colorSpace.SplitSymbol) {
					resourceId= resourcePair.Key.Value;
					break;
				}
			}
			// Names follow the same first-free probing as XObjects, with the "/CS" prefix.
			if (resourceId.Length== 0) {
				int i= 0;
				do {
					resourceId= string.Format("/CS{0}", i);
					++i;
				} while (resourceDict[ resourceId]!= null);
				resourceDict[ resourceId]= colorSpace.SplitSymbol;
			}
			return resourceId;
		}

		internal String BuildEmulator( PDFFont font) {
			PDFCosDictionary resourcesDict= this.CloneMethod();
			if (resourcesDict== null) {
				resourcesDict= new PDFCosDictionary();
				this.contentStreamContainer[ PDFNames.Resources]= resourcesDict;
			}

			PDFCosDictionary resourceDict= resourcesDict[ PDFNames.Font] as PDFCosDictionary;
			if (resourceDict== null) {
				resourceDict= new PDFCosDictionary();
				resourcesDict[ PDFNames.Font]= resourceDict;
			}

			String resourceId= "";
			foreach( KeyValuePair<PDFCosName, PDFCosObject> resourcePair in resourceDict.DetachResource) {
				if (resourcePair.Value== font.PublishDatabase) {
					resourceId= resourcePair.Key.Value;
					break;
				}
			}
			// Fonts use the first free "/F" name, from /F0 up.
			if (resourceId.Length== 0) {
				int i= 0;
				do {
					resourceId= string.Format("/F{0}", i);
					++i;
				} while (resourceDict[ resourceId]!= null);
				resourceDict[ resourceId]= font.PublishDatabase;
			}
			return resourceId;
		}

		internal String PublishDatabase( PDFExtendedGraphicState graphicState) {
			PDFCosDictionary resourcesDict= this.CloneMethod();
			if (resourcesDict== null) {
				resourcesDict= new PDFCosDictionary();
				this.contentStreamContainer[ PDFNames.Resources]= resourcesDict;
			}

			PDFCosDictionary resourceDict= resourcesDict[ PDFNames.ExtGState] as PDFCosDictionary;
			if (resourceDict== null) {
				resourceDict= new PDFCosDictionary();
				resourcesDict[ PDFNames.ExtGState]= resourceDict;
			}

			// Graphics states are never looked up for reuse: every call adds a new entry, so two
			// calls with the same state give two names. The name is "/GS", then the per-instance
			// prefix, then the counter, so the third call on a container gives the prefix followed
			// by 2.
			string resourceId= "/GS" + this.resourceKeyPrefix + this.nextResourceKey.ToString();
			resourceDict[ resourceId]= graphicState.CloneServer;
			// The counter moves only after the entry is stored, so the name just returned stays
			// unique within this container.
			++ this.nextResourceKey;
			return resourceId;
		}

		internal String DisableCondition( PDFPattern pattern) {
			PDFCosDictionary resourcesDict= this.CloneMethod();
			if (resourcesDict== null) {
				resourcesDict= new PDFCosDictionary();
				this.contentStreamContainer[ PDFNames.Resources]= resourcesDict;
			}

			PDFCosDictionary resourceDict= resourcesDict[ PDFNames.Pattern] as PDFCosDictionary;
			if (resourceDict== null) {
				resourceDict= new PDFCosDictionary();
				resourcesDict[ PDFNames.Pattern]= resourceDict;
			}

			String resourceId= "";
			foreach( KeyValuePair<PDFCosName, PDFCosObject> resourcePair in resourceDict.DetachResource) {
				if (resourcePair.Value== pattern.AddAddin) {
					resourceId= resourcePair.Key.Value;
					break;
				}
			}
			// Patterns use the first free "/PAT" name, from /PAT0 up.
			if (resourceId.Length== 0) {
				int i= 0;
				do {
					resourceId= string.Format("/PAT{0}", i);
					++i;
				} while (resourceDict[ resourceId]!= null);
				resourceDict[ resourceId]= pattern.AddAddin;
			}
			return resourceId;
		}

		internal String DisconnectConfig( PDFShading shading) {
			PDFCosDictionary resourcesDict= this.CloneMethod();
			if (resourcesDict== null) {
				resourcesDict= new PDFCosDictionary();
				this.contentStreamContainer[ PDFNames.Resources]= resourcesDict;
			}

			PDFCosDictionary resourceDict= resourcesDict[ PDFNames.Shading] as PDFCosDictionary;
			if (resourceDict== null) {
				resourceDict= new PDFCosDictionary();
				resourcesDict[ PDFNames.Shading]= resourceDict;
			}

			String resourceId= "";
			foreach( KeyValuePair<PDFCosName, PDFCosObject> resourcePair in resourceDict.DetachResource) {
				if (resourcePair.Value== shading.ClearEditor) {
					resourceId= resourcePair.Key.Value;
					break;
				}
			}
			// Shadings use the first free "/SH" name, from /SH0 up.
			if (resourceId.Length== 0) {
				int i= 0;
				do {
					resourceId= string.Format("/SH{0}", i);
					++i;
				} while (resourceDict[ resourceId]!= null);
				resourceDict[ resourceId]= shading.ClearEditor;
			}
			return resourceId;
		}

		/// <summary>
		/// Returns null by default. Derived containers that support optional content override it.
		/// </summary>
		internal virtual PDFOptionalContentGroup CopyCondition( string name) {
			return null;
		}

		/// <summary>
		/// Resources may be inherited, so when this dictionary has none the Parent chain is walked
		/// up to the first ancestor that has one. It returns null when no level has Resources. When
		/// an ancestor's dictionary is returned, the callers add their new entries to it, and every
		/// node below that ancestor sees them.
		/// </summary>
		internal PDFCosDictionary CloneMethod() {
			PDFCosDictionary resourcesDict= this.contentStreamContainer[ PDFNames.Resources] as PDFCosDictionary;
			PDFCosDictionary dict= this.contentStreamContainer;
			List<PDFCosDictionary> visited= new List<PDFCosDictionary> { dict };

			while (resourcesDict== null) {
				PDFCosDictionary parentsDict= dict[ PDFNames.Parent] as PDFCosDictionary;
				if (parentsDict== null || parentsDict== dict || visited.Exists(d => object.ReferenceEquals(d, parentsDict)))
					break;
				visited.Add(parentsDict);
				resourcesDict= parentsDict[PDFNames.Resources] as PDFCosDictionary;
				dict= parentsDict;
			}
			return resourcesDict;
		}

		/// <summary>
		/// Looks up a named resource of one category, starting at the container and following
		/// Parent links. It returns null when nothing is found.
		/// </summary>
		internal static PDFCosObject UpdateTemplate( PDFCosDictionary container, PDFCosName resourceType, PDFCosName resourceName) {
			PDFCosObject resourceObject= null;

			PDFCosDictionary resourcesDict= container[ PDFNames.Resources] as PDFCosDictionary;
			PDFCosDictionary inspectorContext= container;
			List<PDFCosDictionary> visited= new List<PDFCosDictionary> { inspectorContext };

			while (resourceObject== null) {
				PDFCosDictionary resourceDict= null;
				if (resourcesDict!= null) {
					resourceDict= resourcesDict[ resourceType] as PDFCosDictionary;

					if (resourceDict!= null)
						resourceObject= resourceDict[ resourceName];
				}
				// The walk goes up a level only when this level has no dictionary for the
				// category. If the category dictionary exists but lacks the name, the search ends
				// with null and ancestors are not consulted.
				if (resourceObject== null) {
					if (resourceDict!= null)
						break;
					
					PDFCosDictionary parentsDict= inspectorContext[ PDFNames.Parent] as PDFCosDictionary;

					// A Parent chain that returns to a dictionary already visited would loop
					// forever, so it ends the walk.
					if (parentsDict== null || parentsDict== inspectorContext || visited.Exists(d => object.ReferenceEquals(d, parentsDict)))
						break;

					inspectorContext= parentsDict;
					visited.Add(inspectorContext);
					resourcesDict= inspectorContext[ PDFNames.Resources] as PDFCosDictionary;
				}
			}
			
			return resourceObject;
		}

		/// <summary> Get the graphics state resource. This is a helper method that can be used for tagging. </summary>
		/// <param name="gsID"> The unique name for the resource. </param>
		/// <returns> The resource. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PDFCosDictionary GetGraphicsStateResource( PDFCosName gsID) {
			return UpdateTemplate( this.contentStreamContainer, PDFNames.ExtGState, gsID) as PDFCosDictionary;
		}
		/// <summary> Get the XObject resource. This is a helper method that can be used for tagging. </summary>
		/// <param name="xObjectID"> The unique name for the resource. </param>
		/// <returns> The resource. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PDFCosObject GetXObjectResource( PDFCosName xObjectID) {
			return UpdateTemplate( this.contentStreamContainer, PDFNames.XObject, xObjectID);
		}
		/// <summary> Get the font resource. This is a helper method that can be used for tagging. </summary>
		/// <param name="fontID"> The unique name for the resource. </param>
		/// <returns> The resource. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PDFCosDictionary GetFontResource( PDFCosName fontID) {
			return UpdateTemplate( this.contentStreamContainer, PDFNames.Font, fontID) as PDFCosDictionary;
		}
		/// <summary> Get the color space resource. This is a helper method that can be used for tagging. </summary>
		/// <param name="colorSpaceID"> The unique name for the resource. </param>
		/// <returns> The resource. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PDFCosObject GetColorSpaceResource( PDFCosName colorSpaceID) {
			return UpdateTemplate( this.contentStreamContainer, PDFNames.ColorSpace, colorSpaceID);
		}
		/// <summary> Get the pattern resource. This is a helper method that can be used for tagging. </summary>
		/// <param name="patternID"> The unique name for the resource. </param>
		/// <returns> The resource. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PDFCosDictionary GetPatternResource( PDFCosName patternID) {
			return UpdateTemplate( this.contentStreamContainer, PDFNames.Pattern, patternID) as PDFCosDictionary;
		}
		/// <summary> Get the shading resource. This is a helper method that can be used for tagging. </summary>
		/// <param name="shadingID"> The unique name for the resource. </param>
		/// <returns> The resource. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PDFCosDictionary GetShadingResource( PDFCosName shadingID) {
			return UpdateTemplate( this.contentStreamContainer, PDFNames.Shading, shadingID) as PDFCosDictionary;
		}


		/// <summary>
		/// Creates a mapping between the page content stream, identified by its marked
		/// content identifier (MCID), and the <see cref="PDFStructureElement"/> in the
		/// structure tree.
		/// </summary>
		/// <param name="markedContentIdentifier">The marked content identifier, MCID.</param>
		/// <param name="structureElement">The <see cref="PDFStructureElement"/> that is located within the structure tree.</param>
		public void MapMarkedContentIdentifierToStructureElement( int markedContentIdentifier,
			PDFStructureElement structureElement)
		{
			// The MCID is checked first, so a negative identifier throws even when the element is
			// also null.
			if ( markedContentIdentifier < 0)
				throw new ArgumentOutOfRangeException( "markedContentIdentifier cannot be negative.");

			if ( structureElement == null)
				throw new ArgumentNullException( "structureElement");

			// The array is created on first use. Each call appends one MCID and element pair, so
			// it grows by two entries and holds flat pairs. Repeated MCIDs are appended again
			// rather than replaced.
			PDFCosArray parentTreeArray = this.contentStreamContainer[ ProcessService.activeManager] as PDFCosArray;
			if ( parentTreeArray == null)
			{
				parentTreeArray = new PDFCosArray();
				this.contentStreamContainer[ ProcessService.activeManager] = parentTreeArray;
			}

			parentTreeArray.Add( new PDFCosNumber( markedContentIdentifier));
			parentTreeArray.Add( structureElement.CosDictionary);
		}

		/// <summary>
		/// Returns null by default. Derived containers override it.
		/// </summary>
		internal virtual double[] HideFile( double value1, double value2, double value3, double value4)
		{
			return null;
		}

	}
}
