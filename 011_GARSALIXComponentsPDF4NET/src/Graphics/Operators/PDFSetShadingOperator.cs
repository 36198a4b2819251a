using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Paint the shape and color defined by a shading.
	/// </summary>
	public class PDFSetShadingOperator : PDFContentStreamOperator
	{
		#region Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		public PDFSetShadingOperator() : base(PDFContentStreamOperatorType.SetShading)
		{
		}
		/// <summary>
		/// Constructor not initializing optional fields.
		/// </summary>
		/// <param name="shadingID">The ID of the shading.</param>
		public PDFSetShadingOperator(PDFCosName shadingID) : this(shadingID, null)
		{
		}
		/// <summary>
		/// Keeps the shading dictionary so Shading can build the object on first use; unlike the
		/// ShadingID setter, this accepts a null ID.
		/// </summary>
		internal PDFSetShadingOperator(PDFCosName aShadingID, PDFCosDictionaryContainer aShadingDict) : base(PDFContentStreamOperatorType.SetShading)
		{
			m_shadingID = aShadingID;
			m_shadingDict = aShadingDict;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The name used to retrieve this shading from the Resources.ShadingDictionary.
		/// </summary>
		/// <exception cref="ArgumentNullException">'value' is a null reference.</exception>
		public PDFCosName ShadingID
		{
			get
			{
				return m_shadingID;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(SR.GetString(SR.ARGUMENTNULL_ARGUMENTNAME, "value"));
				}
				m_shadingID = value;
			}
		}
		/// <summary>
		/// Gets the Shading instance.
		/// </summary>
		public PDFShading Shading
		{
			get
			{
				// Built once and cached. It stays null when no dictionary was given, and a null
				// result is built again on the next read.
				if (m_shading == null)
				{
					if (m_shadingDict != null)
					{
						m_shading = PDFShading.CreateShading(m_shadingDict);
					}
				}
				return m_shading;
			}
		}
		#endregion

		#region Methods
		internal override void Serialize(Stream aStream)
		{
			// With no name nothing is written, not even the operator keyword.
			if (m_shadingID != null)
			{
				PDFSerializer.SerializeName(aStream, m_shadingID.Value);
				// The operand comes first and a space separates it from the keyword, in PDF
				// postfix order.
				aStream.WriteByte((byte)' ');
				base.Serialize(aStream);
			}
		}
		#endregion

		#region Fields
		private PDFCosDictionaryContainer m_shadingDict = null;
		private PDFCosName m_shadingID = null;
		private PDFShading m_shading = null;
		#endregion
	}
}
