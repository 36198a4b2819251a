/*
 * Exposes a launch action's target file, command parameters and new-window flag as properties that
 * read and write the action dictionary directly. There is no ExecuteAction override, so executing
 * this action does nothing itself.
 */
namespace GARSALIX.Components.EvmeLix.Actions
{
	using GARSALIX.Components.PDFEngine.PDFObjects;
	using System;
	using System.Text;

	public class PDFLaunchAction : PDFAction
	{
		public PDFLaunchAction()
		{
			this.GetDictionary().SetNameEntry("/S", "/Launch");

			this.actionType = PDFActionType.Launch;
		}

		internal PDFLaunchAction(PDFDictionary actionDictionary)
			: base(actionDictionary)
		{
			this.actionType = PDFActionType.Launch;
		}

		/// <summary>
		///		File name.
		/// </summary>
		public string FileName
		{
			get
			{
				string str = "";
				// /F may be a file specification dictionary whose own /F holds the name, or a
				// plain string stored on the action; either path yields "" when nothing is stored.
				PDFDictionary fileSpec = this.GetDictionary().GetDictionary("/F", null);
				if (fileSpec != null)
				{
					str = fileSpec.GetText("/F", "");
				}
				else
				{
					str = this.GetDictionary().GetText("/F", "");
				}
				return str;
			}
			set
			{
				// Every write goes to two places: the /F file specification, created with /Type
				// /Filespec when absent, and the /F entry of the /Win dictionary, which is also
				// created on demand.
				PDFDictionary fileSpec = this.GetDictionary().GetDictionary("/F", null);
				if (fileSpec == null)
				{
					fileSpec = new PDFDictionary();
					fileSpec.SetNameEntry("/Type", "/Filespec");
					this.GetDictionary().SetDictionary("/F", fileSpec);
				}
				fileSpec.SetString("/F", value);

				PDFDictionary windowsParameters = this.GetDictionary().GetDictionary("/Win", null);
				if (windowsParameters == null)
				{
					windowsParameters = new PDFDictionary();
					this.GetDictionary().SetDictionary("/Win", windowsParameters);
				}
				windowsParameters.SetString("/F", value);
			}
		}

		/// <summary>
		///		Parameters to be passed to the launch action.
		/// </summary>
		public string Parameters
		{
			get
			{
				string str = "";
				PDFDictionary windowsParameters = this.GetDictionary().GetDictionary("/Win", null);
				if (windowsParameters != null)
				{
					// Parameters are kept only under /Win /P, so without a /Win dictionary the
					// getter returns "".
					str = windowsParameters.GetText("/P", "");
				}
				return str;
			}
			set
			{
				PDFDictionary windowsParameters = this.GetDictionary().GetDictionary("/Win", null);
				if (windowsParameters == null)
				{
					windowsParameters = new PDFDictionary();
					this.GetDictionary().SetDictionary("/Win", windowsParameters);
				}
				windowsParameters.SetString("/P", value);
			}
		}

		/// <summary>
		///		Gets or sets value indicating whether to open new window or not.
		/// </summary>
		public bool NewWindow
		{
			// An absent /NewWindow entry reads as false.
			get { return this.GetDictionary().GetBool("/NewWindow", false); }
			set { this.GetDictionary().SetBool("/NewWindow", value); }
		}
	}
}
