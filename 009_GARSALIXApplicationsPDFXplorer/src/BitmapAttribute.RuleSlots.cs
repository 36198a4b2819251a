using System;

namespace GARSALIX.Applications.PDFXplorer
{
	internal partial class BitmapAttribute
	{
		/// <summary>Rule slot of the command table; the class values it tests are only in the hidden tables.</summary>
		private static int UncheckTextFile(ServerEditor results)
		{
			throw new NotSupportedException("BitmapAttribute.UncheckTextFile: the rule's class values are only in the hidden tables.");
		}

		/// <summary>Rule slot of the command table; the class values it tests are only in the hidden tables.</summary>
		private static int CheckBookmark(ServerEditor results)
		{
			throw new NotSupportedException("BitmapAttribute.CheckBookmark: the rule's class values are only in the hidden tables.");
		}

		/// <summary>Driver step between the rule passes and RegisterConfig; no file shows it.</summary>
		private static int JoinStub(AssistantManager manager)
		{
			throw new NotSupportedException("BitmapAttribute.JoinStub: this pass is in no file.");
		}
	}
}
