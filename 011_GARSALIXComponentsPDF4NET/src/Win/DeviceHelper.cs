/*
 * Builds an encoded element from a byte array and stores it in currentNode as one tag byte, then
 * the length bytes from ClearDatabase, then the array itself.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win{
	internal class DeviceHelper: ConnectionResolver
	{
		internal DeviceHelper(byte[] val)
		{
			if(val==null)
				throw new ArgumentNullException(ConditionType.CloneToolbox(97750));

			uriDisposed=AssemblyEventArgs.categoryEnabled;
			int length=1+val.Length;
			byte[] buflen=ClearDatabase(val.Length);
			length+=buflen.Length;
			currentNode=new byte[length];
			currentNode[0]=(byte)uriDisposed;	
			Array.Copy(buflen, 0, currentNode, 1, buflen.Length);
			Array.Copy(val, 0, currentNode, 1+buflen.Length, val.Length);
			userDataAvailable=true;
		}

		/// <summary>
		/// Reports the full encoded size, with the tag and length bytes included.
		/// </summary>
		internal override int CheckPlugin()
		{
			return currentNode.Length;
		}
	}
}
