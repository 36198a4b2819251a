/*
 * Wraps a file specification dictionary: a file name, a description, and an optional embedded-file
 * dictionary exposed as a ProcessTable. The dictionary-taking constructor picks up an existing
 * PDFNames.EF dictionary. The EmbeddedData setter writes or clears that entry, so the wrapper and
 * the dictionary stay matched. Key and Comment fall back to empty strings when their entries are
 * missing.
 */
using System;
using System.Text;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics.Shading;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Patterns;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.Graphics.ColorSpace;
using GARSALIX.Components.PDF4NET.Graphics.State;
using GARSALIX.Components.PDF4NET.Graphics.Plugin;
using GARSALIX.Components.PDF4NET.IO;
using GARSALIX.Components.PDF4NET.Graphics.Plugin.IP.Tiff;

using GARSALIX.Components.PDF4NET.Layout;
using GARSALIX.Components.PDF4NET.Layout.Interaction.Actions;
using GARSALIX.Components.PDF4NET.Layout.Interaction.Annotations;
using GARSALIX.Components.PDF4NET.Layout.Content;
using GARSALIX.Components.PDF4NET.Layout.Content.UI;
using GARSALIX.Components.PDF4NET.Layout.Structure;
using GARSALIX.Components.PDF4NET.Layout.Structure.Attribute;
using GARSALIX.Components.PDF4NET.Layout.Structure.Element;
using GARSALIX.Components.PDF4NET.Fonts;
using GARSALIX.Components.PDF4NET.Fonts.Glyphs;
using GARSALIX.Components.PDF4NET.Fonts.Composite;
using GARSALIX.Components.PDF4NET.Fonts.Encoding;
using GARSALIX.Components.PDF4NET.Fonts.Embedding;
using GARSALIX.Components.PDF4NET.Fonts.Type1;
using GARSALIX.Components.PDF4NET.Fonts.Type3;
using GARSALIX.Components.PDF4NET.Fonts.Type0;
using GARSALIX.Components.PDF4NET.Fonts.Type1.CFF.CIDFont;
using GARSALIX.Components.PDF4NET.Fonts.Type1.CFF.CFF2;
using GARSALIX.Components.PDF4NET.Fonts.Type1.CFF.OpenType;
using GARSALIX.Components.PDF4NET.Fonts.Type1.CFF.FontType1;
using GARSALIX.Components.PDF4NET.Fonts.Type1.CFF;
using GARSALIX.Components.PDF4NET.Fonts.Type1.NFont;
using GARSALIX.Components.PDF4NET.Fonts.Type2;
using GARSALIX.Components.PDF4NET.Plugin;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.IO.Stream;
using GARSALIX.Components.PDF4NET.Core.Model.Standard;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Contents.Layer;
using GARSALIX.Components.PDF4NET.Core.Contents.Syntax;
using GARSALIX.Components.PDF4NET.Core.Resources;
using GARSALIX.Components.PDF4NET.Core.Cache;
using GARSALIX.Components.PDF4NET.Core.Text;
using GARSALIX.Components.PDF4NET.Core.Encoding;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core.Codecs;
using GARSALIX.Components.PDF4NET.Core.Model.Type0;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Core.Security.Rc4;
using GARSALIX.Components.PDF4NET.Core.Security.Aes;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// This class represents an embedded file. The file may be associated to file specification dictionary (GARSALIX.Components.PDF4NET.Layout.Structure.FileSpec), or attached,
	/// as annotation, to named object collection.
	/// </summary>
	internal class TreeNodeEditor
	{
		/// <summary>
		/// Held by reference; CosObject hands out this same instance.
		/// </summary>
		private PDFCosDictionary m_FileSpecDictionary;

		/// <summary>
		/// Null until an embedded dictionary is found in the constructor or assigned through
		/// EmbeddedData.
		/// </summary>
		private ProcessTable m_EmbeddedFileParameters = null;

		/// <summary>
		/// Creates a new instance of FileSpecInternal object.
		/// </summary>
		internal TreeNodeEditor() : this(new PDFCosDictionaryContainer())
		{
			// Runs after the chained constructor has stored the new container and found no
			// PDFNames.EF entry, so only the Type entry is added here.
			m_FileSpecDictionary[PDFNames.Type] = PDFNames.Filespec;
		}

		/// <summary>
		/// Create a new instance of FileSpecInternal object
		/// </summary>
		/// <param name="FileSpecDictionary"></param>
		internal TreeNodeEditor(PDFCosDictionary FileSpecDictionary)
		{
			m_FileSpecDictionary = FileSpecDictionary;

			// Only a dictionary value under PDFNames.EF is wrapped; any other value leaves
			// EmbeddedData null.
			PDFCosDictionary embedDic = m_FileSpecDictionary[PDFNames.EF] as PDFCosDictionary;

			if(embedDic != null)
				m_EmbeddedFileParameters = new ProcessTable(embedDic);
		}

		/// <summary>
		/// Get the Cos object in base.
		/// </summary>
		internal PDFCosDictionary CosObject
		{
			get
			{
				return m_FileSpecDictionary;
			}
		}

		/// <summary>
		/// Gets or sets the name of the file used to locate its embedded content stream
		/// </summary>
		internal String Key
		{
			get
			{
				// Reads the key from index 501 first and falls back to the key from index 14. The
				// null default tells a missing first key apart from a present empty one, which is
				// returned as it is without the fallback.
				String keyValue = m_FileSpecDictionary.GetKeyValueAsString(FileAttribute.GetString(501), null);
				if (keyValue == null)
					keyValue = m_FileSpecDictionary.GetKeyValueAsString(FileAttribute.GetString(14), "");
				return keyValue;
			}
			set
			{
				// Null and empty names are both refused with ArgumentNullException.
				if (string.IsNullOrEmpty(value))
					throw new ArgumentNullException(FileAttribute.GetString(508));

				// The same name is written under both PDFNames.F and PDFNames.UF, so either key
				// returns it.
				m_FileSpecDictionary[PDFNames.F] = new PDFCosString(value);
				m_FileSpecDictionary[PDFNames.UF] = new PDFCosString(value);
			}
		}

		/// <summary>
		/// Gets or sets the descriptive text associated with a file specification.
		/// </summary>
		internal String Comment
		{
			get
			{
				return m_FileSpecDictionary.GetKeyValueAsString(FileAttribute.GetString(525), "");
			}
			set
			{
				// Assigning null stores null under Desc instead of a string.
				if (value != null)
					m_FileSpecDictionary[PDFNames.Desc] = new PDFCosString(value);
				else
					m_FileSpecDictionary[PDFNames.Desc] = null;
			}
		}

		/// <summary>
		/// Gets or sets the embedded file data as byte buffer.
		/// </summary>
		internal ProcessTable EmbeddedData
		{
			get
			{
				return m_EmbeddedFileParameters;
			}
			set
			{
				// Stores the ProcessTable's CosObject under PDFNames.EF, or null when the value is
				// cleared, so the dictionary mirrors m_EmbeddedFileParameters.
				m_EmbeddedFileParameters = value;
				if( m_EmbeddedFileParameters != null)
					m_FileSpecDictionary[PDFNames.EF] = m_EmbeddedFileParameters.CosObject;
				else
					m_FileSpecDictionary[PDFNames.EF] = null;
			}
		}
	}
}
