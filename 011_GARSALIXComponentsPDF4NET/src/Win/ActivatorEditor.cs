/*
 * Holds one imported field entry: a name, one value, an array of values and an optional list of
 * child entries, each behind a plain get/set property. ServerSite is a list of such entries.
 * PDFTextBoxField.HideReference reads the value through AddBuilder.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Xml;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ActivatorEditor
    {
        #region Variables

        private string name;
        private string fieldValue;
        private string[] values;
        private ServerSite children;

        #endregion;

        #region Constructor

        /// <summary>
        /// Children start null and are set only through ReduceFunction.
        /// </summary>
        internal ActivatorEditor(string name, string fieldValue, string[] values)
        {	
            this.name = name;
            this.fieldValue = fieldValue;
            this.values = values;
        }

        #endregion 

        #region Internal properties

        internal string SaveConfig
        {
            get { return name; }
            set { name = value; }
        }

        internal string AddBuilder
        {
            get { return fieldValue; }
            set { fieldValue = value; }
        }

        internal string[] CleanMemory
        {
            get { return values; }
            set { values = value; }
        }

        internal ServerSite ReduceFunction
        {
            get { return children; }
            set { children = value; }
        }
        #endregion;
    }

    /// <summary>
    /// A sealed list of entries, built from an EmulatorStream source.
    /// </summary>
    internal sealed class  ServerSite : List<ActivatorEditor>
    {
        internal ServerSite(EmulatorStream source)
		{
		}
    }    
}
