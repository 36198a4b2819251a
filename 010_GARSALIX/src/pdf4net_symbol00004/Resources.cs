/*
 * Holds a resources dictionary as seven lists of named entries, one per category (XObject, Font,
 * ExtGState, Pattern, Shading, ColorSpace, Properties), plus a ProcSet string, and runs each
 * recursive pass of the save pipeline over the objects those entries point to. Each pass walks the
 * non-null lists in a fixed category order, calls the same step on each entry's object, and calls
 * the base step before or after the children. A null list is skipped and, when writing, leaves its
 * key out of the dictionary. Writing handles the children before this dictionary, then formats one
 * "name id 0 R" line per entry. Lookups, image replacement and cloning work on the same lists.
 */
using System;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;
using System.IO;
using System.Collections;
using System.Text;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using System.Drawing;
using System.Globalization;
using System.Drawing.Drawing2D;
using GARSALIX.Components.PDF4NET.PDFFile.PDFObjects;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
namespace pdf4net_symbol00004
{
	using ResourceEntry = global::pdf4net_symbol00006.pdf4net_symbol00005;
	using ResourceType = global::pdf4net_symbol00008.pdf4net_symbol000021;
	using XObjectResource = global::pdf4net_symbol00010.pdf4net_symbol00007;
	using FontResource = global::pdf4net_symbol00001.ac;
	using ExtGStateResource = i;
	using PatternResource = global::pdf4net_symbol00005.v;
	using ShadingResource = global::pdf4net_symbol00006.pdf4net_symbol000031;
	using ColorSpaceResource = global::pdf4net_symbol000061.a;
	using ImageData = global::pdf4net_symbol00006.pdf4net_symbol00007;
	using ImageProperties = global::pdf4net_symbol00001.pdf4net_symbol00007;
	using DecodeParameters = global::pdf4net_symbol00001.l;

	/// <summary>
	/// Resources class represents PDF Document resources.
	/// </summary>
	internal class Resources : PDFImportedObject
	{
		/// <summary>
		/// Each list holds ResourceEntry items; an entry yields both the name written as a
		/// dictionary key and the object it refers to. Null means the category is absent and every
		/// pass skips it, while a non-null empty list still produces an empty nested dictionary
		/// when written.
		/// </summary>
		private ArrayList xObjects = null;
		private ArrayList fonts = null;
		/// <summary>
		/// Written verbatim after /ProcSet; the empty-string default makes both writers omit that
		/// key.
		/// </summary>
		private string procSet = "";
		private ArrayList extGStates = null;
		private ArrayList patterns = null;
		private ArrayList shadings = null;
		private ArrayList colorSpaces = null;
		private ArrayList properties = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public Resources()
		{

			xObjects=null;
		}

		/// <summary>
		/// XObject property
		/// </summary>
		public ArrayList XObjects
		{
			// The setters store the caller's list as given, with no check of element type; the
			// casts in the passes require each element to be a ResourceEntry whose object casts to
			// that category's resource type.
			get { return xObjects; }
			set { xObjects = value; }
		}
		/// <summary>
		/// Font property
		/// </summary>
		public ArrayList Fonts
		{
			get { return fonts; }
			set { fonts = value; }
		}
		/// <summary>
		/// ProcSet property
		/// </summary>
		public string ProcSet
		{
			get { return procSet; }
			set { procSet = value; }
		}
		/// <summary>
		/// ExtGState property
		/// </summary>
		public ArrayList ExtGStates
		{
			get { return extGStates; }
			set { extGStates = value; }
		}
		/// <summary>
		/// Pattern property
		/// </summary>
		public ArrayList Patterns
		{
			get { return patterns; }
			set { patterns = value; }
		}
		/// <summary>
		/// Shading property
		/// </summary>
		public ArrayList Shadings
		{
			get { return shadings; }
			set { shadings = value; }
		}
		/// <summary>
		/// Color space property
		/// </summary>
		public ArrayList ColorSpaces
		{
			get { return colorSpaces; }
			set { colorSpaces = value; }
		}
		/// <summary>
		/// Properties
		/// </summary>
		public ArrayList Properties
		{
			get { return properties; }
			set { properties = value; }
		}
		
