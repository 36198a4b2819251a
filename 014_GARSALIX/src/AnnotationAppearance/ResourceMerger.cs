/*
 * Combines two PDF resource dictionaries into a new one, category by category, for the eight
 * categories listed in MergeResources. Entries of firstResources are copied before those of
 * secondResources, and an entry is added only when its name is not yet present, so on a name clash
 * the first dictionary wins. Other keys of the inputs are not carried over, and the input
 * dictionaries themselves are not modified.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace AnnotationAppearance
{
	internal class ResourceMerger
	{
		public static PDFDictionary MergeResources(PDFDictionary firstResources, PDFDictionary secondResources)
		{
			PDFDictionary merged = new PDFDictionary();
			ResourceMerger.MergeCategory("/Font", merged, firstResources);
			ResourceMerger.MergeCategory("/XObject", merged, firstResources);
			ResourceMerger.MergeCategory("/ExtGState", merged, firstResources);
			ResourceMerger.MergeCategory("/Shading", merged, firstResources);
			ResourceMerger.MergeCategory("/Pattern", merged, firstResources);
			ResourceMerger.MergeCategory("/ProcSet", merged, firstResources);
			ResourceMerger.MergeCategory("/Properties", merged, firstResources);
			ResourceMerger.MergeCategory("/ColorSpace", merged, firstResources);
			ResourceMerger.MergeCategory("/Font", merged, secondResources);
			ResourceMerger.MergeCategory("/XObject", merged, secondResources);
			ResourceMerger.MergeCategory("/ExtGState", merged, secondResources);
			ResourceMerger.MergeCategory("/Shading", merged, secondResources);
			ResourceMerger.MergeCategory("/Pattern", merged, secondResources);
			ResourceMerger.MergeCategory("/ProcSet", merged, secondResources);
			ResourceMerger.MergeCategory("/Properties", merged, secondResources);
			ResourceMerger.MergeCategory("/ColorSpace", merged, secondResources);
			return merged;
		}

		/// <summary>
		/// Copies the names in source's category sub-dictionary into target's, creating the target
		/// sub-dictionary on first use. A null source, or a source without the category, changes
		/// nothing.
		/// </summary>
		private static void MergeCategory(string category, PDFDictionary target, PDFDictionary source)
		{
			if (source != null && source[category] != null)
			{
				PDFDictionary targetCategory = target.GetDictionary(category, null);
				if (targetCategory == null)
				{
					targetCategory = new PDFDictionary();
					target.SetDictionary(category, targetCategory);
				}
				source = source.GetDictionary(category, null);
				if (source != null)
				{
					string[] keys = source.Keys;
					for (int i = 0; i < keys.Length; i++)
					{
						string key = keys[i];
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
