/*
 * Wraps a PDF Rendition action for internal use. It pairs a /R dictionary with an EmulatorOptions
 * object held in a field, plus the /AN and /OP entries. The parameterless constructor first runs
 * the dictionary constructor on a fresh container, which finds no /R. It then sets /Type, /S, a
 * new /R, /OP 0 and /Next in that order.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    using GARSALIX.Components.PDF4NET.Annotations;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Actions;
    using System;

    internal class DeploymentAttribute : PDFAction
    {
        /// <summary>
        /// Mirrors /R, and stays in step only when assigned through AddProcess.
        /// </summary>
        protected EmulatorOptions valuesPosition;

        internal DeploymentAttribute() : this(new PDFCosDictionaryContainer())
        {
            base.CosAction[PDFNames.Type] = PDFNames.Action;
            base.CosAction[PDFNames.S] = PDFNames.Rendition;
            this.AddProcess = new EmulatorOptions();
            this.BuildTextFile = 0;
            base.CosAction[PDFNames.Next] = null;
        }

        internal DeploymentAttribute(PDFCosDictionary dictionary) : base(dictionary)
        {
            // Only an /R that is a PDFCosDictionaryContainer is wrapped; otherwise the field stays
            // null.
            PDFCosDictionaryContainer container = dictionary[PDFNames.R] as PDFCosDictionaryContainer;
            if (container != null)
            {
                this.valuesPosition = new EmulatorOptions(container);
            }
        }


        internal EmulatorOptions AddProcess
        {
            get
            {
                return this.valuesPosition;
            }
            set
            {
                // The field is assigned first, then /R receives the object's AddAddin value, or
                // null when the value is null.
                this.valuesPosition = value;
                if (this.valuesPosition != null)
                {
                    base.CosAction[PDFNames.R] = this.valuesPosition.AddAddin;
                }
                else
                {
                    base.CosAction[PDFNames.R] = null;
                }
            }
        }

        internal PDFScreenAnnotation ConnectQueue
        {
            set
            {
                base.CosAction[PDFNames.AN] = value.FindFunction;
            }
        }

        internal int BuildTextFile
        {
            get
            {
                return base.CosAction.RegisterWindow("/OP", 0);
            }
            set
            {
                base.CosAction[PDFNames.OP] = new PDFCosNumber(value);
            }
        }
    }
}
