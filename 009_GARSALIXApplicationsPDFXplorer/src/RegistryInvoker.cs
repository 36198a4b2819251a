/*
 * Wraps a PdfDictionary and exposes two of its entries as typed properties: an enum choice read
 * from a string value, and a list of strings stored as a PdfArray.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using GARSALIX.Applications.PDFXplorer;
namespace GARSALIX.Applications.PDFXplorer
{
	public class RegistryInvoker
	{
		private PdfDictionary objProperties;

		/// <summary>
		/// The chained constructor runs first, so objProperties already holds the new
		/// ReferenceManager when the two default entries are written.
		/// </summary>
		public RegistryInvoker():this(new ReferenceManager())
		{
			objProperties[AspectSettings.dataCount] = AspectSettings.currentFont;
			objProperties[AspectSettings.idEnabled] = AspectSettings.currentWindow;
		}
		#region internal Members
		internal PdfDictionary ExtractControl
		{
			get
			{
				return objProperties;
			}
		}

		internal RegistryInvoker(PdfDictionary objProperties)
		{
			this.objProperties = objProperties;
		}
		#endregion
		#region Public Properties
		public TreeNodeConverter SearchFile
		{
			get
			{
                TreeNodeConverter accessLevel = (TreeNodeConverter) QueueHelper.SearchFile(22837);
				// The default returned for a missing entry is the same string as the first
				// comparison, so a missing entry yields the first branch's value. An unmatched
				// string keeps the initial lookup value.
				string  sEncryptAlgorithm = objProperties.BuildEmulator(LineManager.ExtractControl(32203), LineManager.ExtractControl(32218));
				if(sEncryptAlgorithm == LineManager.ExtractControl(32218))
				{
                    accessLevel = (TreeNodeConverter)QueueHelper.SearchFile(22841);
				}
				else if(sEncryptAlgorithm == LineManager.ExtractControl(32227))
				{
                    accessLevel = (TreeNodeConverter)QueueHelper.SearchFile(22845);
				}
				else if(sEncryptAlgorithm == LineManager.ExtractControl(32244))
				{
                    accessLevel = (TreeNodeConverter)QueueHelper.SearchFile(22849);
				}
				return accessLevel;
			}
			set
			{
				// Writes the enum's name, after a looked-up prefix, under the idEnabled key.
				objProperties[AspectSettings.idEnabled] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString());
			}
		}

		public string[] RebuildToolbar
		{
			get
			{
				System.Collections.Generic.List<string> mycryptFilters = new System.Collections.Generic.List<string>();
				// A missing entry, or one that is not a PdfArray, gives an empty array rather than
				// null.
				PdfArray objIDs = objProperties[AspectSettings.categoryCache] as PdfArray;
				if(objIDs != null)
				{
					for(int i =  QueueHelper.SearchFile(22853); i < objIDs.JoinTextFile; i +=  QueueHelper.SearchFile(22857))
					{
						mycryptFilters.Add(objIDs.SaveConfig(i));
					}
				}
				return mycryptFilters.ToArray();
			}

			set
			{
				// null sets the entry to null; otherwise each string is wrapped in a
				// SolutionService in array order.
				if(value == null)
				{
					objProperties[AspectSettings.categoryCache] = null;
				}
				else
				{
					PdfArray myCryptFilers = new PdfArray();
					for(int i =  QueueHelper.SearchFile(22861); i < value.Length; i +=  QueueHelper.SearchFile(22865))
					{
						myCryptFilers.CheckDeployment(new SolutionService(value[i]));
					}
					objProperties[AspectSettings.categoryCache] = myCryptFilers;
				}
			}
		}
		#endregion
	}
}
