/*
 * Writes a shading dictionary as one indirect PDF object, or a shading stream when byte data is
 * present. Common keys come first. Then only the keys for the current shadingType (1 to 7) are
 * written from the matching t1 to t7 fields, so fields set for other types are kept but ignored. A
 * color space whose Type is /DeviceGray, /DeviceRGB or /DeviceCMYK is written inline by name,
 * while any other color space, and the function, become separate objects written before this one
 * and referenced by number. PrepareChildren and CountObjects apply the same device-name test, so
 * inline color spaces are not treated as children.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.PDFFile;
using System.Text;

internal class ShadingObject : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
{
	/// <summary>
	/// When non-null, the object is written as a stream with this payload; when null, only the
	/// dictionary is written.
	/// </summary>
	private byte[] streamData = null;
	private string filter = "";
	private string name = "";
	/// <summary>
	/// -1 means unset: it writes no /ShadingType key and selects none of the type-specific blocks
	/// in WriteObject.
	/// </summary>
	private int shadingType = -1;
	private ColorSpaceObject colorSpace = null;
	/// <summary>
	/// Background, BBox and AntiAlias are written verbatim whenever non-empty, whatever the
	/// shadingType.
	/// </summary>
	private string background = "";
	private string bbox = "";
	private string antiAlias = "";
	private FunctionObject function = null;
	// Type1
	private string t1Domain = "";
	private string t1Matrix = "";
	// Type2
	private string t2Domain = "";
	/// <summary>
	/// Type-specific strings are written verbatim under their key; for example, a T2Coords of "[0 0
	/// 100 0]" gives /Coords [0 0 100 0], so the value must already be PDF array or boolean syntax.
	/// </summary>
	private string t2Coords = "";
	private string t2Extend = "";
	// Type3
	private string t3Domain = "";
	private string t3Coords = "";
	private string t3Extend = "";
	// Type4
	private int t4BitsPerCoordinate = -1;
	/// <summary>
	/// Integer type-specific fields use -1 as unset, like shadingType, and each one set to -1
	/// leaves its key out.
	/// </summary>
	private int t4BitsPerComponent = -1;
	private int t4BitsPerFlag = -1;
	private string t4Decode = "";
	// Type5
	private int t5BitsPerCoordinate = -1;
	private int t5BitsPerComponent = -1;
	private int t5VerticesPerRow = -1;
	private string t5Decode = "";
	// Type6
	private int t6BitsPerCoordinate = -1;
	private int t6BitsPerComponent = -1;
	private int t6BitsPerFlag = -1;
	private string t6Decode = "";		
	// Type7
	private int t7BitsPerCoordinate = -1;
	private int t7BitsPerComponent = -1;
	private int t7BitsPerFlag = -1;
	private string t7Decode = "";		
        
	public ShadingObject()
	{}

	public byte[] Stream
	{
		get
		{
			return streamData;
		}
		set
		{
			streamData = value;
		}
	}
	public string Filter
	{
		get
		{
			return filter;
		}
		set
		{
			filter = value;
		}
	}
	public string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}
	public int ShadingType
	{
		get
		{
			return shadingType;
		}
		set
		{
			shadingType = value;
		}
	}
	public ColorSpaceObject ColorSpace
	{
		get
		{
			return colorSpace;
		}
		set
		{
			colorSpace = value;
		}
	}
	public string Background
	{
		get
		{
			return background;
		}
		set
		{
			background = value;
		}
	}
	public string BBox
	{
		get
		{
			return bbox;
		}
		set
		{
			bbox = value;
		}
	}
	public string AntiAlias
	{
		get
		{
			return antiAlias;
		}
		set
		{
			antiAlias = value;
		}
	}
	public FunctionObject Function
	{
		get
		{
			return function;
		}
		set
		{
			function = value;
		}
	}

	public string T1Domain
	{
		get
		{
			return t1Domain;
		}
		set
		{
			t1Domain = value;
		}
	}
	public string T1Matrix
	{
		get
		{
			return t1Matrix;
		}
		set
		{
			t1Matrix = value;
		}
	}
	public string T2Domain
	{
		get
		{
			return t2Domain;
		}
		set
		{
			t2Domain = value;
		}
	}
	public string T2Coords
	{
		get
		{
			return t2Coords;
		}
		set
		{
			t2Coords = value;
		}
	}
	public string T2Extend
	{
		get
		{
			return t2Extend;
		}
		set
		{
			t2Extend = value;
		}
	}
	public string T3Domain
	{
		get
		{
			return t3Domain;
		}
		set
		{
			t3Domain = value;
		}
	}
	public string T3Coords
	{
		get
		{
			return t3Coords;
		}
		set
		{
			t3Coords = value;
		}
	}
	public string T3Extend
	{
		get
		{
			return t3Extend;
		}
		set
		{
			t3Extend = value;
		}
	}
	public int T4BitsPerCoordinate
	{
		get
		{
			return t4BitsPerCoordinate;
		}
		set
		{
			t4BitsPerCoordinate = value;
		}
	}
	public int T4BitsPerComponent
	{
		get
		{
			return t4BitsPerComponent;
		}
		set
		{
			t4BitsPerComponent = value;
		}
	}
	public int T4BitsPerFlag
	{
		get
		{
			return t4BitsPerFlag;
		}
		set
		{
			t4BitsPerFlag = value;
		}
	}
	public string T4Decode
	{
		get
		{
			return t4Decode;
		}
		set
		{
			t4Decode = value;
		}
	}
	public int T5BitsPerCoordinate
	{
		get
		{
			return t5BitsPerCoordinate;
		}
		set
		{
			t5BitsPerCoordinate = value;
		}
	}
	public int T5BitsPerComponent
	{
		get
		{
			return t5BitsPerComponent;
		}
		set
		{
			t5BitsPerComponent = value;
		}
	}
	public int T5VerticesPerRow
	{
		get
		{
			return t5VerticesPerRow;
		}
		set
		{
			t5VerticesPerRow = value;
		}
	}
	public string T5Decode
	{
		get
		{
			return t5Decode;
		}
		set
		{
			t5Decode = value;
		}
	}
	public int T6BitsPerCoordinate
	{
		get
		{
			return t6BitsPerCoordinate;
		}
		set
		{
			t6BitsPerCoordinate = value;
		}
	}
	public int T6BitsPerComponent
	{
		get
		{
			return t6BitsPerComponent;
		}
		set
		{
			t6BitsPerComponent = value;
		}
	}
	public int T6BitsPerFlag
	{
		get
		{
			return t6BitsPerFlag;
		}
		set
		{
			t6BitsPerFlag = value;
		}
	}
	public string T6Decode
	{
		get
		{
			return t6Decode;
		}
		set
		{
			t6Decode = value;
		}
	}
	public int T7BitsPerCoordinate
	{
		get
		{
			return t7BitsPerCoordinate;
		}
		set
		{
			t7BitsPerCoordinate = value;
		}
	}
	public int T7BitsPerComponent
	{
		get
		{
			return t7BitsPerComponent;
		}
		set
		{
			t7BitsPerComponent = value;
		}
	}
	public int T7BitsPerFlag
	{
		get
		{
			return t7BitsPerFlag;
		}
		set
		{
			t7BitsPerFlag = value;
		}
	}
	public string T7Decode
	{
		get
		{
			return t7Decode;
		}
		set
		{
			t7Decode = value;
		}
	}
        
	internal override void WriteObject(Stream b, ref int counter)
	{
		// Skips all writing, including the children, when this object is already marked saved for
		// the same stream.
		if (isObjectSaved && lastSaveObjectStream == b)
		{
			return;
		}

		// Only non-device color spaces become objects of their own, because the three device names
		// are written inline further down. The test compares Type with the exact strings, slash
		// included, so any other spelling is treated as a separate object.
		if (colorSpace != null && 
			colorSpace.Type != "/DeviceGray" && 
			colorSpace.Type != "/DeviceRGB" && 
			colorSpace.Type != "/DeviceCMYK")
		{
			colorSpace.Document = document;
			colorSpace.WriteObject(b, ref counter);
		}

		// The function is written ahead of the dictionary, so the /Function reference in the type
		// blocks points to an object already in the output.
		if (function != null)
		{
			function.Document = document;
			function.WriteObject(b, ref counter);
		}

		base.WriteObject(b, ref counter);
            
		StringBuilder sb = new StringBuilder();
            
		sb.AppendFormat("{0} 0 obj\n<<\n", objectID);
		if (shadingType != -1)
		{
			sb.AppendFormat("/ShadingType {0}\n", shadingType);
		}

		if (colorSpace != null)
		{
			// For example, a Type of "/DeviceRGB" gives /ColorSpace /DeviceRGB, while any other
			// space with ObjectID 15 gives /ColorSpace 15 0 R.
			if (colorSpace.Type == "/DeviceGray" || 
				colorSpace.Type == "/DeviceRGB" ||
				colorSpace.Type == "/DeviceCMYK")
			{
				sb.AppendFormat("/ColorSpace {0}\n", colorSpace.Type);
			}
			else
			{
				sb.AppendFormat("/ColorSpace {0} 0 R\n", colorSpace.ObjectID);
			}
		}
            
		if (filter != "")
		{
			sb.AppendFormat("/Filter {0}\n", filter);
		}
            
		// /Length appears only when there is stream data; without it the object is a plain
		// dictionary.
		if (streamData != null)
		{
			sb.AppendFormat("/Length {0}\n", streamData.Length);
		}

		if (background != "")
		{
			sb.AppendFormat("/Background {0}\n", background);
		}

		if (bbox != "")
		{
			sb.AppendFormat("/BBox {0}\n", bbox);
		}

		if (antiAlias != "")
		{
			sb.AppendFormat("/AntiAlias {0}\n", antiAlias);
		}
            
		// Only one type block can run, because shadingType holds a single value. A type outside 1
		// to 7 leaves out every type-specific key, /Function included.
		if (shadingType == 1)
		{
                
			if (t1Domain != "")
			{
				sb.AppendFormat("/Domain {0}\n", t1Domain);
			}
			if (t1Matrix != "")
			{
				sb.AppendFormat("/Matrix {0}\n", t1Matrix);
			}
			if (function != null)
			{
				sb.AppendFormat("/Function {0} 0 R\n", function.ObjectID);
			}

		}

		// Types 2 and 3 write the same set of keys, taken from separate t2 and t3 fields.
		if (shadingType == 2)
		{
                
			if (t2Domain != "")
			{
				sb.AppendFormat("/Domain {0}\n", t2Domain);
			}
			if (t2Coords != "")
			{
				sb.AppendFormat("/Coords {0}\n", t2Coords);
			}
			if (t2Extend != "")
			{
				sb.AppendFormat("/Extend {0}\n", t2Extend);
			}
			if (function != null)
			{
				sb.AppendFormat("/Function {0} 0 R\n", function.ObjectID);
			}

		}

		if (shadingType == 3)
		{
                
			if (t3Domain != "")
			{
				sb.AppendFormat("/Domain {0}\n", t3Domain);
			}
			if (t3Coords != "")
			{
				sb.AppendFormat("/Coords {0}\n", t3Coords);
			}
			if (t3Extend != "")
			{
				sb.AppendFormat("/Extend {0}\n", t3Extend);
			}
			if (function != null)
			{
				sb.AppendFormat("/Function {0} 0 R\n", function.ObjectID);
			}

		}

		// Types 4, 6 and 7 write /BitsPerFlag; type 5 writes /VerticesPerRow in its place.
		if (shadingType == 4)
		{
                
			if (t4BitsPerCoordinate != -1)
			{
				sb.AppendFormat("/BitsPerCoordinate {0}\n", t4BitsPerCoordinate);
			}
			if (t4BitsPerComponent != -1)
			{
				sb.AppendFormat("/BitsPerComponent {0}\n", t4BitsPerComponent);
			}
			if (t4BitsPerFlag != -1)
			{
				sb.AppendFormat("/BitsPerFlag {0}\n", t4BitsPerFlag);
			}
			if (t4Decode != "")
			{
				sb.AppendFormat("/Decode {0}\n", t4Decode);
			}
			if (function != null)
			{
				sb.AppendFormat("/Function {0} 0 R\n", function.ObjectID);
			}
		}

		if (shadingType == 5)
		{
                
			if (t5BitsPerCoordinate != -1)
			{
				sb.AppendFormat("/BitsPerCoordinate {0}\n", t5BitsPerCoordinate);
			}
			if (t5BitsPerComponent != -1)
			{
				sb.AppendFormat("/BitsPerComponent {0}\n", t5BitsPerComponent);
			}
			if (t5VerticesPerRow != -1)
			{
				sb.AppendFormat("/VerticesPerRow {0}\n", t5VerticesPerRow);
			}
			if (t5Decode != "")
			{
				sb.AppendFormat("/Decode {0}\n", t5Decode);
			}
			if (function != null)
			{
				sb.AppendFormat("/Function {0} 0 R\n", function.ObjectID);
			}
		}

		if (shadingType == 6)
		{
                
			if (t6BitsPerCoordinate != -1)
			{
				sb.AppendFormat("/BitsPerCoordinate {0}\n", t6BitsPerCoordinate);
			}
			if (t6BitsPerComponent != -1)
			{
				sb.AppendFormat("/BitsPerComponent {0}\n", t6BitsPerComponent);
			}
			if (t6BitsPerFlag != -1)
			{
				sb.AppendFormat("/BitsPerFlag {0}\n", t6BitsPerFlag);
			}
			if (t6Decode != "")
			{
				sb.AppendFormat("/Decode {0}\n", t6Decode);
			}
			if (function != null)
			{
				sb.AppendFormat("/Function {0} 0 R\n", function.ObjectID);
			}

		}

		if (shadingType == 7)
		{
                
			if (t7BitsPerCoordinate != -1)
			{
				sb.AppendFormat("/BitsPerCoordinate {0}\n", t7BitsPerCoordinate);
			}
			if (t7BitsPerComponent != -1)
			{
				sb.AppendFormat("/BitsPerComponent {0}\n", t7BitsPerComponent);
			}
			if (t7BitsPerFlag != -1)
			{
				sb.AppendFormat("/BitsPerFlag {0}\n", t7BitsPerFlag);
			}
			if (t7Decode != "")
			{
				sb.AppendFormat("/Decode {0}\n", t7Decode);
			}
			if (function != null)
			{
				sb.AppendFormat("/Function {0} 0 R\n", function.ObjectID);
			}
		}
            
		// The dictionary is closed before any stream keyword. The stream section follows only when
		// data exists, and endobj is written in both cases.
		sb.Append(">>\n");
		writeStringToStream(b, sb.ToString());
            
		if (streamData != null)
		{
			writeStringToStream(b, "stream\n");
			// Encrypted with this object's number and generation 0, matching the header.
			byte[] encryptedBytes = PdfEncryption.EncryptBytes(document.SecurityManager, objectID, 0, streamData);
			b.Write(encryptedBytes, 0, encryptedBytes.Length);
			writeStringToStream(b, "\nendstream\n");
		}
            
		writeStringToStream(b, "endobj\n");
	}
        
	internal override void PrepareChildren(Stream stream)
	{
		// Uses the same device-name test as WriteObject, so only color spaces written as separate
		// objects are prepared.
		if (colorSpace != null &&
			colorSpace.Type != "/DeviceGray" && 
			colorSpace.Type != "/DeviceRGB" && 
			colorSpace.Type != "/DeviceCMYK")
		{
			colorSpace.PrepareChildren(stream);
		}
            
		if (function != null)
		{
			function.WriteReferences(stream);
		}
            
		base.PrepareChildren(stream);
	}
        
	internal override int CountObjects(Guid guid)
	{
		int num = 0;

		// The color space is counted only when it is a separate object not yet counted under this
		// guid, and the function follows the same rule. For example, a non-device color space that
		// counts 1 below itself, plus an uncounted function that counts none, gives (1+1) + 1 = 3.
		if (colorSpace != null)
		{
			if (colorSpace.Type != "/DeviceGray" && 
				colorSpace.Type != "/DeviceRGB" && 
				colorSpace.Type != "/DeviceCMYK")
			{
				if (!colorSpace.IsCounted(guid))
				{
					num++;
					num += colorSpace.CountObjects(guid);
				}
			}
		}

		if (function != null)
		{
			if (!function.IsCounted(guid))
			{
				num++;
				num += function.CountObjects(guid);
			}
		}

		isObjectCounted = true;
		return num;
	}
}
