/*
 * Forwards EditDeployment and EnableStub calls, with arguments unchanged, to valuesLength and
 * returns its result.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class StubConverter : PathDictionary
	{
		/// <summary>
		/// Both arguments go straight to the PathDictionary constructor, and nothing is stored
		/// here.
		/// </summary>
		protected internal StubConverter(GroupInfo cancelToken, DeviceService firstWrapper) : base(cancelToken, firstWrapper)
		{
		}

		/// <summary>
		/// Factory that returns the new instance typed as GroupInfo, so callers see only that type.
		/// </summary>
		internal static GroupInfo RemoveResource(GroupInfo cancelToken, DeviceService firstWrapper)
		{
			return new StubConverter(cancelToken, firstWrapper);
		}

		internal override LineFactory EditDeployment(LineFactory cancelToken, int firstWrapper)
		{
			return valuesLength.EditDeployment(cancelToken, firstWrapper);
		}

		internal override LineFactory EnableStub(LineFactory cancelToken, int firstWrapper)
		{
			return valuesLength.EnableStub(cancelToken, firstWrapper);
		}
	}
}
