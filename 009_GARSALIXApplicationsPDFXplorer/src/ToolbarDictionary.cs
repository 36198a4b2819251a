using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Defines PDF transformation matrix container
    /// </summary>
    public class ToolbarDictionary : ConfigTable
    {
        /// <summary>
        /// Field for <value>f</value> value
        /// </summary>
        private double firstPropStore;

        /// <summary>
        /// Field for <value>e</value> value
        /// </summary>
        private double linePosition;

        /// <summary>
        /// Field for <value>c</value> value
        /// </summary>
        private double managerCache;

        /// <summary>
        /// Field for <value>d</value> value
        /// </summary>
        private double activeWrapper;

        /// <summary>
        /// Field for <value>b</value> value
        /// </summary>
        private double nextUrl;

        /// <summary>
        /// Field for <value>a</value> value
        /// </summary>
        private double activePropStore;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarDictionary"/> class
        /// </summary>
        public ToolbarDictionary()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653333))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarDictionary"/> class
        /// </summary>
        /// <param name="keywordsID">A value for <value>f</value></param>
        /// <param name="windowAvailable">A value for <value>e</value></param>
        /// <param name="firstCategory">A value for <value>c</value></param>
        /// <param name="lastHandler">A value for <value>d</value></param>
        /// <param name="previousLock">A value for <value>b</value></param>
        /// <param name="uriSet">A value for <value>a</value></param>
        public ToolbarDictionary(double keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock, double uriSet)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653337))
        {
            // Constructor argument order is f, e, c, d, b, a, not alphabetical. Swapping arguments
            // at a call site changes the matrix without any error.
            firstPropStore = keywordsID;
            linePosition = windowAvailable;
            managerCache = firstCategory;
            activeWrapper = lastHandler;
            nextUrl = previousLock;
            activePropStore = uriSet;
        }

        /// <summary>
        /// Gets or sets coordinate <value>0</value>
        /// </summary>
        public double EnableSelection
        {
            get
            {
                // EnableSelection maps to the f field.
                return firstPropStore;
            }

            set
            {
                firstPropStore = value;
            }
        }

        /// <summary>
        /// Gets or sets coordinate <value>2</value>
        /// </summary>
        public double LoadDeployment
        {
            get
            {
                // LoadDeployment maps to the e field.
                return linePosition;
            }

            set
            {
                linePosition = value;
            }
        }

        /// <summary>
        /// Gets or sets coordinate <value>1</value>
        /// </summary>
        public double ToggleMemory
        {
            get
            {
                // ToggleMemory maps to the c field.
                return managerCache;
            }

            set
            {
                managerCache = value;
            }
        }

        /// <summary>
        /// Gets or sets coordinate <value>3</value>
        /// </summary>
        public double Detach
        {
            get
            {
                // Detach maps to the d field.
                return activeWrapper;
            }

            set
            {
                activeWrapper = value;
            }
        }

        /// <summary>
        /// Gets or sets coordinate <value>4</value>
        /// </summary>
        public double BuildEmulator
        {
            get
            {
                // BuildEmulator maps to the b field.
                return nextUrl;
            }

            set
            {
                nextUrl = value;
            }
        }

        /// <summary>
        /// Gets or sets coordinate <value>5</value>
        /// </summary>
        public double SelectFile
        {
            get
            {
                // SelectFile maps to the a field.
                return activePropStore;
            }

            set
            {
                activePropStore = value;
            }
        }

        /// <summary>
        /// Updates graphic state
        /// </summary>
        /// <param name="keywordsID">Stream to update state to</param>
        internal override void PublishSolution(System.IO.Stream keywordsID)
        {
            // Write out numbers
            double[] values = new double[QueueHelper.SearchFile(1653305)];
            // Each field goes to the slot given by its lookup value, so the written order follows
            // those indexes, not field declaration order.
            values[QueueHelper.SearchFile(1653309)] = firstPropStore;
            values[QueueHelper.SearchFile(1653313)] = linePosition;
            values[QueueHelper.SearchFile(1653317)] = managerCache;
            values[QueueHelper.SearchFile(1653321)] = activeWrapper;
            values[QueueHelper.SearchFile(1653325)] = nextUrl;
            values[QueueHelper.SearchFile(1653329)] = activePropStore;
            // All six numbers are written in one call before the base state. The base write must
            // stay after it so the numbers precede the base output.
            PaneSerializer.RebuildToolbar(keywordsID, values);

            // Update base
            base.PublishSolution(keywordsID);
        }
    }
}
