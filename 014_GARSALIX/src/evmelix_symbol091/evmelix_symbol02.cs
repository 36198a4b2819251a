using System.Drawing.Drawing2D;

namespace evmelix_symbol091
{
    /// <summary>
    /// Draw PDF path operator.
    /// </summary>
    internal class evmelix_symbol02 : global::evmelix_symbol001.evmelix_symbol00
    {
        /// <summary>
        /// The path to draw.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath _path;

        /// <summary>
        /// The graphic state at the moment of drawing the path.
        /// </summary>
        private global::evmelix_symbol01.evmelix_symbol01 _graphicState;

        /// <summary>
        /// Initializes a new instance of the evmelix_symbol02 class.
        /// </summary>
        internal evmelix_symbol02()
        {
        }

        /// <summary>
        /// Initializes a new instance of the evmelix_symbol02 class.
        /// </summary>
        /// <param name="operatorType">
        /// Operator type.
        /// </param>
        /// <param name="path">PDF Path</param>
        /// <param name="graphicState">
        /// Graphic state at the moment of drawing a path.
        /// </param>
        internal evmelix_symbol02(global::evmelix_symbol051.evmelix_symbol011 operatorType, System.Drawing.Drawing2D.GraphicsPath path, global::evmelix_symbol01.evmelix_symbol01 graphicState)
        {
            // Unlike the form and image operations, this constructor sets the operator type from
            // its argument, so one class serves every path-painting operator.
            this.OperatorType = operatorType;
            // The path is held by reference and not cloned, so the caller must not dispose or
            // change it while this operation is in use.
            _path = path;
            // The graphic state is stored by reference; it only stays a snapshot of drawing time
            // if the caller passes a copy it no longer changes.
            _graphicState = graphicState;
        }

        /// <summary>
        /// Gets or sets path.
        /// </summary>
        internal System.Drawing.Drawing2D.GraphicsPath Path
        {
            get
            {
                // Null when the parameterless constructor was used and the setter was never
                // called.
                return _path;
            }

            set
            {
                _path = value;
            }
        }

        /// <summary>
        /// Gets or sets graphic state.
        /// </summary>
        internal global::evmelix_symbol01.evmelix_symbol01 GraphicState
        {
            get
            {
                return _graphicState;
            }

            set
            {
                _graphicState = value;
            }
        }
    }
}
