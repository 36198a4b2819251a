/*
 * Writes a /Type /Timespan dictionary with an optional /S value, copied verbatim, and an optional
 * /V duration.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.PDFFile;
using System.Text;

internal class TimespanObject : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
{
	private string start = "";
	private float duration = 0f;
        
	public TimespanObject()
	{}

	public string Start
	{
		get
		{
			return start;
		}
		set
		{
			start = value;
		}
	}
	public float Duration
	{
		get
		{
			return duration;
		}
		set
		{
			duration = value;
		}
	}
        
	internal override void WriteObject(Stream b, ref int counter)
	{
		if (isObjectSaved && lastSaveObjectStream == b)
		{
			return;
		}
                        
		base.WriteObject(b, ref counter);

		StringBuilder sb = new StringBuilder();
		sb.AppendFormat("{0} 0 obj\n<<\n/Type /Timespan\n", objectID);
            
		if (start != "")
		{
			sb.AppendFormat("/S {0}\n", start);
		}

		// 0 is the unset value, so a duration of exactly 0 is left out. Any other value gets three
		// decimals and a period separator; for example, 2.5 gives /V 2.500.
		if (duration != 0)
		{
			sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/V {0:0.000}\n", duration);
		}

		sb.Append(">>\nendobj\n");
		writeStringToStream(b, sb.ToString());
	}
}
