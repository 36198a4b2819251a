using System;
using GARSALIX.Components.PDF4NET.Drawing;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// A set of views defining camera position, which can be selected by the viewer.
    /// </summary>
    public class PDF3DView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PDF3DView"/> class.
        /// </summary>
        public PDF3DView()
        {
            this.cosDictionary = new PDFCosDictionaryContainer();
            // Type is set only for views built from scratch.
            this.cosDictionary[PDFNames.Type] = PDFNames._3DView;
            // The collections share this dictionary, so adding cross-sections or nodes writes
            // straight into the view.
            this.crossSections = new PDF3DCrossSectionCollection(cosDictionary);
            this.nodes = new PDF3DNodeCollection(cosDictionary);
        }

        /// <summary>
        /// Wraps an existing view dictionary, for example one read from a document; Type is not
        /// checked or added here.
        /// </summary>
        internal PDF3DView(PDFCosDictionary cosDictionary)
        {
            this.cosDictionary = cosDictionary;
            this.crossSections = new PDF3DCrossSectionCollection(cosDictionary);
            this.nodes = new PDF3DNodeCollection(cosDictionary);
            // Each sub-object is wrapped only when its entry is a dictionary; a missing or
            // differently typed entry leaves the property null.
            PDFCosDictionary p = this.cosDictionary[PDFNames.P] as PDFCosDictionary;
            if (p != null)
            {
                this.projection = new PDF3DProjection(p);
            }

            PDFCosDictionary bg = this.cosDictionary[PDFNames.BG] as PDFCosDictionary;
            if (bg != null)
            {
                this.background = new PDF3DBackground(bg);
            }

            PDFCosDictionary rm = this.cosDictionary[PDFNames.RM] as PDFCosDictionary;
            if (rm != null)
            {
                this.renderMode = new PDF3DRenderMode(rm);
            }

            PDFCosDictionary ls = this.cosDictionary[PDFNames.LS] as PDFCosDictionary;
            if (ls != null)
            {
                this.lightingScheme = new PDF3DLightingScheme(ls);
            }
        }

        /// <summary>
        /// The dictionary that gets written to the document; collections use it to keep their
        /// arrays in step with the wrappers.
        /// </summary>
        internal PDFCosDictionary CosDictionary
        {
            get
            {
                return this.cosDictionary;
            }
        }

        /// <summary>
        /// Gets or sets the type-1 external name.
        /// </summary>
        /// <value>The external name.</value>
        public string ExternalName
        {
            get
            {
                // Returns null when XN is absent.
                return this.cosDictionary.GetTextString(PDFNames.XN, null);
            }
            set
            {
                // Null and empty names are rejected, so the name can only be removed by editing
                // the dictionary directly.
                if (String.IsNullOrEmpty(value)) { throw new ArgumentNullException("value", "The External Name can not be empty!"); }
                this.cosDictionary[PDFNames.XN] = new PDFCosString(value);
            }
        }

        /// <summary>
        /// Gets or sets the internal name only view name.
        /// </summary>
        /// <value>
        /// The name of the internal.
        /// </value>
        public string InternalName
        {
            get
            {
                return this.cosDictionary.GetTextString(PDFNames.IN, null);
            }
            set
            {
                // Same rule as ExternalName: a null or empty internal name throws instead of
                // clearing the entry.
                if (String.IsNullOrEmpty(value)) { throw new ArgumentNullException("value", "The Internal Name can not be empty!"); }
                this.cosDictionary[PDFNames.IN] = new PDFCosString(value);
            }
        }

        /// <summary>
        /// Gets or sets camera-to-world matrix.
        /// </summary>
        /// <value>The camera to world matrix.</value>
        public double[] CameraToWorldMatrix
        {
            get
            {
                double[] res = null;
                PDFCosArray ca = this.cosDictionary[PDFNames.C2W] as PDFCosArray;
                if (ca != null)
                {
                    res = ca.ToDoubleArray();
                }

                return res;
            }
            set
            {
                // A null value removes both C2W and MS instead of throwing.
                if (value != null)
                {
                    // A length of 12 is the only accepted size: nine values for the 3x3 rotation
                    // part followed by three for the translation.
                    if (value.Length != 12)
                    {
                        throw new ArgumentOutOfRangeException("value", "The array values rapresents a 3x3 matrix + 3 elements.");
                    }

                    PDFCosArray ca = new PDFCosArray(value);
                    this.cosDictionary[PDFNames.C2W] = ca;
                    // MS is set to M together with C2W so the matrix-selection key names the
                    // matrix form; setting U3DPath afterwards switches MS to U3D.
                    this.cosDictionary[PDFNames.MS] = PDFNames.M;
                }
                else
                {
                    // Clearing the matrix also clears MS, because MS describes how the matrix was
                    // given and is meaningless without it.
                    this.cosDictionary[PDFNames.C2W] = null;
                    this.cosDictionary[PDFNames.MS] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the u3D stream dictionary
        /// </summary>
        /// <value>The u3 D stream.</value>
        public string U3DPath
        {
            get
            {
                return this.cosDictionary.GetTextString(PDFNames.U3DPath, null);
            }
            set
            {
                // A null or empty path removes U3DPath and MS, so the view no longer names any
                // camera source through MS.
                if (String.IsNullOrEmpty(value))
                {
                    this.cosDictionary[PDFNames.U3DPath] = null;
                    this.cosDictionary[PDFNames.MS] = null;
                }
                else
                {
                    this.cosDictionary[PDFNames.U3DPath] = new PDFCosString(value);
                    // MS is switched to U3D here, overriding an M left by CameraToWorldMatrix;
                    // whichever setter runs last decides MS.
                    this.cosDictionary[PDFNames.MS] = PDFNames.U3D;
                }
            }
        }

        /// <summary>
        /// Gets or sets the center of orbit.
        /// </summary>
        /// <value>The center of orbit.</value>
        public double CenterOfOrbit
        {
            get
            {
                // Returns 0.0 when CO is absent, which cannot be told apart from an explicit zero.
                return this.cosDictionary.GetAsNumber(PDFNames.CO, 0.0);
            }
            set
            {
                this.cosDictionary[PDFNames.CO] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets the view projection.
        /// </summary>
        /// <value>The projection.</value>
        public PDF3DProjection Projection
        {
            get
            {
                return this.projection;
            }
            set
            {
                // The wrapper field and the P entry are updated together so the getter and the
                // dictionary stay in step; null removes P.
                this.projection = value;
                if (this.projection != null)
                {
                    // The projection's own dictionary is stored, not a copy, so later changes to
                    // the projection object show up in this view.
                    this.cosDictionary[PDFNames.P] = this.projection.CosDictionary;
                }
                else
                {
                    this.cosDictionary[PDFNames.P] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the view background.
        /// </summary>
        /// <value>The background.</value>
        public PDF3DBackground Background
        {
            get
            {
                return this.background;
            }
            set
            {
                this.background = value;
                if (this.background != null)
                {
                    this.cosDictionary[PDFNames.BG] = this.background.CosDictionary;
                }
                else
                {
                    this.cosDictionary[PDFNames.BG] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the view render mode.
        /// </summary>
        /// <value>The render mode.</value>
        public PDF3DRenderMode RenderMode
        {
            get
            {
                return this.renderMode;
            }
            set
            {
                this.renderMode = value;
                if (this.renderMode != null)
                {
                    this.cosDictionary[PDFNames.RM] = this.renderMode.CosDictionary;
                }
                else
                {
                    this.cosDictionary[PDFNames.RM] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the view lighting scheme.
        /// </summary>
        /// <value>The lighting scheme.</value>
        public PDF3DLightingScheme LightingScheme
        {
            get
            {
                return this.lightingScheme;
            }
            set
            {
                this.lightingScheme = value;
                if (this.lightingScheme != null)
                {
                    this.cosDictionary[PDFNames.LS] = this.lightingScheme.CosDictionary;
                }
                else
                {
                    this.cosDictionary[PDFNames.LS] = null;
                }
            }
        }

        /// <summary>
        /// Gets the cross-sections collection.
        /// </summary>
        /// <value>The cross sections.</value>
        public PDF3DCrossSectionCollection CrossSections
        {
            get
            {
                return this.crossSections;
            }
        }

        /// <summary>
        /// Gets the nodes collection.
        /// </summary>
        /// <value>The nodes.</value>
        public PDF3DNodeCollection Nodes
        {
            get
            {
                return this.nodes;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the associated 3D annotation
        /// shall restore all initial values in the 3D artwork to their initial state
        /// when the view is activated. 
        /// </summary>
        /// <value><c>true</c> if reset the nodes annotation; otherwise, <c>false</c>.</value>
        public bool ResetNodes
        {
            get
            {
                // Returns false when NR is absent.
                return this.cosDictionary.GetAsBoolean(PDFNames.NR, false);
            }
            set
            {
                cosDictionary[PDFNames.NR] = new PDFCosBoolean(value);
            }
        }

        private PDFCosDictionary cosDictionary;
        private PDF3DProjection projection;
        private PDF3DBackground background;
        private PDF3DRenderMode renderMode;
        private PDF3DLightingScheme lightingScheme;
        private PDF3DCrossSectionCollection crossSections;
        private PDF3DNodeCollection nodes;
    }
}
