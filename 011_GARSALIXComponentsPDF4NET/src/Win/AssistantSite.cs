using System;
using System.Collections.Generic;
using System.Linq;


namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// This class is used to store the UIEditor entry informations. 
    /// </summary>
    internal class AssistantSite
    {
        /// <summary>
        /// The uiEditor label in String format.
        /// </summary>
        private String label;

        /// <summary>
        /// The uiEditor HelpText in String format.
        /// </summary>
        private String helpText;

        /// <summary>
        /// The uiEditor value in String format.
        /// </summary>
        private String[] values;

        /// <summary>
        /// The child entries of uiEditor.
        /// </summary>
        private ActivatorInvoker children;
        
        /// <summary>
        /// This constructor create the UIEditorEntry instance with label, helpText and Value
        /// </summary>
        /// <param name="idLabel">The uiEditor label</param>
        /// <param name="idHelpText">The uiEditor help text.</param>
        /// <param name="idValues">The uiEditor value.</param>
        internal AssistantSite(String idLabel, String idHelpText, String[] idValues)
        {
            // The values array is stored by reference and is not copied.
            this.label = idLabel;
            this.helpText = idHelpText;
            this.values = idValues;
        }
        /// <summary>
        /// The uiEditor key string.
        /// </summary>
        internal String ReduceStore
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
            }
        }
        /// <summary>
        /// The uiEditor value.
        /// </summary>
        internal String ListBuilder
        {
            get
            {
                return helpText;
            }
            set
            {
                helpText = value;
            }
        }
        /// <summary>
        /// Set the value as array string.
        /// </summary>
        internal String[] QuoteAssistant
        {
            get
            {
                return values;
            }
            set
            {
                values = value;
            }
        }
        /// <summary>
        /// The uiEditor childNodes.
        /// </summary>
        internal ActivatorInvoker PrintQueue
        {
            get
            {
                return children;
            }
            set
            {
                children = value;
            }
        }
    }

    /// <summary>
    /// This class is inherits from the List.
    /// In this class we are storing the entries informations of groups and command.
    /// </summary>
    internal sealed class ActivatorInvoker : List<AssistantSite>
    {
        /// <summary>
        /// The argument is ignored, and callers pass null.
        /// </summary>
        internal ActivatorInvoker(IconDesigner idMessage) : base() { }
    }
}
