/*
 * Extends FunctionTable with two boolean flags, HideReference and DetachQueue, which stay false
 * until set; the constructor passes its dictionary straight to the base class.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class TemplateConverter : FunctionTable
	{
		private bool hideReference;
		private bool detachQueue;
		internal TemplateConverter(PDFCosDictionary dictionary) : base(dictionary)
		{
		}
		internal bool HideReference
		{
			get
			{
				return this.hideReference;
			}
			set
			{
				this.hideReference = value;
			}
		}
		internal bool DetachQueue
		{
			get
			{
				return this.detachQueue;
			}
			set
			{
				this.detachQueue = value;
			}
		}
	}
}
