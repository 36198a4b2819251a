/*
 * Builds a media clip data dictionary (S set to MCD) whose P entry holds a TF string, and exposes
 * its N, CT and D entries as properties. The Config setter keeps the cached MediaFileSpecification
 * and the D entry in step, writing that object's CosObject or null.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	using System.Text;
	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;

	class MediaClipData
	{
		#region private fields
		PDFCosDictionaryContainer map;
		MediaFileSpecification resourceDictionary;
		#endregion

		#region constructers

		internal MediaClipData()
		{
			map = new PDFCosDictionaryContainer();
			map[PDFNames.S] = PDFNames.MCD;
			PDFCosDictionary dic = new PDFCosDictionary();
			dic[PDFNames.TF] = new PDFCosString("TEXT");
			map[PDFNames.P] = dic;
		}
		#endregion

		#region internal methods
		internal PDFCosDictionaryContainer CosObject
		{
			get { return map; }
			set { map = value; }
		}

		internal string ItemName
		{
			get { return map.GetString(PDFNames.N,""); }
			set { map[PDFNames.N] = new PDFCosString(value); }
		}

		/// <summary>
		/// Specifies the content type of the media clip.
		/// </summary>
		public string Parameters
		{
			get { return map.GetString(PDFNames.CT,""); }
			set { map[PDFNames.CT] = new PDFCosString(value); }
		}

		internal MediaFileSpecification Config
		{
			get { return resourceDictionary; }
			set
			{
				resourceDictionary = value; 
				// Assigning null writes null to D as well, matching the cleared field.
				if (resourceDictionary != null)
					map[PDFNames.D] = resourceDictionary.CosObject;
				else
					map[PDFNames.D] = null;
			}
		}
		#endregion
	}
}
