/*
 * Stores a string property as an encoded stream inside a ViewEditor kept under activeColor. The
 * setter and the dictionary constructor follow one rule: the text is prefixed with
 * ExtractControl(340920) and encoded as UTF-16 big-endian. Data longer than the SearchFile
 * threshold goes through TemplateResolver.ToggleBitmap and is tagged outputInitialized = fontMap,
 * while shorter data is stored raw.
 */
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
	public class MenuItemTable : PageResolver
	{
		public string FormatTextFile
		{
			get
			{
				var viewEditor = ToggleBitmap[AspectSettings.activeColor] as ViewEditor;
				var array = (viewEditor.Enable as BitmapEventArgs).DisconnectBitmap();
				// Decodes the stream bytes from the SearchFile(48465) offset to the end of the
				// array.
				return TreeNodeAttribute.ToggleDialog(array, QueueHelper.SearchFile(48465), array.Length);
			}
			set
			{
				// Null is treated as an empty string, so the prefix alone is still encoded.
				if (value == null)
				{
					value = "";
				}
				var viewEditor = ToggleBitmap[AspectSettings.activeColor] as ViewEditor;
				if (viewEditor == null)
				{
					viewEditor = new ViewEditor();
					ToggleBitmap[AspectSettings.activeColor] = viewEditor;
				}
				var array = Encoding.BigEndianUnicode.GetBytes(LineManager.ExtractControl(340920) + value);
				if (array.Length > QueueHelper.SearchFile(48469))
				{
					viewEditor.UnregisterActivator = TemplateResolver.ToggleBitmap(new System.IO.MemoryStream(array));
					viewEditor[AspectSettings.outputInitialized] = AspectSettings.fontMap;
				}
				else
				{
					viewEditor.UnregisterActivator = new BitmapEventArgs();
					viewEditor.UnregisterActivator.Write(array, QueueHelper.SearchFile(48473), array.Length);
				}
			}
		}

		public MenuItemTable()
			: base((DriveStack)QueueHelper.SearchFile(48477))
		{
			ToggleBitmap[AspectSettings.managerHeader] = AspectSettings.nameLength;
		}

		internal MenuItemTable(PdfDictionary keywordsID)
			: this(keywordsID, new System.Collections.Generic.Dictionary<PdfDictionary, PageResolver>())
		{
		}

		internal MenuItemTable(PdfDictionary keywordsID, System.Collections.Generic.Dictionary<PdfDictionary, PageResolver> windowAvailable)
			: base((DriveStack)QueueHelper.SearchFile(48481), keywordsID, windowAvailable)
		{
			var upgradeFilterDef = keywordsID[AspectSettings.activeColor] as ViewEditor;
			if (upgradeFilterDef == null)
			{
				upgradeFilterDef = new ViewEditor();
				// When no ViewEditor exists, text from the ExtractControl(340923) entry seeds a
				// new one; an empty or absent entry yields an empty ViewEditor.
				var text = keywordsID.BuildEmulator(LineManager.ExtractControl(340923), "");
				if (text != "")
				{
					var array = Encoding.BigEndianUnicode.GetBytes(LineManager.ExtractControl(340920) + text);
					if (array.Length > QueueHelper.SearchFile(48485))
					{
						upgradeFilterDef.UnregisterActivator = TemplateResolver.ToggleBitmap(new System.IO.MemoryStream(array));
						upgradeFilterDef[AspectSettings.outputInitialized] = AspectSettings.fontMap;
					}
					else
					{
						upgradeFilterDef.GenerateDatabase = array;
					}
				}
				// Storing the ViewEditor back lets the FormatTextFile getter find it later.
				keywordsID[AspectSettings.activeColor] = upgradeFilterDef;
			}
		}
	}
}
