/*
 * Adds resource lookup to a stream-bearing PDF object. GetColorSpace asks FindResourceEntry for a
 * named entry under /ColorSpace, and FindResourceEntry searches this dictionary's /Resources and
 * then its /Parent ancestors. The visited list is what ends the ancestor walk.
 */
using App.Resources;
using Fonts.Parsing;
using GARSALIX.Components.PDFEngine.PDFObjects;
using System.Collections.Generic;
using System.ComponentModel;

namespace App.Streams
{
	internal class ContentStreamContainer : PDFCosObject
	{
		internal ContentStreamContainer(PDFDictionary dictionary) : base(dictionary)
		{
		}

		internal ContentStreamContainer(PDFCosObject cosObject) : base(cosObject)
		{
			this.streamData = cosObject.InternalStream;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal PDFObject GetColorSpace(PDFName name)
		{
			return ContentStreamContainer.FindResourceEntry(this, "/ColorSpace", name.Value);
		}

		/// <summary>
		/// Returns null when nothing is found. Only a dictionary that lacks /Resources, or lacks
		/// the category, climbs to /Parent. Once a category dictionary exists, a missing key ends
		/// the search. For example, a page whose /ColorSpace lacks /CS1 returns null even if its
		/// parent defines /CS1.
		/// </summary>
		internal static PDFObject FindResourceEntry(PDFDictionary dictionary, string category, string key)
		{
			PDFObject entry = null;
			PDFDictionary categoryDictionary = null;
			PDFDictionary resources = dictionary["/Resources"] as PDFDictionary;
			PDFDictionary current = dictionary;
			List<PDFDictionary> visited = new List<PDFDictionary> { current };
			while (entry == null)
			{
				if (resources != null)
				{
					categoryDictionary = (resources[category] as PDFDictionary);
					if (categoryDictionary != null)
					{
						entry = categoryDictionary[key];
					}
				}
				if (entry == null)
				{
					// The nearest category dictionary is authoritative, so a miss in it does not
					// fall back to ancestors.
					if (categoryDictionary != null)
					{
						break;
					}
					PDFDictionary parent = current["/Parent"] as PDFDictionary;
					// A parent chain that returns to a dictionary already visited would otherwise loop forever.
					if (parent == null || parent == current || visited.Exists(d => object.ReferenceEquals(d, parent)))
					{
						break;
					}
					current = parent;
					visited.Add(current);
					resources = (current["/Resources"] as PDFDictionary);
				}
			}
			return entry;
		}
	}
}
