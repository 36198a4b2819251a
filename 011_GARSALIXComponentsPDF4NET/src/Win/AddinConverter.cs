/*
 * A COS object that carries one arbitrary value through ReduceDeployment but never outputs it:
 * ToString and SelectActivity both produce the same fixed FileAttribute string, the latter writing
 * it to ConnectForm.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class AddinConverter : PDFCosObject
	{
		private object handlerEnabled;
		internal AddinConverter()
		{
		}
		internal AddinConverter(object lastTimer)
		{
			this.handlerEnabled = lastTimer;
		}
		internal object ReduceDeployment
		{
			get
			{
				return this.handlerEnabled;
			}
			set
			{
				this.handlerEnabled = value;
			}
		}
		public override string ToString()
		{
			return FileAttribute.DisablePackage(563766);
		}
		internal override void SelectActivity(ResourceInfo lastTimer, long reasonCount)
		{
			BuilderType.DisablePackage(lastTimer.ConnectForm, FileAttribute.DisablePackage(563766));
		}
	}
}
