using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Actions
{
    /// <summary>
    /// PDFGoTo3DViewAction class representing a go to 3D view action.
    /// </summary>
    public class PDFGoTo3DViewAction : PDFAction
    {
        private PDF3DView view;
        private PDF3DAnnotation annotation;
        /// <summary>
        /// Creates new instance of the PDFGoTo3DViewAction class.
        /// </summary>
        public PDFGoTo3DViewAction()
        {
            // Only S is set; the target view is left empty until View, ViewIndex or ViewName is
            // set.
            CosAction[PDFNames.S] = PDFNames.GoTo3DView;
        }

        /// <summary>
        /// Creates a new instance of the PDFGoTo3DViewAction class using a PDF dictionary representing the action
        /// </summary>
        /// <param name="cosAction">The PDF COS dictionary representing the action.</param>
        internal PDFGoTo3DViewAction(PDFCosDictionary cosAction)
            : base(cosAction)
        {
        }

        /// <summary>
        /// Gets or sets the 3DView of the action.
        /// </summary>
        public PDF3DView View
        {
            get { return view; }
            set
            {
                // View, ViewIndex and ViewName all write the V entry, so the last one set wins;
                // the View field is not cleared by the other two.
                view = value;
                if (value != null)
                {
                    CosAction[PDFNames.V] = view.UncheckForm;
                }
                else
                {
                    CosAction[PDFNames.V] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the index of the PDF3DView of the action.
        /// Setting this property to a negative value, clears the View for the action.
        /// </summary>
        public int ViewIndex
        {
            // Reads -1 when V is absent or not a number, such as a view set by name.
            get { return CosAction.GetAsInt("/V", -1); }
            set
            {
                // Negative values remove V, consistent with the getter returning -1 for no index.
                if (value >= 0)
                {
                    CosAction[PDFNames.V] = new PDFCosNumber(value);
                }
                else
                {
                    CosAction[PDFNames.V] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the view.
        /// </summary>
        public string ViewName
        {
            get
            {
                // Reads an empty string when V is absent or not a string or name.
                return CosAction.GetAsString("/V", "");
            }
            set 
            {
                if (value != null)
                {
                    // These five names are written as PDF names; any other text is written as a
                    // string holding a view name.
                    if (value == "/F" || value == "/L" || value == "/N"
                        || value == "/P" || value == "/D" )
                    {
                        CosAction[PDFNames.V] = new PDFCosName(value);
                    }
                    else
                    {
                        CosAction[PDFNames.V] = new PDFCosString(value);
                    }
                }
                else
                {
                    CosAction[PDFNames.V] = null;
                }
            }
        }
 
        /// <summary>
        /// Gets or sets the annotation that the 3D view corresponds to.
        /// </summary>
        public PDF3DAnnotation TargetAnnotation
        {
            get { return annotation; }
            set
            {
                annotation = value;
                if (annotation != null)
                {
                    // The annotation's dictionary is referenced directly, so it must belong to the
                    // same document.
                    CosAction[PDFNames.TA] = annotation.CosDictionary;
                }
                else
                {
                    CosAction[PDFNames.TA] = null;
                }
            }
        }
    }
}
