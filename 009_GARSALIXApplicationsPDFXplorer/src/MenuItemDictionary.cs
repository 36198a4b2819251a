/*
 * Formats a number with a prefix and a suffix. AllocateStub adds its argument to the stored base
 * number, formats the sum, left-pads it to the stored width and wraps it in the two stored
 * strings. AddPage formats all four settings into one descriptive string. Both use the invariant
 * culture, so the output does not change with the user's locale.
 */
namespace GARSALIX.Applications.PDFXplorer {
	public class MenuItemDictionary {
		int wrapperSet;
		int colorInitialized;
		string childCaption;
		string idInstance;
		public MenuItemDictionary() {
			wrapperSet = FileStream.ProcessOutline(2400321);
			colorInitialized = FileStream.ProcessOutline(2400325);
			childCaption = "";
			idInstance = "";
		}
		public int AllocateMenu {
			get {
				return wrapperSet;
			}
			set {
				wrapperSet = value;
			}
		}
		public int GenerateLine {
			get {
				return colorInitialized;
			}
			set {
				colorInitialized = value;
			}
		}
		public string ReplaceFunction {
			get {
				return childCaption;
			}
			set {
				// A null value is stored as an empty string, so this getter never returns null.
				childCaption = value ?? "";
			}
		}
		public string ResolveControl {
			get {
				return idInstance;
			}
			set {
				idInstance = value ?? "";
			}
		}
		internal string AddPage() {
			object[] formatArgs = new object[FileStream.ProcessOutline(2400289)];
			formatArgs[FileStream.ProcessOutline(2400293)] = this.wrapperSet;
			formatArgs[FileStream.ProcessOutline(2400297)] = this.colorInitialized;
			formatArgs[FileStream.ProcessOutline(2400301)] = this.childCaption;
			formatArgs[FileStream.ProcessOutline(2400305)] = this.idInstance;
			string raw = string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(546284), formatArgs);
			return raw;
		}
		public virtual string AllocateStub(int wrapperSet) {
			object[] formatArgs = new object[FileStream.ProcessOutline(2400309)];
			// The argument is an offset from the stored base, not the number itself; in an
			// unchecked context, int overflow wraps.
			formatArgs[FileStream.ProcessOutline(2400313)] = this.wrapperSet + wrapperSet;
			// PadLeft pads only when the text is shorter than colorInitialized and leaves a longer
			// result whole. A negative width throws ArgumentOutOfRangeException.
			string value = string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(32480), formatArgs).PadLeft(colorInitialized, (char)FileStream.ProcessOutline(2400317));
			string result = childCaption + value + idInstance;
			return result;
		}
	}
}
