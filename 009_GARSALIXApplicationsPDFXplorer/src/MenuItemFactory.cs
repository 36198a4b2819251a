using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// MenuItemFactory class.
    /// </summary>
    public class MenuItemFactory : MethodSerializer
    {
        #region Declarations

        /// <summary>
        /// The field initializer assigns the start value directly and does not pass through the
        /// clamping setter.
        /// </summary>
        private double pathCollection = QueueHelper.ToggleAssistant(1382162);

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuItemFactory"/> class.
        /// </summary>
        /// <param name="keywordsID">The owner.</param>
        public MenuItemFactory(IconSettings keywordsID) : base(keywordsID)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the clamped value.
        /// </summary>
        public double DisconnectQueue
        {
            get
            {
                return pathCollection;
            }
            // Every assignment through this property is forced into the lower and upper bounds
            // before it is stored. Copies made by ResolvePane pass through it too.
            set
            {
                pathCollection = value;
                // Clamp the value to the lower bound.
                if (pathCollection < QueueHelper.ToggleAssistant(1382114))
                {
                    // Values below the lower bound are raised to it, so nothing smaller is ever
                    // stored through the setter.
                    pathCollection = QueueHelper.ToggleAssistant(1382122);
                }
                // Clamp the value to the upper bound.
                if (pathCollection > QueueHelper.ToggleAssistant(1382130))
                {
                    // Values above the upper bound are lowered to it. The checks run one after the
                    // other, so an out-of-range value ends up exactly on a bound.
                    pathCollection = QueueHelper.ToggleAssistant(1382138);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Only other MenuItemFactory instances can compare equal. A null or a different type
            // returns false.
            MenuItemFactory symbol = obj as MenuItemFactory;
            if (symbol == null)
                return false;

            // Two values with different owners' flags are never equal, even when their numbers
            // match.
            if ((NavigateAssembly == symbol.NavigateAssembly) == false)
                return false;

            // The clamped values are compared exactly as doubles.
            return symbol.DisconnectQueue == DisconnectQueue;
        }

        /// <summary>
        /// Returns a hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses only the value. Instances that are equal share the value, so they also
            // share a hash.
            return pathCollection.GetHashCode();
        }

        /// <summary>
        /// Writes the value into the buffer.
        /// </summary>
        /// <param name="keywordsID">The buffer.</param>
        /// <param name="windowAvailable">The buffer offset.</param>
        internal override int OpenOutline(double[] keywordsID, int windowAvailable)
        {
            // One value is written at the offset. The return tells the caller how many slots were
            // used.
            keywordsID[windowAvailable] = pathCollection;
            return QueueHelper.SearchFile(1382158);
        }

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        /// <returns>
        /// The copy.
        /// </returns>
        public override MethodSerializer ResolvePane()
        {
            // The copy keeps the same owner, so the NavigateAssembly check in Equals still matches
            // the original.
            MenuItemFactory returnValue = new MenuItemFactory((object)NavigateAssembly as IconSettings);
            returnValue.DisconnectQueue = DisconnectQueue;

            return returnValue;
        }

        #endregion
    }
}