		/// <summary>
		/// Walks every entry object in the fixed category order, passing the same counter by
		/// reference so each object's step can update it, then runs the base step for this
		/// dictionary last.
		/// </summary>
		internal override void pdf4net_symbol00001(ref int count)
		{
			if(xObjects!=null)
			{
				for(int i = 0;i < xObjects.Count;i++)
				{
					// A failed cast here throws InvalidCastException, so this list must hold only
					// XObject resources; the same holds for each typed list below.
					XObjectResource xoi=(XObjectResource)((ResourceEntry)xObjects[i]).pdf4net_symbol00001();

					xoi.pdf4net_symbol00001(ref count);
				}
			}
			if(fonts!=null)
			{
				for(int i = 0;i < fonts.Count;i++)
				{
					FontResource ff=(FontResource)((ResourceEntry)fonts[i]).pdf4net_symbol00001();
					ff.pdf4net_symbol00001(ref count);
				}
			}
			if(extGStates!=null)
			{
				for(int i = 0;i < extGStates.Count;i++)
				{
					ExtGStateResource egsi=(ExtGStateResource)((ResourceEntry)extGStates[i]).pdf4net_symbol00001();

					egsi.pdf4net_symbol00001(ref count);
				}
			}
			if(patterns!=null)
			{
				for(int i = 0;i < patterns.Count;i++)
				{
					PatternResource pi=(PatternResource)((ResourceEntry)patterns[i]).pdf4net_symbol00001();

					pi.pdf4net_symbol00001(ref count);
				}
			}
			if(shadings!=null)
			{
				for(int i = 0;i < shadings.Count;i++)
				{
					ShadingResource si=(ShadingResource)((ResourceEntry)shadings[i]).pdf4net_symbol00001();

					si.pdf4net_symbol00001(ref count);
				}
			}
			if(colorSpaces!=null)
			{
				for(int i = 0;i < colorSpaces.Count;i++)
				{
					ColorSpaceResource csi=(ColorSpaceResource)((ResourceEntry)colorSpaces[i]).pdf4net_symbol00001();

					csi.pdf4net_symbol00001(ref count);
				}
			}
			if(properties!=null)
			{
				for(int i = 0;i < properties.Count;i++)
				{
					// The properties list is read as plain PDFImportedObject with no narrower
					// cast, so any imported object type is accepted here.
					PDFImportedObject pro = ((ResourceEntry)properties[i]).pdf4net_symbol00001();

					pro.pdf4net_symbol00001(ref count);
				}
			}
			base.pdf4net_symbol00001(ref count);	
		}
		
