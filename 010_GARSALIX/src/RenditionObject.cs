/*
 * Builds a /Type /Rendition dictionary that links a media handler, a binding entry, a clip, play
 * parameters, screen parameters and nested renditions by indirect reference. WriteObject writes
 * every non-null child first and then this object's own dictionary, so each reference points to an
 * object already in the stream; nested renditions recurse the same way. CountObjects sums the
 * children not yet counted under the given guid. PrepareChildren walks the same children, using
 * WriteReferences for the play and screen parameters and PrepareChildren for the rest.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.PDFFile;
using System.Text;
using System.Collections;

internal class RenditionObject : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
{
	private string renditionType = "";
	private string encodedName = "";
	private ColorRefObject mediaHandler = null;
	private ColorRefObject bindingEntry = null;
	private MediaClipObject clip = null;
	private MediaPlayParamsObject page = null;
	private MediaScreenParamsObject screenParameters = null;
	/// <summary>
	/// Every element must be a RenditionObject; the casts in WriteObject, PrepareChildren and
	/// CountObjects throw InvalidCastException otherwise.
	/// </summary>
	private ArrayList renditions = null;	// array of RenditionObject

	public RenditionObject()
	{}

	public string RenditionType
	{
		get
		{
			return renditionType;
		}
		set
		{
			renditionType = value;
		}
	}
	public string EncodedName
	{
		get
		{
			return encodedName;
		}
		set
		{
			encodedName = value;
		}
	}
	public ColorRefObject MediaHandler
	{
		get
		{
			return mediaHandler;
		}
		set
		{
			mediaHandler = value;
		}
	}
	public ColorRefObject BindingEntry
	{
		get
		{
			return bindingEntry;
		}
		set
		{
			bindingEntry = value;
		}
	}
	public MediaClipObject Clip
	{
		get
		{
			return clip;
		}
		set
		{
			clip = value;
		}
	}
	public MediaPlayParamsObject Page
	{
		get
		{
			return page;
		}
		set
		{
			page = value;
		}
	}
	public MediaScreenParamsObject ScreenParameters
	{
		get
		{
			return screenParameters;
		}
		set
		{
			screenParameters = value;
		}
	}
	public ArrayList Renditions
	{
		get
		{
			return renditions;
		}
		set
		{
			renditions = value;
		}
	}

	internal override void WriteObject(Stream b, ref int counter)
	{
		if (isObjectSaved && lastSaveObjectStream == b)
		{
			return;
		}
            
		int index;
		RenditionObject child;

		// Nested renditions are written before the other children and before this dictionary. Each
		// nested rendition does the same for its own children, so a tree of renditions comes out
		// bottom-up.
		if (renditions != null)
		{
			for (index = 0; index < renditions.Count; index++)
			{
				child = (RenditionObject) renditions[index];
				child.Document = document;
				child.WriteObject(b, ref counter);
			}
		}
                        
		// Each child is given this object's document first, so its text and any encryption use the
		// same SecurityManager.
		if (mediaHandler != null)
		{
			mediaHandler.Document = document;
			mediaHandler.WriteObject(b, ref counter);
		}

		if (bindingEntry != null)
		{
			bindingEntry.Document = document;
			bindingEntry.WriteObject(b, ref counter);
		}

		if (clip != null)
		{
			clip.Document = document;
			clip.WriteObject(b, ref counter);
		}

		if (page != null)
		{
			page.Document = document;
			page.WriteObject(b, ref counter);
		}

		if (screenParameters != null)
		{
			screenParameters.Document = document;
			screenParameters.WriteObject(b, ref counter);
		}

		base.WriteObject(b, ref counter);

		StringBuilder sb = new StringBuilder();
		string enc = ""; 

		sb.AppendFormat("{0} 0 obj\n<<\n/Type /Rendition\n", objectID);

		if (renditionType != "")
		{
			// Appended as is, so the value must already be valid PDF syntax, such as a name with
			// its slash.
			sb.AppendFormat("/S {0}\n", renditionType);
		}
            
		if (encodedName != "")
		{
			// Encoding.ASCII turns any character outside the ASCII range into '?' before
			// encryption, and the string EncryptString returns is written unchanged.
			enc = PdfEncryption.EncryptString(document.SecurityManager, objectID, 0, Encoding.ASCII.GetBytes(encodedName));
			sb.AppendFormat("/N {0}\n", enc);
		}

		if (mediaHandler != null)
		{
			sb.AppendFormat("/MH {0} 0 R\n", mediaHandler.ObjectID);
		}
            
		if (bindingEntry != null)
		{
			sb.AppendFormat("/BE {0} 0 R\n", bindingEntry.ObjectID);
		}
            
		if (clip != null)
		{
			sb.AppendFormat("/C {0} 0 R\n", clip.ObjectID);
		}
            
		if (page != null)
		{
			sb.AppendFormat("/P {0} 0 R\n", page.ObjectID);
		}
            
		if (screenParameters != null)
		{
			sb.AppendFormat("/SP {0} 0 R\n", screenParameters.ObjectID);
		}
            
		if (renditions != null)
		{
			// An empty but non-null list still writes /R []; only null leaves the key out. Each
			// element adds "n 0 R ", so ObjectIDs 4 and 9 give /R [4 0 R 9 0 R ].
			sb.Append("/R [");
			for (int j = 0; j < renditions.Count; j++)
			{
				RenditionObject rendition = (RenditionObject) renditions[j];
				sb.AppendFormat("{0} 0 R ", rendition.ObjectID);
			}
			sb.Append("]\n");
		}
            
		sb.Append(">>\nendobj\n");
		writeStringToStream(b, sb.ToString());
	}
        
	internal override void PrepareChildren(Stream b)
	{
		if (mediaHandler != null)
		{
			mediaHandler.PrepareChildren(b);
		}

		if (bindingEntry != null)
		{
			bindingEntry.PrepareChildren(b);
		}

		if (clip != null)
		{
			clip.PrepareChildren(b);
		}

		if (page != null)
		{
			page.WriteReferences(b);
		}

		if (screenParameters != null)
		{
			screenParameters.WriteReferences(b);
		}
            
		if (renditions != null)
		{
			for (int j = 0; j < renditions.Count; j++)
			{
				RenditionObject rendition = (RenditionObject) renditions[j];
				rendition.PrepareChildren(b);
			}
		}
                        
		base.PrepareChildren(b);
	}
        
	internal override int CountObjects(Guid guid)
	{
		base.CountObjects(guid);
		int num = 0;

		// Each child not yet counted under this guid adds 1 plus its own count. For example, an
		// uncounted media handler whose CountObjects returns 2, plus an already counted clip,
		// gives 3.
		if (mediaHandler != null)
		{
			if (!mediaHandler.IsCounted(guid))
			{
				num++;
				num += mediaHandler.CountObjects(guid);
			}
		}
            
		if (bindingEntry != null)
		{
			if (!bindingEntry.IsCounted(guid))
			{
				num++;
				num += bindingEntry.CountObjects(guid);
			}
		}
            
		if (clip != null)
		{
			if (!clip.IsCounted(guid))
			{
				num++;
				num += clip.CountObjects(guid);
			}
		}
            
		if (page != null)
		{
			if (!page.IsCounted(guid))
			{
				num++;
				num += page.CountObjects(guid);
			}
		}
            
		if (screenParameters != null)
		{
			if (!screenParameters.IsCounted(guid))
			{
				num++;
				num += screenParameters.CountObjects(guid);
			}
		}
            
		if (renditions != null)
		{
			for (int j = 0; j < renditions.Count; j++)
			{
				RenditionObject rendition = (RenditionObject) this.renditions[j];
				if (!rendition.IsCounted(guid))
				{
					num++;
					num += rendition.CountObjects(guid);
				}
			}
		}

		isObjectCounted = true;
		return num;
	}
}
