using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace evmelix_symbol061
{
    /// <summary>
    /// Represents a form XObject operation.
    /// </summary>
    internal class evmelix_symbol06 : global::evmelix_symbol001.evmelix_symbol00
    {
        /// <summary>
        /// The form XObject dictionary.
        /// </summary>
        private global::evmelix_symbol05.aj _formXObjectDictionary;

        /// <summary>
        /// The operators of the form.
        /// </summary>
        private List<global::evmelix_symbol001.evmelix_symbol00> _operators;

        /// <summary>
        /// Initializes a new instance of the evmelix_symbol06 class.
        /// </summary>
        internal evmelix_symbol06()
        {
            // Both constructors tag the operation as Do.
            OperatorType = global::evmelix_symbol051.evmelix_symbol011.Do;
        }

        /// <summary>
        /// Initializes a new instance of the evmelix_symbol06 class.
        /// </summary>
        /// <param name="formXObjectDictionary">
        /// Dictionary instance.
        /// </param>
        /// <param name="operators">Operators</param>
        internal evmelix_symbol06(global::evmelix_symbol05.aj formXObjectDictionary, List<global::evmelix_symbol001.evmelix_symbol00> operators)
        {
            OperatorType = global::evmelix_symbol051.evmelix_symbol011.Do;
            // The dictionary is kept as passed; a null dictionary is stored without a check.
            _formXObjectDictionary = formXObjectDictionary;
            // The list is stored by reference, so later changes by the caller show up through
            // Operators.
            _operators = operators;
        }

        /// <summary>
        /// Gets or sets the operators of the form.
        /// </summary>
        internal List<global::evmelix_symbol001.evmelix_symbol00> Operators
        {
            get
            {
                // May be null when the parameterless constructor was used and the setter was never
                // called.
                return _operators;
            }

            set
            {
                _operators = value;
            }
        }
    }
}