		/// <summary>
		/// For each entry object, calls the setter with this object's document, runs the object's
		/// step with the shared stream and counter, then calls the setter again with null. Unlike
		/// the other passes, this override does not call the base step; WriteResources makes that
		/// call after it.
		/// </summary>
		internal override void pdf4net_symbol00003(Stream stream, ref int count)
		{
			if(xObjects != null)
			{
				for(int i = 0; i < xObjects.Count;i++)
				{
					XObjectResource xObject= (XObjectResource)((ResourceEntry)xObjects[i]).pdf4net_symbol00001();
					xObject.pdf4net_symbol00006(document);
					xObject.pdf4net_symbol00003(stream, ref count);
					((PDFImportedObject)xObject).pdf4net_symbol00006((PDFDocument)null);
				}
			}
			if(fonts != null)
			{
				for(int i = 0; i < fonts.Count;i++)
				{
					FontResource font= (FontResource)((ResourceEntry)fonts[i]).pdf4net_symbol00001();
					font.pdf4net_symbol00006(document);
					font.pdf4net_symbol00003(stream, ref count);
					((PDFImportedObject)font).pdf4net_symbol00006((PDFDocument)null);
				}
			}
			if(extGStates != null)
			{
				for(int i = 0; i < extGStates.Count;i++)
				{
					ExtGStateResource egs= (ExtGStateResource)((ResourceEntry)extGStates[i]).pdf4net_symbol00001();
					egs.pdf4net_symbol00006(document);
					egs.pdf4net_symbol00003(stream, ref count);
					((PDFImportedObject)egs).pdf4net_symbol00006((PDFDocument)null);
				}
			}
			if(patterns != null)
			{
				for(int i = 0; i < patterns.Count;i++)
				{
					PatternResource pattern= (PatternResource)((ResourceEntry)patterns[i]).pdf4net_symbol00001();
					pattern.pdf4net_symbol00006(document);
					pattern.pdf4net_symbol00003(stream, ref count);
					((PDFImportedObject)pattern).pdf4net_symbol00006((PDFDocument)null);
				}
			}
			if(shadings != null)
			{
				for(int i = 0; i < shadings.Count;i++)
				{
					ShadingResource shading= (ShadingResource)((ResourceEntry)shadings[i]).pdf4net_symbol00001();
					shading.pdf4net_symbol00006(document);
					shading.pdf4net_symbol00003(stream, ref count);
					((PDFImportedObject)shading).pdf4net_symbol00006((PDFDocument)null);
				}
			}
			if(colorSpaces != null)
			{
				for(int i = 0; i < colorSpaces.Count;i++)
				{
					ColorSpaceResource cs= (ColorSpaceResource)((ResourceEntry)colorSpaces[i]).pdf4net_symbol00001();
					cs.pdf4net_symbol00006(document);
					cs.pdf4net_symbol00003(stream, ref count);
					((PDFImportedObject)cs).pdf4net_symbol00006((PDFDocument)null);
				}
			}
			if(properties != null)
			{
				for(int i = 0; i < properties.Count;i++)
				{
					PDFImportedObject pr= ((ResourceEntry)properties[i]).pdf4net_symbol00001();
					pr.pdf4net_symbol00006(document);
					pr.pdf4net_symbol00003(stream, ref count);
					pr.pdf4net_symbol00006((PDFDocument)null);
				}
			}
		}
		/// <summary>
		/// Writes this dictionary as an indirect object, children first.
		/// </summary>
		internal void WriteResources(Stream stream, ref int count)
		{
			// Skips the whole write, children included, when the object is already saved and
			// lastSaveObjectStream is this same stream; a different stream causes a full write
			// again.
			if(isObjectSaved && lastSaveObjectStream==stream)
				return;

			// The children step runs first and the base step second, so the dictionary text below
			// comes after the objects it references have been processed.
			this.pdf4net_symbol00003(stream, ref count);

			
			base.pdf4net_symbol00003(stream, ref count);
			StringBuilder sw= new StringBuilder();
			
			// The header uses objectID with generation 0; for example, id 7 gives "7 0 obj"
			// followed by "<<".
			sw.AppendFormat("{0} 0 obj\n<<\n",this.objectID);
			if(procSet!="")
				sw.AppendFormat("/ProcSet {0}\n",procSet);
			// Keys are emitted in the order ProcSet, XObject, Font, Pattern, Shading, ColorSpace,
			// Properties, ExtGState, which differs from the traversal order used by the other
			// passes.
			if(xObjects!=null)
			{
				sw.Append("/XObject <<\n");
				for (int i=0;i<xObjects.Count;i++)
				{
					// Each line pairs the entry's name with the number read from its object
					// through PDFBaseObject, as an indirect reference: an entry named /Im1 whose
					// object returns 12 writes "/Im1 12 0 R".
					sw.AppendFormat("{0} {1} 0 R\n",((ResourceEntry)xObjects[i]).pdf4net_symbol00001(),((PDFBaseObject)((ResourceEntry)xObjects[i]).pdf4net_symbol00001()).pdf4net_symbol00001());
				} 
				sw.Append(">>\n");
			}
			if(fonts!=null)
			{
				sw.Append("/Font <<\n");
				for (int i=0;i<fonts.Count;i++)
				{
					sw.AppendFormat("{0} {1} 0 R\n",((ResourceEntry)fonts[i]).pdf4net_symbol00001(),((PDFBaseObject)((ResourceEntry)fonts[i]).pdf4net_symbol00001()).pdf4net_symbol00001());
				} 
				sw.Append(">>\n");
			}
			if(patterns!=null)
			{
				sw.Append("/Pattern <<\n");
				for (int i=0;i<patterns.Count;i++)
				{
					sw.AppendFormat("{0} {1} 0 R\n",((ResourceEntry)patterns[i]).pdf4net_symbol00001(),((PDFBaseObject)((ResourceEntry)patterns[i]).pdf4net_symbol00001()).pdf4net_symbol00001());
				} 
				sw.Append(">>\n");
			}
			if(shadings!=null)
			{
				sw.Append("/Shading <<\n");
				for (int i=0;i<shadings.Count;i++)
				{
					sw.AppendFormat("{0} {1} 0 R\n",((ResourceEntry)shadings[i]).pdf4net_symbol00001(),((PDFBaseObject)((ResourceEntry)shadings[i]).pdf4net_symbol00001()).pdf4net_symbol00001());
				} 
				sw.Append(">>\n");
			}
			if(colorSpaces!=null)
			{
				sw.Append("/ColorSpace <<\n");
				for (int i=0;i<colorSpaces.Count;i++)
				{
					sw.AppendFormat("{0} {1} 0 R\n",((ResourceEntry)colorSpaces[i]).pdf4net_symbol00001(),((PDFBaseObject)((ResourceEntry)colorSpaces[i]).pdf4net_symbol00001()).pdf4net_symbol00001());
				} 
				sw.Append(">>\n");
			}
			if(properties!=null)
			{
				sw.Append("/Properties <<\n");
				for (int i=0;i<properties.Count;i++)
				{
					sw.AppendFormat("{0} {1} 0 R\n",((ResourceEntry)properties[i]).pdf4net_symbol00001(),((PDFBaseObject)((ResourceEntry)properties[i]).pdf4net_symbol00001()).pdf4net_symbol00001());
				} 
				sw.Append(">>\n");
			}
			if(extGStates!=null)
			{
				sw.Append("/ExtGState <<\n");
				for (int i=0;i<extGStates.Count;i++)
				{
					sw.AppendFormat("{0} {1} 0 R\n",((ResourceEntry)extGStates[i]).pdf4net_symbol00001(),((PDFBaseObject)((ResourceEntry)extGStates[i]).pdf4net_symbol00001()).pdf4net_symbol00001());
				} 
				sw.Append(">>\n");
			}
			// Closes the dictionary and the indirect object.
			sw.Append(">>\nendobj\n");

			this.writeStringToStream(stream,sw.ToString());
		}
		/// <summary>
		/// Calls the same step with the stream on every entry object without touching the base;
		/// ProcessResources adds the base call afterwards.
		/// </summary>
		internal override void pdf4net_symbol00004(Stream stream)
		{
			if(xObjects!=null)
			{
				for(int i = 0;i < xObjects.Count;i++)
				{
					((ResourceEntry)xObjects[i]).pdf4net_symbol00001().pdf4net_symbol00004(stream);
				}
			}
			if(fonts!=null)
			{
				for(int i = 0;i < fonts.Count;i++)
				{
					((ResourceEntry)fonts[i]).pdf4net_symbol00001().pdf4net_symbol00004(stream);
				}
			}
			if(extGStates!=null)
			{
				for(int i = 0;i < extGStates.Count;i++)
				{
					((ResourceEntry)extGStates[i]).pdf4net_symbol00001().pdf4net_symbol00004(stream);
				}
			}
			if(patterns!=null)
			{
				for(int i = 0;i < patterns.Count;i++)
				{
					((ResourceEntry)patterns[i]).pdf4net_symbol00001().pdf4net_symbol00004(stream);
				}
			}
			if(shadings!=null)
			{
				for(int i = 0;i < shadings.Count;i++)
				{
					((ResourceEntry)shadings[i]).pdf4net_symbol00001().pdf4net_symbol00004(stream);
				}
			}
			if(colorSpaces!=null)
			{
				for(int i = 0;i < colorSpaces.Count;i++)
				{
					((ResourceEntry)colorSpaces[i]).pdf4net_symbol00001().pdf4net_symbol00004(stream);
				}
			}
			if(properties!=null)
			{
				for(int i = 0;i < properties.Count;i++)
				{
					((ResourceEntry)properties[i]).pdf4net_symbol00001().pdf4net_symbol00004(stream);
				}
			}
		}
		/// <summary>
		/// Runs the children before this object's base step, matching the children-first order of
		/// WriteResources.
		/// </summary>
		internal void ProcessResources(Stream stream)
		{
			this.pdf4net_symbol00004(stream);
			base.pdf4net_symbol00004(stream);
		}
		/// <summary>
		/// Counts the entry objects for which eph returns false for this session, plus whatever
		/// each of them counts below itself. An entry for which eph returns true adds nothing and
		/// is not descended into. Example: two fonts, one returning true and one returning false
		/// whose own count returns 3, give 0 + (1 + 3) = 4.
		/// </summary>
		internal override int pdf4net_symbol00005(Guid sessionID)
		{
			int deltaCount=0;
			
			
			if(xObjects!=null)
			{
				for(int i = 0;i < xObjects.Count;i++)
				{	
					if (!((ResourceEntry)xObjects[i]).pdf4net_symbol00001().eph(sessionID))
					{
						deltaCount += 1;
						deltaCount += ((ResourceEntry)xObjects[i]).pdf4net_symbol00001().pdf4net_symbol00005(sessionID);
					}
				}
			}
			if(fonts!=null)
			{
				for(int i = 0;i < fonts.Count;i++)
				{	
				
					if (!((ResourceEntry)fonts[i]).pdf4net_symbol00001().eph(sessionID))
					{
						deltaCount +=1;
						deltaCount += ((ResourceEntry)fonts[i]).pdf4net_symbol00001().pdf4net_symbol00005(sessionID);
					}
				}
			}
			if(extGStates!=null)
			{
				for(int i = 0;i < extGStates.Count;i++)
				{
					
					if(!((ResourceEntry)extGStates[i]).pdf4net_symbol00001().eph(sessionID))
					{
						deltaCount +=1;
						deltaCount += ((ResourceEntry)extGStates[i]).pdf4net_symbol00001().pdf4net_symbol00005(sessionID);
					}
				}
			}
			if(patterns!=null)
			{
				for(int i = 0;i < patterns.Count;i++)
				{
					
					if(!((ResourceEntry)patterns[i]).pdf4net_symbol00001().eph(sessionID))
					{
						deltaCount +=1;
						deltaCount += ((ResourceEntry)patterns[i]).pdf4net_symbol00001().pdf4net_symbol00005(sessionID);
					}
				}
			}
			if(shadings!=null)
			{
				for(int i = 0;i < shadings.Count;i++)
				{
					
					if(!((ResourceEntry)shadings[i]).pdf4net_symbol00001().eph(sessionID))
					{
						deltaCount += 1;
						deltaCount += ((ResourceEntry)shadings[i]).pdf4net_symbol00001().pdf4net_symbol00005(sessionID);
					}
				}
			}
			if(colorSpaces!=null)
			{
				for(int i = 0;i < colorSpaces.Count;i++)
				{
					if(!((ResourceEntry)colorSpaces[i]).pdf4net_symbol00001().eph(sessionID))
					{
						deltaCount +=1 ;
						deltaCount += ((ResourceEntry)colorSpaces[i]).pdf4net_symbol00001().pdf4net_symbol00005(sessionID);
					}
				}
			}
			if(properties!=null)
			{
				for(int i = 0;i < properties.Count;i++)
				{
					
					if(!((ResourceEntry)properties[i]).pdf4net_symbol00001().eph(sessionID))
					{
						deltaCount += 1;
						deltaCount += ((ResourceEntry)properties[i]).pdf4net_symbol00001().pdf4net_symbol00005(sessionID);
					}
				}
			}
			// Marks this dictionary as counted. The returned total covers only its descendants,
			// not this object itself.
			isObjectCounted = true;
			return deltaCount;
		}
        
