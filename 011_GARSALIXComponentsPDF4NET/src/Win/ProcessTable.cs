/*
 * Wraps a dictionary whose PDFNames.F entry holds a stream, and keeps a ProjectInvoker view of
 * that stream in step with the dictionary. The dictionary-taking constructor picks up an existing
 * stream. The FileStream setter writes a new one or stores null, so after any set the wrapper and
 * the dictionary agree.
 */
using System.IO;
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
	/// This is the internal class that may be used to work with EmbeddedFileParameters objects
	/// </summary>
	internal class ProcessTable
	{
		/// <summary>
		/// CosObject returns this same instance, so changes made through the wrapper are visible to
		/// anyone holding the dictionary.
		/// </summary>
		private PDFCosDictionary m_EmbeddedFileParamsDic;

		/// <summary>
		/// Stays null when no stream is attached.
		/// </summary>
		private ProjectInvoker m_Stream = null;

		/// <summary>
		/// Creates a new instance of EmbeddedFileParameters object.
		/// </summary>
		internal ProcessTable()
		{
			// Starts with an empty dictionary and no stream.
			m_EmbeddedFileParamsDic = new PDFCosDictionary();
		}

		/// <summary>
		/// Create a new instance of EmbeddedFileParameters object.
		/// </summary>
		/// <param name="EmbeddedFileParamsDic"></param>
		internal ProcessTable(PDFCosDictionary EmbeddedFileParamsDic)
		{
			// Wraps the given dictionary rather than building a new one.
			m_EmbeddedFileParamsDic = EmbeddedFileParamsDic;

			PDFCosStream CS = m_EmbeddedFileParamsDic[PDFNames.F] as PDFCosStream;
			
			// If the PDFNames.F entry is missing or is not a PDFCosStream, m_Stream stays null and
			// FileStream reads null.
			if(CS != null)
				m_Stream = new ProjectInvoker(CS);
		}

		/// <summary>
		/// Gets the Cos object in base.
		/// </summary>
		internal PDFCosDictionary CosObject
		{
			get
			{
				return m_EmbeddedFileParamsDic;
			}
		}

		/// <summary>
		/// Gets or sets the associated Filespec..F content stream.
		/// </summary>
		internal ProjectInvoker FileStream
		{
			get
			{
				return m_Stream;
			}
			set
			{
				// Setting null also stores null under PDFNames.F. Otherwise the stream's CosObject
				// is stored, so the dictionary mirrors m_Stream after each set.
				m_Stream = value;
				if( m_Stream != null)
					m_EmbeddedFileParamsDic[PDFNames.F] = m_Stream.CosObject;
				else
					m_EmbeddedFileParamsDic[PDFNames.F] = null;
				}
		}
	} 
}
