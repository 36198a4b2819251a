/*
 * Writes a one-entry dictionary whose /C key refers to a MediaCriteriaObject, writing that object
 * first so the reference points to an object already in the output; preparation and counting pass
 * through to the same child.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.PDFFile;
using System.Text;

internal class ColorRefObject : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
{
	private MediaCriteriaObject color = null;
        
	public ColorRefObject()
	{}
        
	public MediaCriteriaObject Color
	{
		get
		{
			return color;
		}
		set
		{
			color = value;
		}
	}
        
	internal override void WriteObject(Stream b, ref int counter)
	{
		if (isObjectSaved && lastSaveObjectStream == b)
		{
			return;
		}
            
		if (color != null)
		{ 
			color.Document = document;
			color.WriteObject(b, ref counter);
		}
            
		base.WriteObject(b, ref counter);

		StringBuilder sb = new StringBuilder();
		sb.AppendFormat("{0} 0 obj\n<<\n", objectID);
		if (color != null)
		{
			// Refers to the child by its ObjectID; for example, 7 gives /C 7 0 R. The child has
			// the same document set just above.
			sb.AppendFormat("/C {0} 0 R\n", ((PDFImportedObject) color).ObjectID);
		}
		sb.Append(">>\nendobj\n");
		this.writeStringToStream(b, sb.ToString());
	}
	internal override void PrepareChildren(Stream stream)
	{
		if (color != null)
		{
			color.WriteReferences(stream);
		}
		base.PrepareChildren(stream);
	}
        
	internal override int CountObjects(Guid guid)
	{
		base.CountObjects(guid);
			
		int num = 0;
		if (color != null)
		{
			if (!color.IsCounted(guid))
			{
				num++;
				num += color.CountObjects(guid);
			}
		}

		isObjectCounted = true;
		return num;
	}
}