        /// <summary>
        /// Searches only the list selected by resourceType, with Image mapping to the XObject list
        /// and Property to the properties list, and returns the first entry whose name matches.
        /// Returns null for an unmatched name, a null list, or a type that has no branch here.
        /// </summary>
        internal ResourceEntry FindResource(ResourceType resourceType,string name)
		{
			if (xObjects!=null && resourceType == ResourceType.Image )
			{
				for(int i = 0;i < xObjects.Count;i++)
				{
					// Names are compared with == against the stored key, including any leading
					// slash, so callers pass the full key; the public ReplaceImage by ID adds the
					// slash itself.
					if(((ResourceEntry)xObjects[i]).pdf4net_symbol00001()==name)
						return (ResourceEntry)xObjects[i];
				}
			}

			if (fonts!=null && resourceType == ResourceType.Font  )
			{
				for(int i = 0;i < fonts.Count;i++)
				{
					if(((ResourceEntry)fonts[i]).pdf4net_symbol00001()==name)
						return (ResourceEntry)fonts[i];
				}
			}

			if(extGStates!=null && resourceType == ResourceType.ExtGState )
			{
				for(int i = 0;i < extGStates.Count;i++)
				{
					if(((ResourceEntry)extGStates[i]).pdf4net_symbol00001()==name)
						return (ResourceEntry)extGStates[i];
				}
			}

			if (patterns!=null && resourceType == ResourceType.Pattern )
			{
				for(int i = 0;i < patterns.Count;i++)
				{
					if(((ResourceEntry)patterns[i]).pdf4net_symbol00001()==name)
						return (ResourceEntry)patterns[i];
				}
			}

			if (shadings!=null && resourceType == ResourceType.Shading )
			{
				for(int i = 0;i < shadings.Count;i++)
				{
					if(((ResourceEntry)shadings[i]).pdf4net_symbol00001()==name)
						return (ResourceEntry)shadings[i];
				}
			}

			if (colorSpaces!=null && resourceType == ResourceType.ColorSpace )
			{
				for(int i = 0;i < colorSpaces.Count;i++)
				{
					if(((ResourceEntry)colorSpaces[i]).pdf4net_symbol00001()==name)
						return (ResourceEntry)colorSpaces[i];
				}
			}

			if(properties!=null && resourceType == ResourceType.Property)
			{
				for(int i = 0;i < properties.Count;i++)
				{
					if(((ResourceEntry)properties[i]).pdf4net_symbol00001()==name)
						return (ResourceEntry)properties[i];
				}
			}
            return null;
        }

		
		/// <summary>
		/// The base step runs first, then the same page id is passed to every entry object in
		/// traversal order.
		/// </summary>
		protected internal override void AssignObjectToFirstPage(int firstPageID)
		{
			base.AssignObjectToFirstPage (firstPageID);
			if(xObjects!=null)
			{
				for(int i = 0;i < xObjects.Count;i++)
				{
					((ResourceEntry)xObjects[i]).pdf4net_symbol00001().AssignObjectToFirstPage(firstPageID);
				}
			}
			if(fonts!=null)
			{
				for(int i = 0;i < fonts.Count;i++)
				{
					((ResourceEntry)fonts[i]).pdf4net_symbol00001().AssignObjectToFirstPage(firstPageID);
				}
			}
			if(extGStates!=null)
			{
				for(int i = 0;i < extGStates.Count;i++)
				{
					((ResourceEntry)extGStates[i]).pdf4net_symbol00001().AssignObjectToFirstPage(firstPageID);
				}
			}
			if(patterns!=null)
			{
				for(int i = 0;i < patterns.Count;i++)
				{
					((ResourceEntry)patterns[i]).pdf4net_symbol00001().AssignObjectToFirstPage(firstPageID);
				}
			}
			if(shadings!=null)
			{
				for(int i = 0;i < shadings.Count;i++)
				{
					((ResourceEntry)shadings[i]).pdf4net_symbol00001().AssignObjectToFirstPage(firstPageID);
				}
			}
			if(colorSpaces!=null)
			{
				for(int i = 0;i < colorSpaces.Count;i++)
				{
					((ResourceEntry)colorSpaces[i]).pdf4net_symbol00001().AssignObjectToFirstPage(firstPageID);
				}
			}
			if(properties!=null)
			{
				for(int i = 0;i < properties.Count;i++)
				{
					((ResourceEntry)properties[i]).pdf4net_symbol00001().AssignObjectToFirstPage(firstPageID);
				}
			}
		}

