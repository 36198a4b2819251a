/*
 * Holds a row number, a ConfigOptions column and an expand flag. Until they are assigned these are
 * 0, null and false, and the properties change nothing on read or write.
 */
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer {
	internal class ResourceOptions {
		private int _greenBias;
		private ConfigOptions _blueBias;
		private bool _chain;

		public ResourceOptions() {
		}
		internal int Row {
			get {
				return _greenBias;
			}
			set {
				_greenBias = value;
			}
		}
		/// <summary>
		/// Column starts null, so callers must assign it before use.
		/// </summary>
		internal ConfigOptions Column {
			get {
				return _blueBias;
			}
			set {
				_blueBias = value;
			}
		}
		internal bool Expand {
			get {
				return _chain;
			}
			set {
				_chain = value;
			}
		}
	}
}
