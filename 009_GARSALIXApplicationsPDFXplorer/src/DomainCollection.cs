/*
 * A MenuItemInfo that reverses the base rule: its DeleteDomain accepts only a non-null
 * DialogDictionary, while a separate DeployEditor slot rejects DialogDictionary values.
 */
using System;
using System.Security.AccessControl;

namespace GARSALIX.Applications.PDFXplorer
{
	public class DomainCollection : MenuItemInfo
	{
		private MethodSerializer path_length;

		/// <summary>
		/// The base constructor assigns DeleteDomain, and virtual dispatch reaches the override
		/// here, so the DialogDictionary is accepted instead of being rejected by the base setter.
		/// </summary>
		public DomainCollection(DialogDictionary order, double manipulationMode) : base((MethodSerializer)order, manipulationMode)
		{
			
		}

		public DomainCollection(DomainCollection order) : base(order)
		{
			
		}

		public override MethodSerializer DeleteDomain
		{
			get
			{
				return windowAvailable;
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
					throw new ArgumentException(LineManager.ExtractControl(414709));
				}
				
				windowAvailable = value;
			}
		}

		public MethodSerializer DeployEditor
		{
			get
			{
				return path_length;
			}
			set
			{
				if (value is DialogDictionary)
				{
					throw new ArgumentException(LineManager.ExtractControl(414561));
				}
				
				path_length = value;
			}
		}
	}
}
