/*
 * Holds two media-related PDF objects, a /Type /SoftwareIdentifier dictionary and a /Type /Sound
 * stream, each written as a single indirect object with no child objects. Each WriteObject returns
 * early if the object is already saved to the same stream, calls the base WriteObject, and builds
 * its dictionary in a StringBuilder. Any key whose field still holds its unset value (an empty
 * string, null or -1) is left out. The identifier and operating-system strings, and the sound
 * samples, are encrypted with the document's SecurityManager under this object's number and
 * generation 0; the other strings are written verbatim and must already be PDF syntax.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.PDFFile;
using System.Text;
using System.Collections;

internal class SoftwareIdentifierObject : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
{
	private string uniqueIdentifier = "";
	private string language = "";
	private string languageIdentifier = "";
	private string hardware = "";
	private string hardwareIdentifier = "";
	/// <summary>
	/// Each element must be a string; WriteObject casts every item and throws InvalidCastException
	/// on any other type.
	/// </summary>
	private ArrayList operatingSystems = null;	// array of string
        
	public SoftwareIdentifierObject()
	{}

	public string UniqueIdentifier
	{
		get
		{
			return uniqueIdentifier;
		}
		set
		{
			uniqueIdentifier = value;
		}
	}
	public string Language
	{
		get
		{
			return language;
		}
		set
		{
			language = value;
		}
	}
	public string LanguageIdentifier
	{
		get
		{
			return languageIdentifier;
		}
		set
		{
			languageIdentifier = value;
		}
	}
	public string Hardware
	{
		get
		{
			return hardware;
		}
		set
		{
			hardware = value;
		}
	}
	public string HardwareIdentifier
	{
		get
		{
			return hardwareIdentifier;
		}
		set
		{
			hardwareIdentifier = value;
		}
	}
	public ArrayList OperatingSystems
	{
		get
		{
			return operatingSystems;
		}
		set
		{
			operatingSystems = value;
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
		string enc = "";
		sb.AppendFormat("{0} 0 obj\n<<\n/Type /SoftwareIdentifier\n", objectID);
            
		if (uniqueIdentifier != "")
		{
			// Encoding.ASCII turns any non-ASCII character into '?' before encryption.
			enc = PdfEncryption.EncryptString(document.SecurityManager, objectID, 0, Encoding.ASCII.GetBytes(uniqueIdentifier));
			sb.AppendFormat("/U {0}\n", enc);
		}
            
		if (language != "")
		{
			sb.AppendFormat("/L {0}\n", language);
		}
            
		if (languageIdentifier != "")
		{
			sb.AppendFormat("/LI {0}\n", languageIdentifier);
		}
            
		if (hardware != "")
		{
			sb.AppendFormat("/H {0}\n", hardware);
		}
            
		if (hardwareIdentifier != "")
		{
			sb.AppendFormat("/HI {0}\n", hardwareIdentifier);
		}
            
		// An empty list leaves /OS out, just as null does. Each entry is encrypted on its own and
		// followed by a space, so two entries give /OS [x y ], where x and y are the encrypted
		// strings.
		if (operatingSystems != null && operatingSystems.Count > 0)
		{
			sb.Append("/OS [");
			for (int j = 0; j < operatingSystems.Count; j++)
			{
				// The bytes here come from PdfEncryption.GetBytes, not from the Encoding.ASCII
				// used for /U.
				enc = PdfEncryption.EncryptString(document.SecurityManager, objectID, 0, PdfEncryption.GetBytes((string) operatingSystems[j]));
				sb.AppendFormat("{0} ", enc);
			}
			sb.Append("]\n");
		}
            
		sb.Append(">>\nendobj\n");
		writeStringToStream(b, sb.ToString());
	}
}

internal class SoundObject : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
{
	private byte[] soundData = null;
	private string filter = "";
	/// <summary>
	/// Unset is -1, and WriteObject compares against exactly -1, so any other value, including 0,
	/// is written.
	/// </summary>
	private float sampleRate = -1;
	private int channels = -1;
	private int bitsPerSample = -1;
	private string encoding = "";
	private string compression = "";
		
	public SoundObject()
	{}

	public byte[] Stream
	{
		get
		{
			return soundData;
		}
		set
		{
			soundData = value;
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
	public float SampleRate
	{
		get
		{
			return sampleRate;
		}
		set
		{
			sampleRate = value;
		}
	}
	public int Channels
	{
		get
		{
			return channels;
		}
		set
		{
			channels = value;
		}
	}
	public int BitsPerSample
	{
		get
		{
			return bitsPerSample;
		}
		set
		{
			bitsPerSample = value;
		}
	}
	public string Encoding
	{
		get
		{
			return encoding;
		}
		set
		{
			encoding = value;
		}
	}
	public string Compression
	{
		get
		{
			return compression;
		}
		set
		{
			compression = value;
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
		// The dictionary opens on the same line as obj, with << directly followed by /Type /Sound.
		sb.AppendFormat("{0} 0 obj\n<</Type /Sound\n", objectID);
            
		// Sentinel -1 leaves the key out. /R uses three decimals, for example 44100 becomes
		// 44100.000, and the separator is always a period.
		if (sampleRate != -1)
		{
			sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/R {0:0.000}\n", sampleRate);
		}
            
		if (channels != -1)
		{
			sb.AppendFormat("/C {0}\n", channels);
		}

		if (bitsPerSample != -1)
		{
			sb.AppendFormat("/B {0}\n", bitsPerSample);
		}

		if (encoding != "")
		{
			sb.AppendFormat("/E {0}\n", encoding);
		}

		if (compression != "")
		{
			sb.AppendFormat("/CO {0}\n", compression);
		}

		if (filter != "")
		{
			sb.AppendFormat("/Filter {0}\n", filter);
		}

		if (soundData != null)
		{
			sb.AppendFormat("/Length {0}\n", soundData.Length);
		}
            
		// The stream keywords are always written, so null sound data leaves an empty body between
		// stream and endstream.
		sb.Append(">>\nstream\n");
		writeStringToStream(b, sb.ToString());
            
		if (soundData != null)
		{
			// Encrypted under this object's number and generation 0, matching the header.
			byte[] encryptedBytes = PdfEncryption.EncryptBytes(document.SecurityManager, objectID, 0, soundData);
			b.Write(encryptedBytes, 0, encryptedBytes.Length);
		}
            
		writeStringToStream(b, "\nendstream\nendobj\n");
	}
}
