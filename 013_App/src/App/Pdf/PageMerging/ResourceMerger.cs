/*
 * Builds a new resource dictionary from two inputs, covering only the eight categories named in
 * MergeResources; any other key in either input is dropped. A category already filled from the
 * first dictionary is never extended from the second, so precedence applies to whole categories
 * rather than to single entries.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace App.Pdf.PageMerging
{
	internal class ResourceMerger
	{
		/// <summary>
		/// Copies every category from resources before any from inheritedResources. A null argument
		/// adds nothing.
		/// </summary>
		public static PDFDictionary MergeResources(PDFDictionary resources, PDFDictionary inheritedResources)
		{
			PDFDictionary merged = new PDFDictionary();
			ResourceMerger.MergeCategory("/Font", merged, resources);
			ResourceMerger.MergeCategory("/XObject", merged, resources);
			ResourceMerger.MergeCategory("/ExtGState", merged, resources);
			ResourceMerger.MergeCategory("/Shading", merged, resources);
			ResourceMerger.MergeCategory("/Pattern", merged, resources);
			ResourceMerger.MergeCategory("/ProcSet", merged, resources);
			ResourceMerger.MergeCategory("/Properties", merged, resources);
			ResourceMerger.MergeCategory("/ColorSpace", merged, resources);
			ResourceMerger.MergeCategory("/Font", merged, inheritedResources);
			ResourceMerger.MergeCategory("/XObject", merged, inheritedResources);
			ResourceMerger.MergeCategory("/ExtGState", merged, inheritedResources);
			ResourceMerger.MergeCategory("/Shading", merged, inheritedResources);
			ResourceMerger.MergeCategory("/Pattern", merged, inheritedResources);
			ResourceMerger.MergeCategory("/ProcSet", merged, inheritedResources);
			ResourceMerger.MergeCategory("/Properties", merged, inheritedResources);
			ResourceMerger.MergeCategory("/ColorSpace", merged, inheritedResources);
			return merged;
		}

		/// <summary>
		/// Acts only when target lacks the category. It then creates an empty sub-dictionary and
		/// copies the source's entries into it when the source value is itself a dictionary.
		/// </summary>
		private static void MergeCategory(string category, PDFDictionary target, PDFDictionary source)
		{
			if (source == null || source[category] == null)
			{
				return;
			}
			PDFDictionary targetCategory = target[category] as PDFDictionary;
			if (targetCategory == null)
			{
				targetCategory = new PDFDictionary();
				target[category] = targetCategory;
				source = (source[category] as PDFDictionary);
				if (source != null)
				{
					foreach (string key in source.Keys)
					{
						if (targetCategory[key] == null)
						{
							targetCategory[key] = source[key];
						}
					}
				}
			}
		}
	}
}
