/*
 * Holds the optional entries of a decode-parameters dictionary for image filters and writes them
 * as one indirect PDF object. Each field starts at an unset value: -1 for most integers, -2 for
 * the /K value, an empty string for text and null for the globals stream. WriteObject emits a key
 * only when its field differs from that unset value, and IsEmpty checks the same values. The JBIG2
 * globals stream is the only child object, and PrepareChildren, CountObjects and WriteObject each
 * visit it before handling this object.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.PDFFile;
using System.Text;

internal class CcittFaxParams : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
{
	// Optional
	private int predictor = -1;
	private int colors = -1;
	private int bitsPerComponent = -1;
	private int columns = -1;
	private int earlyChange = -1;
	/// <summary>
	/// The unset value here is -2 rather than -1, so a /K of -1 can still be set and written;
	/// IsEmpty and WriteObject both test against -2.
	/// </summary>
	private int encodingMode = -2;
	/// <summary>
	/// String fields are appended verbatim after their key, so they must already hold PDF syntax
	/// such as true or false; the empty string means the key is left out.
	/// </summary>
	private string endOfLine = "";
	private string encodedByteAlign = "";
	private int rows = -1;
	private string endOfBlock = "";
	private string blackIs1 = "";
	private int damagedRowsBeforeError = -1;
	private EmbeddedStreamObject jbig2Globals = null;
	private int colorTransform = -1;
        
	public CcittFaxParams()
	{}

	public int Predictor
	{
		get
		{
			return predictor;
		}
		set
		{
			predictor = value;
		}
	}
	public int Colors
	{
		get
		{
			return colors;
		}
		set
		{
			colors = value;
		}
	}
	public int BitsPerComponent
	{
		get
		{
			return bitsPerComponent;
		}
		set
		{
			bitsPerComponent = value;
		}
	}
	public int Columns
	{
		get
		{
			return columns;
		}
		set
		{
			columns = value;
		}
	}
	public int EarlyChange
	{
		get
		{
			return earlyChange;
		}
		set
		{
			earlyChange = value;
		}
	}
	public int EncodingMode
	{
		get
		{
			return encodingMode;
		}
		set
		{
			encodingMode = value;
		}
	}
	public string EndOfLine
	{
		get
		{
			return endOfLine;
		}
		set
		{
			endOfLine = value;
		}
	}
	public string EncodedByteAlign
	{
		get
		{
			return encodedByteAlign;
		}
		set
		{
			encodedByteAlign = value;
		}
	}
	public int Rows
	{
		get
		{
			return rows;
		}
		set
		{
			rows = value;
		}
	}
	public string EndOfBlock
	{
		get
		{
			return endOfBlock;
		}
		set
		{
			endOfBlock = value;
		}
	}
	public string BlackIs1
	{
		get
		{
			return blackIs1;
		}
		set
		{
			blackIs1 = value;
		}
	}
	public int DamagedRowsBeforeError
	{
		get
		{
			return damagedRowsBeforeError;
		}
		set
		{
			damagedRowsBeforeError = value;
		}
	}
	public EmbeddedStreamObject JBIG2Globals
	{
		get
		{
			return jbig2Globals;
		}
		set
		{
			jbig2Globals = value;
		}
	}
	public int ColorTransform
	{
		get
		{
			return colorTransform;
		}
		set
		{
			colorTransform = value;
		}
	}

	internal override void WriteObject(Stream b, ref int counter)
	{
		// Returns without writing anything when the object is already marked saved for this same
		// stream, so it is not written to that stream a second time.
		if (isObjectSaved && lastSaveObjectStream == b)
		{
			return;
		}

		// The globals stream is written before this dictionary, which refers to it only by object
		// number. It is given this object's document first, so its bytes are encrypted with that
		// document's SecurityManager.
		if (jbig2Globals != null)
		{
			jbig2Globals.Document = document;
			jbig2Globals.WriteObject(b, ref counter);
		}

		base.WriteObject(b, ref counter);
            
		StringBuilder sb = new StringBuilder();
		sb.AppendFormat("{0} 0 obj\n<<\n", objectID);

		if (predictor != -1)
		{
			sb.AppendFormat("/Predictor {0}\n", predictor);
		}

		if (colors != -1)
		{
			sb.AppendFormat("/Colors {0}\n", colors);
		}

		if (bitsPerComponent != -1)
		{
			sb.AppendFormat("/BitsPerComponent {0}\n", bitsPerComponent);
		}

		if (columns != -1)
		{
			sb.AppendFormat("/Columns {0}\n", columns);
		}

		if (earlyChange != -1)
		{
			sb.AppendFormat("/EarlyChange {0}\n", earlyChange);
		}

		if (encodingMode != -2)
		{
			sb.AppendFormat("/K {0}\n", encodingMode);
		}

		if (endOfLine != "")
		{
			sb.AppendFormat("/EndOfLine {0}\n", endOfLine);
		}

		if (encodedByteAlign != "")
		{
			sb.AppendFormat("/EncodedByteAlign {0}\n", encodedByteAlign);
		}

		if (rows != -1)
		{
			sb.AppendFormat("/Rows {0}\n", rows);
		}

		if (endOfBlock != "")
		{
			sb.AppendFormat("/EndOfBlock {0}\n", endOfBlock);
		}

		if (blackIs1 != "")
		{
			sb.AppendFormat("/BlackIs1 {0}\n", blackIs1);
		}

		if (damagedRowsBeforeError != -1)
		{
			sb.AppendFormat("/DamagedRowsBeforeError {0}\n", damagedRowsBeforeError);
		}

		if (jbig2Globals != null)
		{
			// Written as an indirect reference; for example, an ObjectID of 12 gives /JBIG2Globals
			// 12 0 R.
			sb.AppendFormat("/JBIG2Globals {0} 0 R\n", jbig2Globals.ObjectID);
		}

		if (colorTransform != -1)
		{
			sb.AppendFormat("/ColorTransform {0}\n", colorTransform);
		}

		sb.Append(">>\nendobj\n");
		writeStringToStream(b, sb.ToString());
	}

	internal override void PrepareChildren(Stream stream)
	{
		if (jbig2Globals != null)
		{
			jbig2Globals.PrepareChildren(stream);
		}
		base.PrepareChildren(stream);
	}
        
	internal override int CountObjects(Guid guid)
	{
		int num = 0;

		// Adds 1 for the globals stream plus whatever it counts below itself, and adds nothing if
		// IsCounted reports it already counted under this guid. The result leaves out this object
		// itself.
		if (jbig2Globals != null)
		{
			if (!jbig2Globals.IsCounted(guid))
			{
				num++;
				num += jbig2Globals.CountObjects(guid);
			}
		}
            
		isObjectCounted = true;
		return num;
	}

	internal override bool IsEmpty()
	{
		// True only when every field still holds its unset value, that is, when nothing would be
		// written between << and >>.
		return (predictor == -1 &&
			colors == -1 &&
			bitsPerComponent == -1 &&
			columns == -1 &&
			earlyChange == -1 &&
			encodingMode == -2 &&
			endOfLine == "" &&
			encodedByteAlign == "" &&
			rows == -1 &&
			endOfBlock == "" &&
			blackIs1 == "" &&
			damagedRowsBeforeError == -1 &&
			jbig2Globals == null &&
			colorTransform == -1);
	}
}
