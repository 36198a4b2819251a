using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// This class is used to add the curved line command element to the PDF content
    /// stream
    /// </summary>
    public class ClientTable : ToolbarSet
    {
        #region member variables

        /// <summary>
        /// The six coordinates are stored in the order x1, y1, x2, y2, x3, y3 and written in that
        /// order.
        /// </summary>
        private double _info;
        private double _scopeToken;
        private double _tagValue;

        private double _enableEvent;
        private double _disableTree;
        private double _queryMap;

        #endregion

        #region constructor, destructor functions

        public ClientTable()
            : base(PDFContentStreamOperatorType.CurveTo)
        {
        }

        /// <summary>
        /// Creates a new instance of the ClientTable class and precomputes all
        /// necessary values needed for writing this operation to the PDF content
        /// stream of data...
        /// </summary>
        /// <param name="x1">The x-coordinate of the first control point defining
        /// the curve
        /// </param>
        /// <param name="y1">The y-coordinate of the first control point defining
        /// the curve
        /// </param>
        /// <param name="x2">The x-coordinate for the second control point
        /// </param>
        /// <param name="y2">The y-coordinate for the second control point
        /// </param>
        /// <param name="x3">The x-coordinate for the ending point of the curve
        /// </param>
        /// <param name="y3">The y-coordinate for the ending point of the curve
        /// </param>
        public ClientTable(double x1, double y1, double x2, double y2, double x3,
                                   double y3)
            : base(PDFContentStreamOperatorType.CurveTo)
        {
            _info = x1;
            _scopeToken = y1;
            // The parameters are stored in the order they are given, with no clamping, unlike the
            // end point in ConditionType.
            _tagValue = x2;

            _enableEvent = y2;
            _disableTree = x3;
            _queryMap = y3;
        }
        #endregion

        #region public functions and properties

        /// <summary>
        /// Use this property to get/set the first control point x-coordinate
        /// </summary>
        public double OpenBookmark
        {
            get { return _info; }
            set
            {
                _info = value;
            }
        }

        /// <summary>
        /// Use this property to get/set the first control point y-coordinate
        /// </summary>
        public double DisconnectDevice
        {
            get { return _scopeToken; }
            set
            {
                _scopeToken = value;
            }
        }

        /// <summary>
        /// Use this property to get/set the second control point x-coordinate
        /// </summary>
        public double JoinVector
        {
            get { return _tagValue; }
            set
            {
                _tagValue = value;
            }
        }

        /// <summary>
        /// Use this property to get/set the second control point y-coordinate
        /// </summary>
        public double ChangeFunction
        {
            get { return _enableEvent; }
            set
            {
                _enableEvent = value;
            }
        }

        /// <summary>
        /// Use this property to get/set the ending point x-coordinate
        /// </summary>
        public double RemoveActivator
        {
            get { return _disableTree; }
            set
            {
                _disableTree = value;
            }
        }

        /// <summary>
        /// Use this property to get/set the ending point y-coordinate
        /// </summary>
        public double InsertActivity
        {
            get { return _queryMap; }
            set
            {
                _queryMap = value;
            }
        }
        #endregion

        #region internal functions and properties

        internal override void InsertPath(System.IO.Stream stream)
        {
            System.IO.Stream wrapperSet = stream;
            // The six operands are written before the base operator, since the operator follows
            // its operands in the content stream.
            BitmapHelper.ProcessOutline(wrapperSet, _info, _scopeToken, _tagValue,
                _enableEvent, _disableTree, _queryMap);
            base.InsertPath(stream);
        }

        #endregion
    }
}
