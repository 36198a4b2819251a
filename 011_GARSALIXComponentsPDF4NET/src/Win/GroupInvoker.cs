/*
 * Wraps a container dictionary that starts with S set to MCD and with P holding a dictionary with
 * a TF string. The properties read and write string entries of that dictionary. ConnectAssistant
 * keeps a FunctionResolver and mirrors its FreePciture object into D, so the field and the
 * dictionary agree.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.IO;
namespace GARSALIX.Components.PDF4NET.Win
{	
	internal class GroupInvoker
	{
		internal GroupInvoker()
		{
			this.currentSession = new PDFCosDictionaryContainer();
			this.currentSession[PDFNames.S] = (PDFCosObject)PDFNames.MCD;
			PDFCosDictionary parentDictionary = new PDFCosDictionary();
			parentDictionary[PDFNames.TF] = (PDFCosObject)new PDFCosString(AddinList.ToggleFile(24128));
			this.currentSession[PDFNames.P] = (PDFCosObject)parentDictionary;
		}

		internal PDFCosDictionaryContainer FreePciture
		{
			get
			{
				return this.currentSession;
			}
			set
			{
				this.currentSession = value;
			}
		}

		internal string UncheckAssembly
		{
			get
			{
				// The getter reads through a key from AddinList and returns "" when the entry is
				// missing; the setter writes PDFNames.N.
				return this.currentSession.AllocateVector(AddinList.ToggleFile(15006), "");
			}
			set
			{
				this.currentSession[PDFNames.N] = (PDFCosObject)new PDFCosString(value);
			}
		}

		public string HideAssistant
		{
			get
			{
				// Same pattern as above: missing gives "", and the setter writes CT.
				return this.currentSession.AllocateVector(AddinList.ToggleFile(24121), "");
			}
			set
			{
				this.currentSession[PDFNames.CT] = (PDFCosObject)new PDFCosString(value);
			}
		}

		internal FunctionResolver ConnectAssistant
		{
			get
			{
				return this.valuesDisposed;
			}
			set
			{
				this.valuesDisposed = value;
				// Null writes null to D rather than leaving the old resolver's object there.
				if (this.valuesDisposed != null)
				{
					this.currentSession[PDFNames.D] = (PDFCosObject)this.valuesDisposed.FreePciture;
					return;
				}
				this.currentSession[PDFNames.D] = null;
			}
		}

		private PDFCosDictionaryContainer currentSession;

		private FunctionResolver valuesDisposed;
	}
}
