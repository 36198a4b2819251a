/*
 * Describes an extended graphics state made of stroke alpha, fill alpha and blend mode, and writes
 * it once as a PDF /ExtGState dictionary that leaves out each entry still at its unset default.
 * The GS_-prefixed UniqueID names it, and Equals compares only the three settings, not the ID.
 */
using System;
using System.IO;
using System.Globalization;
using System.Text;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;

namespace PdfGraphicStates
{
	internal class ExtGState : PDFObject
	{
		string		uniqueID;
		/// <summary>
		/// -1 marks an alpha as unset, and Draw then leaves out /CA or /ca.
		/// </summary>
		float		strokeAlphaConstant = -1;
		float		fillAlphaConstant = -1;
		BlendMode	blendMode = BlendMode.None;

		public ExtGState ()
		{
			uniqueID = "GS_" + GetUniqueID ();
		}

		internal string UniqueID
		{
			get
			{
				return uniqueID;
			}
		}

		public float StrokeAlphaConstant
		{
			get { return strokeAlphaConstant; }
			set { strokeAlphaConstant = value; }
		}

		public float FillAlphaConstant
		{
			get { return fillAlphaConstant; }
			set { fillAlphaConstant = value; }
		}

		public BlendMode BlendMode
		{
			get { return blendMode; }
			set { blendMode = value; }
		}

		internal override void Draw (Stream stream, ref int newObjectID)
		{
			// Once isObjectSaved is set, later calls write nothing.
			if (isObjectSaved)
				return;

			base.Draw (stream, ref newObjectID);

			StringBuilder sb = new StringBuilder ();
			sb.AppendFormat ("{0} 0 obj\n<<\n/Type /ExtGState\n", objectID);

			if (strokeAlphaConstant != -1)
				sb.AppendFormat (CultureInfo.InvariantCulture, "/CA {0:0.000}\n", strokeAlphaConstant);

			if (fillAlphaConstant != -1)
				sb.AppendFormat (CultureInfo.InvariantCulture, "/ca {0:0.000}\n", fillAlphaConstant);

			if (blendMode != BlendMode.None)
				sb.AppendFormat ("/BM /{0}\n", blendMode.ToString ());

			sb.Append (">>\nendobj\n");

			writeStringToStream (stream, sb.ToString ());
		}//end Draw

		public override bool Equals (object obj)
		{
			if (obj is ExtGState)
			{
				ExtGState obj1 = (ExtGState)obj;
				
				
				return (strokeAlphaConstant == obj1.StrokeAlphaConstant &&
					fillAlphaConstant == obj1.FillAlphaConstant &&
					blendMode == obj1.BlendMode);
			}

			return false;
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}//end ExtGState
}//end namepsace
