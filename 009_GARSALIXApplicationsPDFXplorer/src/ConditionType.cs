using System;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// This class represents the curved line command element: c
    /// </summary>
    public class ConditionType : Options
    {
        #region member variables

        private OutlineStack _lineInstance;
        private BookmarkSerializer _penInstance;
        private BookmarkSerializer _brushInstance;

        #endregion

        #region constructor, destructor functions

        /// <summary>
        /// Creates a new instance of the ConditionType class
        /// </summary>
        public ConditionType()
        {
            // The default constructor fills the operand map with a neutral command before any pen
            // or brush is set, because the pen and brush setters below need GenerateLine to
            // already hold a DomainFactory.
            UpdateAction[ActivitySite.nextPath] = new SelectionService(1.0);

            // A one-entry pattern of 1.0 with a zero offset gives the default command object that
            // the pen and brush setters write into.
            DomainFactory cmd = new DomainFactory();
            double[] pattern = new double[1];
            pattern[0] = 1.0;
            cmd.AttachControl = pattern;
            cmd.DisableVector = 0.0;
            GenerateLine = cmd;

            // DisableVector must come after GenerateLine is assigned, since its setter casts
            // GenerateLine to DomainFactory and throws if that fails.
            DisableVector = new VectorService(0, 0, 0);
            FindStore = new VectorService(0, 0, 0);
            // Four zeros hold the two control points, x1 y1 x2 y2, that ReplaceFunction and
            // ResolveControl read back by index 0 to 3.
            UpdateAction[ActivitySite.currentOptions] = new AspectFactory(new double[4]);
        }

        // internally used to build the objects reading from the pdf file passing in
        // the operands for the curve and the format for the command object
        internal ConditionType(MethodStack operands) : base(operands)
        {
            // If the operands carry no MethodStack under querySet, _lineInstance stays null and
            // the pen and brush lookup below is skipped.
            MethodStack drawOperands = operands[ActivitySite.querySet] as MethodStack;
            if(drawOperands != null)
            {
                _lineInstance = OutlineStack.ResolveToolbar(drawOperands);
            }

            // this operation needs to know about what objects are currently
            // on the graphics stack so go ahead and grab the pen and brush
            // objects that will be used for drawing...
            if(FormatConfig != null && _lineInstance != null)
            {
                // The pen and brush are looked up only when the line resolves to a DomainFactory;
                // any other OutlineStack leaves both fields null.
                DomainFactory cmd = _lineInstance as DomainFactory;
                if(cmd != null)
                {
                    _penInstance = FormatConfig.NavigateOptions(cmd.ResolveControl);
                    _brushInstance = FormatConfig.NavigateOptions(cmd.AddPage);
                }
            }
        }

        #endregion

        #region public functions and properties

        /// <summary>
        /// Use this property to get/set the curve point setCollection
        /// </summary>
        public OutlineStack GenerateLine
        {
            get { return _lineInstance; }
            set
            {
                if(value == null)
                {
                    throw new System.ArgumentNullException("value",
                        "The value assigned to property LinearCurve cannot " +
                        "be null");
                }

                _lineInstance = value;
                // Storing FindStore back into the operand map keeps the raw operands in step with
                // the new line object.
                UpdateAction[ActivitySite.querySet] = _lineInstance.FindStore;
            }
        }

        /// <summary>
        /// Use this property to get/set the first control point used to define the
        /// curve
        /// </summary>
        public EditorAttribute ReplaceFunction
        {
            get
            {
                EditorAttribute point = null;

                AspectFactory pointSetCollection =
                    UpdateAction[ActivitySite.currentOptions] as AspectFactory;
                if(pointSetCollection != null)
                {
                    // This assumes the collection holds at least two values; a shorter set throws
                    // IndexOutOfRangeException here.
                    double[] pointSet = pointSetCollection.CloseCondition();
                    point = new EditorAttribute(pointSet[0], pointSet[1]);
                }

                return point;
            }
            set
            {
                if(value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                // and update the raw operands...
                AspectFactory pointSetCollection =
                    UpdateAction[ActivitySite.currentOptions] as AspectFactory;
                // The setter does not check for a missing collection, so if currentOptions holds
                // no AspectFactory this line throws NullReferenceException.
                pointSetCollection[0] = new SelectionService(value.ProcessOutline);
                pointSetCollection[1] = new SelectionService(value.DetachSolution);
            }
        }

        /// <summary>
        /// Use this property to get/set the second control point used to define the
        /// curve
        /// </summary>
        public EditorAttribute ResolveControl
        {
            get
            {
                EditorAttribute point = null;

                AspectFactory pointSetCollection =
                    UpdateAction[ActivitySite.currentOptions] as AspectFactory;
                if(pointSetCollection != null)
                {
                    double[] pointSet = pointSetCollection.CloseCondition();
                    // The second control point takes indexes 2 and 3, so the collection needs four
                    // values, such as the four the default constructor creates.
                    point = new EditorAttribute(pointSet[2], pointSet[3]);
                }

                return point;
            }
            set
            {
                if(value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                // and update the raw operands...
                AspectFactory pointSetCollection =
                    UpdateAction[ActivitySite.currentOptions] as AspectFactory;
                // As with the first point, a missing collection under currentOptions makes this
                // line throw.
                pointSetCollection[2] = new SelectionService(value.ProcessOutline);
                pointSetCollection[3] = new SelectionService(value.DetachSolution);
            }
        }

        /// <summary>
        /// Use this property to get/set the end point of the curve command
        /// </summary>
        public double[] AddPage
        {
            get
            {
                double[] point = null;

                AspectFactory pointSetCollection =
                    UpdateAction[ActivitySite.childNames] as AspectFactory;
                if(pointSetCollection != null)
                {
                    point = pointSetCollection.CloseCondition();
                }

                return point;
            }
            set
            {
                if(value != null)
                {
                    // An end point must have exactly two values, x then y.
                    if(value.Length != 2)
                    {
                        throw new System.ArgumentOutOfRangeException("value",
                            "The value assigned to property EndPoint " +
                            "does not contain the expected two items");
                    }

                    // Each coordinate is clamped to plus or minus 32767; for example, 40000 is
                    // stored as 32767 and -50000 as -32767. The caller's array is changed in
                    // place.
                    if(value[0] < -32767.0)
                        value[0] = -32767.0;
                    if(value[0] > 32767.0)
                        value[0] = 32767.0;
                    if(value[1] < -32767.0)
                        value[1] = -32767.0;
                    if(value[1] > 32767.0)
                        value[1] = 32767.0;

                    UpdateAction[ActivitySite.childNames] = new AspectFactory(value);
                }
                else
                {
                    // Assigning null removes the end point, and the getter then returns null.
                    UpdateAction[ActivitySite.childNames] = null;
                }
            }
        }

        /// <summary>
        /// Use this property to get/set the Pen used for drawing...
        /// </summary>
        public BookmarkSerializer DisableVector
        {
            get { return _penInstance; }
            set
            {
                if(value == null)
                {
                    throw new System.ArgumentNullException("value",
                        "The value assigned to property PenObject cannot " +
                        "be null");
                }

                _penInstance = value;
                // The owning format is taken from the pen before the command is checked, so
                // FormatConfig has already changed when the ArgumentException below is thrown.
                FormatConfig = _penInstance.CheckMenuItem;
                DomainFactory cmd = GenerateLine as DomainFactory;
                if(cmd == null)
                {
                    throw new System.ArgumentException("The line curve does not have " +
                        "a valid command object available.");
                }
                cmd.ResolveControl = _penInstance.QuoteServer;
            }
        }

        /// <summary>
        /// Use this property to get/set the Brush used for drawing...
        /// </summary>
        public BookmarkSerializer FindStore
        {
            get { return _brushInstance; }
            set
            {
                if(value == null)
                {
                    throw new System.ArgumentNullException("value",
                        "The value assigned to property BrushObject cannot " +
                        "be null");
                }

                _brushInstance = value;
                // As with the pen, FormatConfig is replaced before the DomainFactory check, so a
                // failed check still leaves the new format in place.
                FormatConfig = _brushInstance.CheckMenuItem;
                DomainFactory cmd = GenerateLine as DomainFactory;
                if(cmd == null)
                {
                    throw new System.ArgumentException("The line curve does not have " +
                        "a valid command object available.");
                }
                cmd.AddPage = _brushInstance.QuoteServer;
            }
        }

        /// <summary>
        /// This property is only valid when using this operation in
        /// inline images...
        /// </summary>
        public bool DetachEmulator
        {
            get
            {
                // get the default value defined by the PDF specifications...
                bool shouldInterpolate = false;

                // The getter reads the same activeKeywords entry that the setter writes.
                AspectFactory setCollection =
                    UpdateAction[ActivitySite.activeKeywords] as AspectFactory;
                // Fewer than two operands means the flag was never set, and the false default is
                // returned.
                if(setCollection != null && setCollection.GeneratePlugin >= 2)
                {
                    ActivityOptions val = setCollection[1] as ActivityOptions;
                    if(val != null)
                        shouldInterpolate = val.CopyComponent;
                }

                return shouldInterpolate;
            }
            set
            {
                AspectFactory setCollection =
                    UpdateAction[ActivitySite.activeKeywords] as AspectFactory;
                if(setCollection == null)
                {
                    // need to create a new operand set setCollection and insert it into the
                    // operator map...
                    setCollection = new AspectFactory();
                    // A new set gets two false entries so that index 1 exists before it is
                    // assigned.
                    setCollection.DisableQueue(new ActivityOptions(false));
                    setCollection.DisableQueue(new ActivityOptions(false));
                    UpdateAction[ActivitySite.activeKeywords] = setCollection;
                }

                // A set holding only one entry is padded with one more so that index 1 can be
                // written.
                if(setCollection.GeneratePlugin == 1)
                    setCollection.DisableQueue(new ActivityOptions(false));

                if(setCollection != null)
                    setCollection[1] = new ActivityOptions(value);
            }
        }

        /// <summary>
        /// This property is only valid when using this operator in
        /// inline images...
        /// </summary>
        public bool AttachControl
        {
            get
            {
                // get the default value defined by the PDF specifications...
                bool shouldInterpolate = false;

                AspectFactory setCollection =
                    UpdateAction[ActivitySite.activeKeywords] as AspectFactory;
                // Fewer than two operands gives the false default.
                if(setCollection != null && setCollection.GeneratePlugin >= 2)
                {
                    ActivityOptions val = setCollection[1] as ActivityOptions;
                    if(val != null)
                        shouldInterpolate = val.CopyComponent;
                }

                return shouldInterpolate;
            }
            set
            {
                AspectFactory setCollection =
                    UpdateAction[ActivitySite.activeKeywords] as AspectFactory;
                if(setCollection == null)
                {
                    // need to create a new operand set setCollection and insert it into the
                    // operator map...
                    setCollection = new AspectFactory();
                    setCollection.DisableQueue(new ActivityOptions(false));
                    setCollection.DisableQueue(new ActivityOptions(false));
                    UpdateAction[ActivitySite.activeKeywords] = setCollection;
                }

                if(setCollection.GeneratePlugin == 1)
                    setCollection.DisableQueue(new ActivityOptions(false));

                if(setCollection != null)
                    setCollection[1] = new ActivityOptions(value);
            }
        }

        /// <summary>
        /// This method will updates the contents stream value based on the operator
        /// object linked to this stream object
        /// </summary>
        internal override void AllocateMenu()
        {
            // Only the unknown-command layer is written out; the line writes itself into the
            // current format, and a new, empty ComponentManager then takes its place.
            switch(FormatConfig.RebuildMethod)
            {
                case FileScope.kUnknownCommandLayer:
                    _lineInstance.ReplaceFunction(FormatConfig);
                    FormatConfig = new ComponentManager();
                    break;
            }
        }
        #endregion
    }
}
