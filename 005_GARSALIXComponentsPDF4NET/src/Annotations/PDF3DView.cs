using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// Class defining a 3D view inside a 3D annotation.
	/// </summary>
	public class PDF3DView 
	{
		private PDFCosDictionary _dictionary;
		private PDF3DProjection _projection;
		private PDF3DBackground _background;
		private PDF3DRenderMode _renderMode;
		private PDF3DLightingScheme _lightingScheme;
		private PDF3DCrossSectionCollection _crossSectionCollection;
		private PDF3DNodeCollection _nodeCollection;

		/// <summary>
		/// Creates a new instance of the class.
		/// </summary>
		public PDF3DView() 
		{
			// The dictionary is created here and tagged as a 3D view, so a view built with this
			// constructor starts with no name, matrix or sub-dictionaries.
			_dictionary = new PDFCosDictionaryContainer();
			_dictionary[PDFNames.Type] = PDFNames._3DView;
			_crossSectionCollection = new PDF3DCrossSectionCollection(_dictionary);
			_nodeCollection = new PDF3DNodeCollection(_dictionary);
		}

		/// <summary>
		/// Wraps a dictionary that already exists, so the wrappers below are built only for entries
		/// that are present and are dictionaries; any other value leaves the property null.
		/// </summary>
		internal PDF3DView(PDFCosDictionary dictionary)
		{
			_dictionary = dictionary;
			_crossSectionCollection = new PDF3DCrossSectionCollection(_dictionary);
			_nodeCollection = new PDF3DNodeCollection(_dictionary);

			PDFCosDictionary projection = _dictionary[PDFNames.P] as PDFCosDictionary;
			if (projection != null)
			{
				_projection = new PDF3DProjection(projection);
			}
			PDFCosDictionary background = _dictionary[PDFNames.BG] as PDFCosDictionary;
			if (background != null)
			{
				_background = new PDF3DBackground(background);
			}
			PDFCosDictionary renderMode = _dictionary[PDFNames.RM] as PDFCosDictionary;
			if (renderMode != null)
			{
				_renderMode = new PDF3DRenderMode(renderMode);
			}
			PDFCosDictionary lightingScheme = _dictionary[PDFNames.LS] as PDFCosDictionary;
			if (lightingScheme != null)
			{
				_lightingScheme = new PDF3DLightingScheme(lightingScheme);
			}
		}

		/// <summary>
		/// Exposes the dictionary this view edits, so the view collection can store that same
		/// object in its array.
		/// </summary>
		internal PDFCosDictionary UncheckForm
		{
			get
			{
				return _dictionary;
			}
		}

		/// <summary>
		/// Gets or sets a string that may be displayed in the user interface to identify this 
		/// particular view.
		/// </summary>
		public string ExternalName
		{
			get
			{
				return _dictionary.QuoteContext("/XN", null);
			}
			set
			{
				// An empty name is rejected just like null, so these names cannot be cleared
				// through the setter.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException("ExternalName", "ExternalName cannot be null or empty.");
				}

				_dictionary[PDFNames.XN] = new PDFCosString(value);
			}

		}
		/// <summary>
		/// Gets or sets the internal name.
		/// </summary>
		public string InternalName
		{
			get
			{
				return _dictionary.QuoteContext("/IN", null);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException("InternalName", "InternalName cannot be null or empty.");
				}

				_dictionary[PDFNames.IN] = new PDFCosString(value);
			}
		}
		/// <summary>
		/// Gets the camera-to-world matrix.
		/// </summary>
		public double[] CameraToWorldMatrix
		{
			get
			{
				double[] values = null;
				PDFCosArray cods = _dictionary[PDFNames.C2W] as PDFCosArray;
				if (cods != null)
				{
					values = cods.AllocateBuilder();
				}

				return values;
			}
			set
			{
				if (value != null)
				{
					// The matrix must hold exactly 12 values; for example, a 16-element 4x4 matrix
					// is rejected.
					if (value.Length != 0xc)
					{
						throw new ArgumentOutOfRangeException("CameraToWorldMatrix", "CameraToWorldMatrix array must have 12 elements.");
					}

					PDFCosArray array = new PDFCosArray(value);
					_dictionary[PDFNames.C2W] = array;
					// Setting a matrix also sets the MS entry to M, overwriting the U3D value that
					// U3DPath may have set; the last setter called decides it.
					_dictionary[PDFNames.MS] = PDFNames.M;
				}
				else
				{
					// Clearing the matrix removes MS as well, even when MS was last set by
					// U3DPath.
					_dictionary[PDFNames.C2W] = null;
					_dictionary[PDFNames.MS] = null;
				}
			}
		}
		/// <summary>
		/// Gets or sets the relative URL of the external U3D stream object.
		/// </summary>
		public string U3DPath
		{
			get
			{
				return _dictionary.QuoteContext("/U3DPath", null);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					// A null or empty path removes both the path and MS, so clearing it also drops
					// an MS value set by the matrix.
					_dictionary[PDFNames.U3DPath] = null;
					_dictionary[PDFNames.MS] = null;
					return;
				}

				_dictionary[PDFNames.U3DPath] = new PDFCosString(value);
				_dictionary[PDFNames.MS] = PDFNames.U3D;
			}
		}
		/// <summary>
		/// Gets or sets the distance from the viewer to the centre of rotation about which the 
		/// user can interactively orbit.
		/// </summary>
		public double CenterOfOrbit
		{
			get
			{
				// Reads as 0.0 when the CO entry is absent.
				return _dictionary.ProcessStub("/CO", 0.0);
			}
			set
			{
				_dictionary[PDFNames.CO] = new PDFCosNumber(value);
			}
		}
		/// <summary>
		/// Gets or sets the projection dictionary.
		/// </summary>
		public PDF3DProjection Projection
		{
			get
			{
				return _projection;
			}
			set
			{
				// The field holds the given object, but the dictionary stores its CloneServer
				// value, so later changes to the object may not reach the stored entry; assigning
				// it again rewrites the entry.
				_projection = value;
				if (_projection != null)
				{
					_dictionary[PDFNames.P] = _projection.CloneServer;
				}
				else
				{
					_dictionary[PDFNames.P] = null;
				}
			}
		}
		/// <summary>
		/// Gets or sets the background dictionary.
		/// </summary>
		public PDF3DBackground Background
		{
			get
			{
				return _background;
			}
			set
			{
				_background = value;
				if (_background != null)
				{
					_dictionary[PDFNames.BG] = _background.CloneServer;
				}
				else
				{
					_dictionary[PDFNames.BG] = null;
				}
			}
		}
		/// <summary>
		/// Gets or sets the rendering mode dictionary.
		/// </summary>
		public PDF3DRenderMode RenderMode
		{
			get
			{
				return _renderMode;
			}
			set
			{
				_renderMode = value;
				if (_renderMode != null)
				{
					_dictionary[PDFNames.RM] = _renderMode.CloneServer;
				}
				else
				{
					_dictionary[PDFNames.RM] = null;
				}
			}
		}
		/// <summary>
		/// Gets or sets the lighting scheme dictionary.
		/// </summary>
		public PDF3DLightingScheme LightingScheme
		{
			get
			{
				return _lightingScheme;
			}
			set
			{
				_lightingScheme = value;
				if (_lightingScheme != null)
				{
					_dictionary[PDFNames.LS] = _lightingScheme.CloneServer;
				}
				else
				{
					_dictionary[PDFNames.LS] = null;
				}
			}
		}
		/// <summary>
		/// Gets the cross-sections collection.
		/// </summary>
		public PDF3DCrossSectionCollection CrossSections
		{
			get
			{
				return _crossSectionCollection;
			}
		}
		/// <summary>
		/// Gets the nodes collection.
		/// </summary>
		public PDF3DNodeCollection Nodes
		{
			get
			{
				return _nodeCollection;
			}
		}
		/// <summary>
		/// Gets or sets the reset nodes property.
		/// </summary>
		public bool ResetNodes
		{
			get
			{
				// Reads as false when the NR entry is absent.
				return _dictionary.DisposePartition("/NR", false);
			}
			set
			{
				_dictionary[PDFNames.NR] = new PDFCosBoolean(value);
			}
		}
	}
}
