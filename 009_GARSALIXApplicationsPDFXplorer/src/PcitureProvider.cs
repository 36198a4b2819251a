/*
 * A PathLoader whose SearchFile accepts only a non-null DialogDictionary and stores it in the base
 * serializer field. RebuildToolbar keeps its own value and rejects DialogDictionary.
 */
using System;


namespace GARSALIX.Applications.PDFXplorer
{
	public class PcitureProvider : PathLoader
	{
		private MethodSerializer path_width;

		public PcitureProvider(DialogDictionary order) : base((MethodSerializer)order)
		{
			
		}

		public override MethodSerializer SearchFile
		{
			get
			{
				return serializer;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(LineManager.ExtractControl(414382), LineManager.ExtractControl(414393));
				}
				
				DialogDictionary dialog = value as DialogDictionary;
				
				if (dialog == null)
				{
					throw new ArgumentException(LineManager.ExtractControl(414452));
				}
				
				// Reached only for a DialogDictionary; null throws ArgumentNullException and any
				// other MethodSerializer throws ArgumentException.
				serializer = value;
			}
		}

		public MethodSerializer RebuildToolbar
		{
			get
			{
				return path_width;
			}
			set
			{
				if (value is DialogDictionary)
				{
					throw new ArgumentException(LineManager.ExtractControl(414561));
				}
				
				path_width = value;
			}
		}
	}
}
