/*
 * Represents one piece of text drawn by a content stream. It holds the text run it shows together
 * with the text state in force when it was drawn: rendering mode, character and word spacing,
 * horizontal scaling, leading, rise and text matrix. All state values are assigned after
 * construction through internal setters. DisplayBounds reduces the run's corners to a rectangle,
 * and ToString returns the run's text.
 */
using System;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Text;

using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Content
{
    public class PDFTextVisualObject : PDFVisualObject
    {
        /// <summary>
        /// Run shown by this object, fixed at construction; TextFragment exposes it, and both
        /// DisplayBounds and ToString read it.
        /// </summary>
        PDFTextRun text;

        /// <summary>
        /// Text state values filled in by the internal setters; each stays zero until assigned.
        /// </summary>
        PDFTextRenderingMode textRenderingMode;
        double characterSpacing;
        double wordSpacing;
        double horizontalScaling;
        double textLeading;
        double textRise;

        /// <summary>
        /// Text matrix in effect for this run; null until set.
        /// </summary>
        PDFMatrix textMatrix;


        string checkAssemby;
        PDFCosDictionary usrData;

        internal PDFTextVisualObject(PDFTextRun text, PDFContentStreamContainer owner)
            : base(owner)
        {
            this.text = text;
            type = PDFVisualObjectType.Text;
        }

        public PDFTextRun TextFragment
        {
            get { return text; }
        }

        public PDFTextRenderingMode RenderingMode
        {
            get
            {
                return textRenderingMode;
            }
            internal set
            {
                textRenderingMode = value;
            }
        }

        public double CharacterSpacing
        {
            get
            {
                return characterSpacing;
            }
            internal set
            {
                characterSpacing = value;
            }
        }

        public double WordSpacing
        {
            get
            {
                return wordSpacing;
            }
            internal set
            {
                wordSpacing = value;
            }
        }

        public double HorizontalScaling
        {
            get
            {
                return horizontalScaling;
            }
            internal set
            {
                horizontalScaling = value;
            }
        }

        public double TextLeading
        {
            get
            {
                return textLeading;
            }
            internal set
            {
                textLeading = value;
            }
        }

        public double TextRise
        {
            get
            {
                return textRise;
            }
            internal set
            {
                textRise = value;
            }
        }



        public PDFMatrix TextMatrix
        {
            get
            {
                return textMatrix;
            }
            internal set
            {
                textMatrix = value;
            }
        }

        public override PDFDisplayRectangle DisplayBounds
        {
            get
            {
            	// Bounds follow the run's own corners alone; the text matrix and CTM kept on this
            	// object are not applied here.
            	return PDFUtility.GetDisplayRectangle(text.Corners);   
            }
        }

        internal String CheckAssembly
        {
            get { return checkAssemby; }
            set { checkAssemby = value; }
        }

        internal PDFCosDictionary NavigateDomain
        {
            get { return usrData; }
            set { usrData = value; }
        }


        public override string ToString()
        {
            // A null run yields an empty string rather than null.
            if (text == null)
            {
                return "";
            }

            return text.ToString();
        }
    }
}
