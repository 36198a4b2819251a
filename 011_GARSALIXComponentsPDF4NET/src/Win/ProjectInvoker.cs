/*
 * Presents a PDFCosStream as file content: its bytes, a content type stored under Subtype, and
 * creation and modification dates stored in a Params sub-dictionary. Writing Data encodes the
 * bytes, records their length twice and stamps the modification date. Params is created on demand
 * by whichever setter runs first. The getters fall back to an empty string or DateTime.MinValue
 * when entries are absent.
 */
using System;
using System.IO;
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
	/// This is the internal class that may be used to work with EmbeddedStream objects
	/// </summary>
	internal class ProjectInvoker
	{
		/// <summary>
		/// Every property reads and writes this stream directly; the wrapper caches nothing.
		/// </summary>
		private PDFCosStream m_EmbeddedStream;

		/// <summary>
		/// Creates a new instance of EmbeddedFile object.
		/// </summary>
		internal  ProjectInvoker()
		{
			// Starts from a new stream with no Params dictionary.
			m_EmbeddedStream = new PDFCosStream();
		}

		/// <summary>
		/// Create a new instance of EmbeddedFile object.
		/// </summary>
		/// <param name="EmbeddedStream"></param>
		internal ProjectInvoker(PDFCosStream EmbeddedStream)
		{
			m_EmbeddedStream = EmbeddedStream;
		}

		/// <summary>
		/// Gets the Cos object in base.
		/// </summary>
		internal PDFCosStream CosObject
		{
			get
			{
				return m_EmbeddedStream;
			}
		}

		/// <summary>
		/// Gets or sets the file data as byte array.
		/// </summary>
		internal byte[] Data
		{
			get
			{
				return (m_EmbeddedStream.DecodedStream as PDFBlockStream).ToArray();
			}
			set
			{
				// Null is rejected before anything changes. An empty array is accepted and
				// recorded with length 0.
				if (value == null)
					throw new ArgumentNullException(FileAttribute.GetString(418), FileAttribute.GetString(435));
				
				// The encoded bytes and the Filter entry naming FlateDecode are written together,
				// so the stored data and its declared filter change as a pair.
				m_EmbeddedStream.InternalStream = Filter.Encode(new MemoryStream(value));
				m_EmbeddedStream[PDFNames.Filter] = PDFNames.FlateDecode;

				// Both lengths use value.Length, the size before encoding. For 1000 input bytes,
				// PDFNames.DL and Size both get 1000, whatever size the encoded stream has.
				m_EmbeddedStream[PDFNames.DL] = new PDFCosNumber(value.Length);
				// An existing Params dictionary is reused so that dates already in it survive; a
				// new one is created only if it is absent.
				PDFCosDictionary embedParams = m_EmbeddedStream[PDFNames.Params] as PDFCosDictionary;
				if(embedParams == null)
				{
					embedParams = new PDFCosDictionary();
					m_EmbeddedStream[PDFNames.Params] = embedParams;
				}
				embedParams[PDFNames.Size] = new PDFCosNumber(value.Length);
				
				// Each Data write also resets the modification date to the local current time,
				// through the ModificationDate setter.
				ModificationDate = DateTime.Now;
			}
		}
		
		/// <summary>
		/// Gets or sets the MIME content type.
		/// </summary>
		internal String ContentType
		{
			get
			{
				// A missing value returns an empty string. A non-empty value has its first
				// character dropped before PDFName.Unescape.
				String type = m_EmbeddedStream.GetKeyValueAsString(FileAttribute.GetString(484), "");
				if (type.Length > 0)
					type = PDFName.Unescape(type.Substring(1));

				return type;
			}
			set
			{
				// The setter prepends FileAttribute.GetString(177) to the escaped value and stores
				// the result as a name under PDFNames.Subtype. The getter reads the key from index
				// 484 and removes one leading character.
				String name = PDFName.Escape(value);
				m_EmbeddedStream[PDFNames.Subtype] = new PDFCosName(FileAttribute.GetString(177) + name);
			}
		}


		/// <summary>
		/// Gets or sets the creation Date.
		/// </summary>
		internal DateTime CreationDate
		{
			get
			{
				// DateTime.MinValue is returned when Params is absent or the date string is empty.
				// Otherwise the string is parsed by DateUtility.ParsePDFDate.
				DateTime retVal = DateTime.MinValue;
				PDFCosDictionary embedParams = m_EmbeddedStream[PDFNames.Params] as PDFCosDictionary;
				if(embedParams!=null)
				{
					String dateStr = embedParams.GetKeyValueAsString(FileAttribute.GetString(283), "");
					if (dateStr != "")
						retVal = DateUtility.ParsePDFDate(dateStr);
				}
				return retVal;
			}
			set
			{
				// Creates Params if it is missing, then stores the value formatted by
				// DateUtility.ToPDFDate under CreationDate.
				PDFCosDictionary embedParams = m_EmbeddedStream[PDFNames.Params] as PDFCosDictionary;
				if(embedParams == null)
				{
					embedParams = new PDFCosDictionary();
					m_EmbeddedStream[PDFNames.Params] = embedParams;
				}
				embedParams[ PDFNames.CreationDate ] = new PDFCosString( DateUtility.ToPDFDate(value) );
			}
		}

		/// <summary>
		/// Gets or sets the modification Date.
		/// </summary>
		public DateTime ModificationDate
		{
			get
			{
				// Same pattern as CreationDate, reading the key from string index 310.
				DateTime retVal = DateTime.MinValue;
				PDFCosDictionary embedParams = m_EmbeddedStream[PDFNames.Params] as PDFCosDictionary;
				if(embedParams!=null)
				{
					String dateStr = embedParams.GetKeyValueAsString(FileAttribute.GetString(310), "");
					if (dateStr != "")
						retVal = DateUtility.ParsePDFDate(dateStr);
				}
				return retVal;
			}
			set
			{
				// Also reached from the Data setter, so Params may already exist here.
				PDFCosDictionary embedParams = m_EmbeddedStream[PDFNames.Params] as PDFCosDictionary;
				if(embedParams == null)
				{
					embedParams = new PDFCosDictionary();
					m_EmbeddedStream[PDFNames.Params] = embedParams;
				}
				embedParams[ PDFNames.ModDate ] = new PDFCosString( DateUtility.ToPDFDate(value) );
			}
		}
	}
}