		/// <summary>
		/// Visits every entry object with the same session, counter and mode. Because pdfObjectID
		/// is shared by reference, the order of categories and entries decides which numbers each
		/// object receives.
		/// </summary>
		internal void AssignResourceIDs(int saveSessionID, ref long pdfObjectID,int assignMode)
		{
			if(xObjects!=null)
			{
				for(int i = 0;i < xObjects.Count;i++)
				{
					((ResourceEntry)xObjects[i]).pdf4net_symbol00001().AssignObjectID(saveSessionID, ref pdfObjectID,assignMode);
				}
			}
			if(fonts!=null)
			{
				for(int i = 0;i < fonts.Count;i++)
				{
					((ResourceEntry)fonts[i]).pdf4net_symbol00001().AssignObjectID(saveSessionID, ref pdfObjectID,assignMode);
				}
			}
			if(extGStates!=null)
			{
				for(int i = 0;i < extGStates.Count;i++)
				{
					((ResourceEntry)extGStates[i]).pdf4net_symbol00001().AssignObjectID(saveSessionID, ref pdfObjectID,assignMode);
				}
			}
			if(patterns!=null)
			{
				for(int i = 0;i < patterns.Count;i++)
				{
					((ResourceEntry)patterns[i]).pdf4net_symbol00001().AssignObjectID(saveSessionID, ref pdfObjectID,assignMode);
				}
			}
			if(shadings!=null)
			{
				for(int i = 0;i < shadings.Count;i++)
				{
					((ResourceEntry)shadings[i]).pdf4net_symbol00001().AssignObjectID(saveSessionID, ref pdfObjectID,assignMode);
				}
			}
			if(colorSpaces!=null)
			{
				for(int i = 0;i < colorSpaces.Count;i++)
				{
					((ResourceEntry)colorSpaces[i]).pdf4net_symbol00001().AssignObjectID(saveSessionID, ref pdfObjectID,assignMode);
				}
			}
			if(properties!=null)
			{
				for(int i = 0;i < properties.Count;i++)
				{
					((ResourceEntry)properties[i]).pdf4net_symbol00001().AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
				}
			}
		}
		
