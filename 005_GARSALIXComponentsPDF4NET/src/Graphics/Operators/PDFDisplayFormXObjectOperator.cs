using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
	/// <summary>
	/// Paints the specified XObject (Do operator for form XObject).
	/// </summary>
	public class PDFDisplayFormXObjectOperator: PDFContentStreamOperator
	{
		private PDFCosName m_formXObjectId;
		private PDFFormXObject m_formXObject;

		/// <summary>
		/// Constructs an empty operator.
		/// </summary>
		public PDFDisplayFormXObjectOperator(): base(PDFContentStreamOperatorType.DisplayXObject)
		{}

		/// <summary>
		/// Constructs a new operator.
		/// </summary>
		/// <param name="formXObjectID">Form XObject identifier.</param>
		public PDFDisplayFormXObjectOperator(PDFCosName formXObjectID): base(PDFContentStreamOperatorType.DisplayXObject)
		{
			m_formXObjectId = formXObjectID;
		}

		/// <summary>
		/// Gets or sets the form XObject identifier.
		/// </summary>
		/// <exception cref="ArgumentNullException">The value to set is an null reference.</exception>
		public PDFCosName FormXObjectID
		{
			get
			{
				return m_formXObjectId;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("FormXObjectID");
				}

				m_formXObjectId = value;
			}
		}

		/// <summary>
		/// Gets or sets the form XObject of the operator.
		/// <para>If this property is not defined FormXObjectID's form XObject is returned.
		/// If this property is set FormXObjectID is ignored.</para>
		/// </summary>
		public PDFFormXObject FormXObject
		{
			get
			{
				if (m_formXObject == null)
				{
					// The lookup runs only on first access when no form was assigned, and the
					// result is cached; it needs Context to be set, or it throws.
					bool run = true;

					// Retreive the root of the page resources dictionary
					PDFCosDictionary resourceRoot = this.Context.ContentStreamContainer;                    
					
					// Search for the resources dictionary holding the XObject, walking up the parent chain
					while (run)
					{
						// Retreive the resource dictionary
						PDFCosDictionary resourcesDictionary = resourceRoot[PDFNames.Resources] as PDFCosDictionary;

						// If the actual dictionary has no resources
						while (run && resourcesDictionary == null)
						{
							// Point to the upper level
							resourceRoot = resourceRoot[PDFNames.Parent] as PDFCosDictionary;

							// If there is no upper level
							if (resourceRoot == null)	
							{
								run = false;	// Stop the search
							}
							else
							{
								// Retreive the resource dictionary at the upper level
								resourcesDictionary = resourceRoot[PDFNames.Resources] as PDFCosDictionary;
							}
						}

						// If there a resource dictionary found
						if (resourcesDictionary != null)
						{
							// Retreive the XObject dictionary
							PDFCosDictionary xObjectsDictionary = resourcesDictionary[PDFNames.XObject] as PDFCosDictionary;

							// If the resources contain an XObject dictionary
							if (xObjectsDictionary != null)
							{
								// Retreive the XObject
								PDFCosStream cosObject = xObjectsDictionary[m_formXObjectId] as PDFCosStream;

								// If the XObject is an XObject stream
								if (cosObject != null)
								{
									// Saves the form xObject
									m_formXObject = new PDFFormXObject(cosObject);
									run = false;
								}
							}
						}

						// If the form XObject was not found at this level
						if (m_formXObject == null && resourceRoot != null)
						{
							// Retrieves the parent object
							resourceRoot = resourceRoot[PDFNames.Parent] as PDFCosDictionary;
							// When the chain ends without a match the getter returns null and the
							// next access searches again.
							run = resourceRoot != null;	// If there is no parent the search cannot continue
						}
					}
				}

				return m_formXObject;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("FormXObject");
				}

				m_formXObject = value;
			}
		}

		internal override void WriteOperator(System.IO.Stream outputStream)
		{
			// Only the ID is written; a form assigned directly is never written, so a null ID
			// suppresses the whole operator.
			if (m_formXObjectId != null)
			{
				// Writes the name of the object
				PDFSyntaxWriter.WriteString(outputStream, m_formXObjectId.Value);
				outputStream.WriteByte((byte)' ');

				// Writes the operator
				base.WriteOperator(outputStream);
			}
		}
	}
}
