/*
 * Stores bytes in a CollectionBase, with methods to add, insert, remove, search and copy them out.
 * Single-item add, remove and the indexer go through List, so CollectionBase's On* hooks run for
 * them. Range operations and Insert go through InnerList and skip those hooks.
 */
using System.Security.Permissions;
using System.Collections;
using System.Runtime.CompilerServices;
using System;
using System.Windows.Forms;
namespace GARSALIX.Applications.PDFXplorer
{
	public class PcitureEventArgs : System.Collections.CollectionBase
	{
		public PcitureEventArgs()
		{
		}
		public PcitureEventArgs( byte[] values )
		{
			RebuildToolbar(values);
		}
		/// <summary>
		/// IndexerName gives the indexer the name ExtractControl when it is used from other .NET
		/// languages.
		/// </summary>
		[ System.Runtime.CompilerServices.IndexerName("ExtractControl") ]
		public byte this[ int index ]
		{
			get
			{
				return ( byte )List[ index ];
			}
			set
			{
				List[ index ] = value;
			}
		}
		public void SearchFile( byte value )
		{
			List.Add( value );
		}
		public void RebuildToolbar( byte[] values )
		{
		    InnerList.AddRange( values );
		}
		public void ToggleDialog( byte value )
		{
			// CollectionBase's List.Remove throws ArgumentException when the value is not present.
			List.Remove( value );
		}
		public void ToggleAssistant( int index, int count )
		{
			InnerList.RemoveRange( index, count );
		}
		public void BuildFile( int index, byte[] values )
		{
			InnerList.InsertRange( index, values );
		}
		public byte[] DeleteDomain()
		{
			byte[] result = new byte[Count];
			// The start index in the list and the offset in result are both read from QueueHelper.
			// The copy needs those offsets to leave room for Count elements, or ArrayList.CopyTo
			// throws.
			InnerList.CopyTo( QueueHelper.SearchFile( 64 ), result, QueueHelper.SearchFile( 68 ), result.Length ) ;
			return result;
		}
		public void DeployEditor( int index, byte value )
		{
		    InnerList.Insert( index, value );
		}
		public int LoadOutline( byte value )
		{
			return InnerList.IndexOf( value );
		}
		public bool ToggleBitmap( byte value )
		{
			return InnerList.Contains( value );
		}
		public void IncreaseXmlFile( byte[] array, int index )
		{
		    InnerList.CopyTo( array, index );
		}
		public byte[] OpenNetwork()
		{
			byte[] result = new byte[Count];
			// Copies the whole list into a Count-sized array at an offset read from QueueHelper;
			// any offset other than zero leaves too little room when the list is not empty.
			IncreaseXmlFile( result, QueueHelper.SearchFile( 72 ) );
			return result;
		}
	}
}