		/// <summary>
		/// Entry objects go through the shared counter before the base call for this dictionary, so
		/// changing this order changes the numbering.
		/// </summary>
		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID,int assignMode)
		{
			
			this.AssignResourceIDs(saveSessionID, ref pdfObjectID,assignMode);
			
			base.AssignObjectID (saveSessionID, ref pdfObjectID,assignMode);
		}

		/// <summary>
		/// Calls SaveObject on every entry object in traversal order with the same document and
		/// stream.
		/// </summary>
		internal void SaveResources(PDFDocument doc, Stream pdfStream)
		{
			if(xObjects!=null)
			{
				for(int i = 0;i < xObjects.Count;i++)
				{
					XObjectResource xoi=(XObjectResource)((ResourceEntry)xObjects[i]).pdf4net_symbol00001();
					xoi.SaveObject(doc,pdfStream);
				}
			}
			if(fonts!=null)
			{
				for(int i = 0;i < fonts.Count;i++)
				{
					FontResource ff=(FontResource)((ResourceEntry)fonts[i]).pdf4net_symbol00001();
					ff.SaveObject(doc,pdfStream);
				}
			}
			if(extGStates!=null)
			{
				for(int i = 0;i < extGStates.Count;i++)
				{
					ExtGStateResource egsi=(ExtGStateResource)((ResourceEntry)extGStates[i]).pdf4net_symbol00001();

					egsi.SaveObject(doc,pdfStream);
				}
			}
			if(patterns!=null)
			{
				for(int i = 0;i < patterns.Count;i++)
				{
					PatternResource pi=(PatternResource)((ResourceEntry)patterns[i]).pdf4net_symbol00001();

					pi.SaveObject(doc,pdfStream);
				}
			}
			if(shadings!=null)
			{
				for(int i = 0;i < shadings.Count;i++)
				{
					ShadingResource si=(ShadingResource)((ResourceEntry)shadings[i]).pdf4net_symbol00001();

					si.SaveObject(doc,pdfStream);
				}
			}
			if(colorSpaces!=null)
			{
				for(int i = 0;i < colorSpaces.Count;i++)
				{
					ColorSpaceResource csi=(ColorSpaceResource)((ResourceEntry)colorSpaces[i]).pdf4net_symbol00001();

					csi.SaveObject(doc,pdfStream);
				}
			}
			if(properties!=null)
			{
				for(int i = 0;i < properties.Count;i++)
				{
					PDFImportedObject pro = ((ResourceEntry)properties[i]).pdf4net_symbol00001();
					pro.SaveObject(doc,pdfStream);
				}
			}
		}

		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			// Returns without writing anything when IsSaved reports true for the value the
			// document supplies, so repeated calls for that value write the dictionary once.
			if (IsSaved(doc.pdf4net_symbol00001()) == true)
				return;
			// Children are saved before the base step and before this dictionary's text, the same
			// order used by WriteResources.
			this.SaveResources(doc,pdfStream);
			base.SaveObject (doc,pdfStream);
			StringBuilder sw= new StringBuilder();
			sw.AppendFormat("{0} 0 obj\n<<\n",this.objectID);
			if(this.procSet!="")
				sw.AppendFormat("/ProcSet {0}\n",this.procSet);
			if(this.xObjects!=null)
			{
				sw.Append("/XObject <<\n");
				for (int i=0;i<this.xObjects.Count;i++)
				{
					sw.AppendFormat("{0} {1} 0 R\n",((ResourceEntry)xObjects[i]).pdf4net_symbol00001(),((PDFBaseObject)((ResourceEntry)xObjects[i]).pdf4net_symbol00001()).pdf4net_symbol00001());
				} 
				sw.Append(">>\n");
			}
			if(this.fonts!=null)
			{
				sw.Append("/Font <<\n");
				for (int i=0;i<this.fonts.Count;i++)
				{
					sw.AppendFormat("{0} {1} 0 R\n",((ResourceEntry)fonts[i]).pdf4net_symbol00001(),((PDFBaseObject)((ResourceEntry)fonts[i]).pdf4net_symbol00001()).pdf4net_symbol00001());
				} 
				sw.Append(">>\n");
			}
			if(this.patterns!=null)
			{
				sw.Append("/Pattern <<\n");
				for (int i=0;i<this.patterns.Count;i++)
				{
					sw.AppendFormat("{0} {1} 0 R\n",((ResourceEntry)patterns[i]).pdf4net_symbol00001(),((PDFBaseObject)((ResourceEntry)patterns[i]).pdf4net_symbol00001()).pdf4net_symbol00001());
				} 
				sw.Append(">>\n");
			}
			if(this.shadings!=null)
			{
				sw.Append("/Shading <<\n");
				for (int i=0;i<this.shadings.Count;i++)
				{
					sw.AppendFormat("{0} {1} 0 R\n",((ResourceEntry)shadings[i]).pdf4net_symbol00001(),((PDFBaseObject)((ResourceEntry)shadings[i]).pdf4net_symbol00001()).pdf4net_symbol00001());
				} 
				sw.Append(">>\n");
			}
			if(this.colorSpaces!=null)
			{
				sw.Append("/ColorSpace <<\n");
				for (int i=0;i<this.colorSpaces.Count;i++)
				{
					sw.AppendFormat("{0} {1} 0 R\n",((ResourceEntry)colorSpaces[i]).pdf4net_symbol00001(),((PDFBaseObject)((ResourceEntry)colorSpaces[i]).pdf4net_symbol00001()).pdf4net_symbol00001());
				} 
				sw.Append(">>\n");
			}
			if(this.properties!=null)
			{
				sw.Append("/Properties <<\n");
				for (int i=0;i<this.properties.Count;i++)
				{
					sw.AppendFormat("{0} {1} 0 R\n",((ResourceEntry)properties[i]).pdf4net_symbol00001(),((PDFBaseObject)((ResourceEntry)properties[i]).pdf4net_symbol00001()).pdf4net_symbol00001());
				} 
				sw.Append(">>\n");
			}
			if(this.extGStates!=null)
			{
				sw.Append("/ExtGState <<\n");
				for (int i=0;i<this.extGStates.Count;i++)
				{
					sw.AppendFormat("{0} {1} 0 R\n",((ResourceEntry)extGStates[i]).pdf4net_symbol00001(),((PDFBaseObject)((ResourceEntry)extGStates[i]).pdf4net_symbol00001()).pdf4net_symbol00001());
				} 
				sw.Append(">>\n");
			}
			sw.Append(">>\nendobj\n");

