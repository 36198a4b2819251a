/*
 * Wraps an AddinType and exposes its name and nested data through validated properties. The public
 * constructor builds the AddinType, ActivatorSettings and EditorInfo chain that DetachSolution and
 * AllocateStub navigate. The two-argument constructor runs it first, then assigns through the
 * setters so their checks apply, while the internal constructor builds the AddinType from a
 * PdfDictionary without creating that chain itself.
 */
using System;
namespace GARSALIX.Applications.PDFXplorer
{
	public class File
	{
		private AddinType _bitBlt;
		
		public File()
		{
			_bitBlt = new AddinType();
			_bitBlt.ToggleAssistant = new ActivatorSettings();
			_bitBlt.ToggleAssistant.RebuildToolbar = new EditorInfo();
		}
		
		/// <summary>
		/// this() must run first because the DetachSolution setter writes into
		/// ToggleAssistant.RebuildToolbar, which only the parameterless constructor creates here.
		/// </summary>
		public File(string update, byte[] generics) : this()
		{
			ProcessOutline = update;
			DetachSolution = generics;
		}
		
		internal File(string update, PdfDictionary generics)
		{
			_bitBlt = new AddinType(generics);
			ProcessOutline = update;
		}
		
		
		// internal property
		// -----------------
		internal AddinType FindCondition
		{
			get{return(_bitBlt);}
			set{_bitBlt = value;}
		}
		
		
		// public properties
		// -----------------
		public string ProcessOutline
		{
			get{return(_bitBlt.RebuildToolbar);}
			set
			{
				// Both null and "" are rejected with ArgumentNullException.
				if (string.IsNullOrEmpty(value))
					throw new ArgumentNullException(DeploymentProvider.FindCondition(580243));
				_bitBlt.RebuildToolbar = value;
			}
		}
		
		public byte[] DetachSolution
		{
			get{return(_bitBlt.ToggleAssistant.RebuildToolbar.SearchFile);}
			set
			{
				// Unlike the string properties, an empty array is accepted; only null throws.
				if (value==null)
					throw new ArgumentNullException();
				_bitBlt.ToggleAssistant.RebuildToolbar.SearchFile = value;
			}
		}
		
		public string AllocateStub
		{
			get{return(_bitBlt.ToggleAssistant.RebuildToolbar.RebuildToolbar);}
			set
			{
				if (string.IsNullOrEmpty(value))
					throw new ArgumentNullException(DeploymentProvider.FindCondition(561618), DeploymentProvider.FindCondition(561635));
				_bitBlt.ToggleAssistant.RebuildToolbar.RebuildToolbar = value;
			}
		}

	}

}
