/*
 * Encodes a constructed element that holds an ordered list of child resolvers. The output is one
 * tag byte with 32 added, then the length bytes for the summed child sizes, then each child's
 * encoding in list order.
 */
using System.Collections.Generic;


namespace GARSALIX.Components.PDF4NET.Win 
{
	internal class DialogType : ConnectionResolver
	{
		protected List<ConnectionResolver> _seq;
		internal DialogType()
		{
			uriDisposed=AssemblyEventArgs.handlerPosition;
			_seq=new List<ConnectionResolver>();
		}

		internal List<ConnectionResolver> ChangeXmlFile
		{
			get
			{	return _seq;}
		}


		internal override void SortWindow(System.IO.Stream stream)
		{
			stream.WriteByte((byte)((int)uriDisposed+32));	// add 32 - constructed tag bit is set
			int contentLen=ConnectAspect();

			byte[] buflen=ClearDatabase(contentLen);
			stream.Write(buflen, 0, buflen.Length);

			for(int i=0;i<_seq.Count;i++)
			{	_seq[i].SortWindow(stream);}
		}
		
		internal override int CheckPlugin()
		{
			int contentLen=ConnectAspect();
			// For example, children totalling 10 bytes give 10, plus the length bytes, plus 1 tag
			// byte.
			contentLen+=ClearDatabase(contentLen).Length + 1; // +1 for tag
			return contentLen;
		}
		
		
		/// <remarks>
		/// instead calc,write val
		/// </remarks>
		protected override void ExtractLine()
		{
			// The buffer is presized with CheckPlugin and filled by SortWindow. currentNode holds
			// the result only from this call, so children added later appear only when it runs
			// again.
			System.IO.MemoryStream stream = new System.IO.MemoryStream(  CheckPlugin() );
			SortWindow(stream);
			currentNode=stream.ToArray();
		}

		private int ConnectAspect()
		{
			int contentLen=0;
			for(int i=0;i<_seq.Count;i++)
			{contentLen+=_seq[i].CheckPlugin();}
			return contentLen;
		}

	}
}