			// Stream positions taken around the write give this object's byte length; for example,
			// 1000 before and 1085 after passes 85 to the document together with objectID.
			long length1=pdfStream.Position;
			this.WriteObjectToStream(pdfStream,sw);
			long length2=pdfStream.Position;
			doc.pdf4net_symbol00001(this.objectID,length2-length1);
		}

        /// <summary>
        /// Looks up the image by name, adding the slash used in stored keys, so "Im0" searches for
        /// "/Im0". An unknown name throws ArgumentOutOfRangeException carrying imageID.
        /// </summary>
        internal void ReplaceImage(string imageID, PDFImage image,ColorSpace colorSpace)
        {
			ResourceEntry iov = FindResource(ResourceType.Image, "/"+imageID);
			if (iov == null)
				throw new ArgumentOutOfRangeException("imageID", imageID, "Image can not be found in resources dictionary.");
			ReplaceImage(iov.pdf4net_symbol00001() as XObjectResource, image,colorSpace);
        }
        /// <summary>
        /// Accepts indices from 0 to Count - 1 of the XObject list. A null list, an index outside
        /// that range, or an element that is not a ResourceEntry each throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal void ReplaceImage(int imageIndex,PDFImage image,ColorSpace colorSpace)
        {
			ResourceEntry iov = null;
			if (xObjects != null && imageIndex >= 0 && imageIndex < xObjects.Count)
				iov = xObjects[imageIndex] as ResourceEntry;
			if (iov == null)
				throw new ArgumentOutOfRangeException("imageIndex", imageIndex, "Image index is out of range.");
			ReplaceImage(iov.pdf4net_symbol00001() as XObjectResource, image,colorSpace);
        }

		/// <summary>
		/// Updates the existing XObject in place from the new image. It takes the image's data,
		/// derives properties for the requested color space, and copies them into the XObject. It
		/// also replaces the XObject's color space resource with a new one and, when one property
		/// string is non-empty, replaces its decode parameter list.
		/// </summary>
		private void ReplaceImage(XObjectResource imageXObject,PDFImage image,ColorSpace colorSpace)
		{
			ImageData img=image.fce();
			ImageProperties imgProp=img.pdf4net_symbol00001(colorSpace);
			imageXObject.pdf4net_symbol00002(imgProp.pdf4net_symbol00001());
			imageXObject.pdf4net_symbol00006(imgProp.pdf4net_symbol00002());
			imageXObject.pdf4net_symbol00009(imgProp.pdf4net_symbol00001());
			imageXObject.ahs(imgProp.pdf4net_symbol00003());
			// The value is formatted with the invariant culture and lower-cased, so the result
			// does not depend on the current culture.
			imageXObject.pdf4net_symbol00008(imgProp.pdf4net_symbol00001().ToString(CultureInfo.InvariantCulture).ToLower());
			// A new color space resource replaces whatever the XObject held, and then receives a
			// value taken from the image properties.
			imageXObject.pdf4net_symbol00002(new ColorSpaceResource());
			imageXObject.pdf4net_symbol00002().pdf4net_symbol00001(imgProp.pdf4net_symbol00004());
			imageXObject.ahs(imgProp.pdf4net_symbol00002());
			// An empty string leaves the XObject's decode parameter list unchanged.
			if (imgProp.pdf4net_symbol00005().Length > 0)
			{
				int id=imgProp.pdf4net_symbol00005().IndexOf("BlackIs1");
				// IndexOf gives the position of the B. "BlackIs1" is 8 characters, so id + 9 skips
				// the name and one separator and lands on the value's first letter: "BlackIs1
				// true" gives 't' and true, while "BlackIs1 false" gives 'f' and false.
				bool val= (imgProp.pdf4net_symbol00005()[id+9]=='t');
				// A fresh list holding only this single parameter set replaces any earlier list.
				imageXObject.pdf4net_symbol00002(new ArrayList());
				DecodeParameters dp=new DecodeParameters();
				dp.pdf4net_symbol00008(imgProp.pdf4net_symbol00001());
				dp.pdf4net_symbol000011(imgProp.pdf4net_symbol00002());
				dp.pdf4net_symbol00010(-1);
				dp.pdf4net_symbol00008(val ? "true" : "false");
				imageXObject.pdf4net_symbol00002().Add(dp);
			}
			imageXObject.pdf4net_symbol00002(imgProp.pdf4net_symbol00001());
		}


		/// <summary>
		/// Builds a new Resources whose lists are new ArrayLists of new entries. Null lists stay
		/// null in the copy, and ProcSet is assigned as is. Only these fields are set, so every
		/// other field keeps the state of a freshly constructed object.
		/// </summary>
		internal Resources CloneResources()
		{
			Resources res=new Resources();
			if(this.xObjects!=null)
			{
                res.XObjects = this.CloneEntries(xObjects);
			}
			if(this.fonts!=null)
			{
                res.Fonts = this.CloneEntries(fonts);
			}
			if(this.extGStates!=null)
			{
                res.ExtGStates = this.CloneEntries(extGStates);
			}
			if(this.patterns!=null)
			{
                res.Patterns = this.CloneEntries(patterns);
			}
			if(this.shadings!=null)
			{
                res.Shadings = this.CloneEntries(shadings);
			}
			if(this.colorSpaces!=null)
			{
                res.ColorSpaces = this.CloneEntries(colorSpaces);
			}
			if(this.properties!=null)
			{
                res.Properties = this.CloneEntries(properties);
			}
			
			res.ProcSet = procSet;
			return res;
		}
		/// <summary>
		/// Creates one ResourceEntry per source entry, keeping list order, and sets on it the two
		/// values read from the source. Every element must be a ResourceEntry; any other element
		/// makes src null, and the first read from it throws.
		/// </summary>
		private ArrayList CloneEntries(ArrayList entries)
		{
			ArrayList res=new ArrayList();

			for(int i=0;i<entries.Count;i++)
			{
				ResourceEntry src=entries[i] as ResourceEntry;
				ResourceEntry dst=new ResourceEntry();
				dst.pdf4net_symbol00001(src.pdf4net_symbol00001());
				dst.pdf4net_symbol00001(src.pdf4net_symbol00001());
				res.Add(dst);
			}
			return res;
		}
	}
}
