/*
 * Describes one entry that refers to a slice of a shared DialogOptions array through two indices
 * fixed at construction. Left_Info and Right_Info look up the array at those indices, and
 * ResolvePane derives a count from them. Three further fields take starting values from
 * QueueHelper.SearchFile. A LineProvider can point to another one through IncreaseXmlFile, and it
 * holds a second DialogOptions array in PublishReference. The array reference can be replaced
 * later, but the indices cannot, so every array assigned must stay large enough for both. Most
 * other members are plain read/write slots.
 */
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class LineProvider
	{
		#region DATA MEMBERS
		private LineProvider m_left;
		private DialogOptions[] m_info;
		private int m_key;
		private int m_left_key;
		private int m_right_key;
		private int m_redBias;
		private int m_greenBias;
		private int m_right;
		private DirectoryManager m_red;
		private DirectoryManager m_green;
		private DialogOptions[] m_blue;

		#endregion DATA MEMBER DECLARATIONS

		#region CONTRUCTOR

		/// <summary>
		/// p_info is stored by reference, not copied, so later changes to that array's elements
		/// show through Left_Info and Right_Info.
		/// </summary>
		internal LineProvider(int p_key, DialogOptions[] p_info, int p_left_key,
			int p_right_key,
			int p_right,
			int p_left)
		{
			this.m_key = p_key;
			this.m_info = p_info;
			this.m_left_key = p_left_key;
			this.m_right_key = p_right_key;
			this.m_right = p_right;
			this.m_greenBias = p_left;
			// These three lookups mirror the ones in DialogOptions. The cast results start
			// DisableOutline and SortEmulator.
			this.m_redBias = QueueHelper.SearchFile(1646056);
			this.m_red = (DirectoryManager)QueueHelper.SearchFile(1646060);
			this.m_green = (DirectoryManager)QueueHelper.SearchFile(1646064);
			this.m_blue = null;
			this.m_left = null;
		}
		#endregion CONTRUCTOR

		#region PROPERTIES
		//---------------------------------
		internal LineProvider IncreaseXmlFile
		//---------------------------------
		{
			// Starts null; a null result means no further LineProvider is linked.
			get { return m_left; }
			set
			{
				m_left = value;
			}
		}
		//---------------------------------
		internal DialogOptions[] OpenNetwork
		//---------------------------------
		{
			// Assigning a new array keeps ListActivity and ExitProject unchanged, so the new array
			// must still cover both indices.
			get { return m_info; }
			set
			{
				m_info = value;
			}
		}
		//---------------------------------
		internal int ListActivity
		//---------------------------------
		{
			// Read-only; it is set once from p_left_key.
			get { return m_left_key; }
		}
		//---------------------------------
		internal DialogOptions Left_Info
		//---------------------------------
		{
			// Returns null when no array is held. Otherwise an index outside the array throws
			// IndexOutOfRangeException.
			get { return m_info == null ? null : m_info[m_left_key]; }
		}
		//---------------------------------
		internal int ExitProject
		//---------------------------------
		{
			// Read-only; it is set once from p_right_key.
			get { return m_right_key; }
		}
		//----------------------------------
		internal DialogOptions Right_Info
		//----------------------------------
		{
			// Same rules as Left_Info, using the right index.
			get { return m_info == null ? null : m_info[m_right_key]; }
		}
		//----------------------------------
		internal int ResolvePane
		//----------------------------------
		{
			// Example: with left index 2 and right index 5, this is 3 plus the SearchFile value.
			// If the right index is below the left one, the difference is negative.
			get { return m_right_key - m_left_key + QueueHelper.SearchFile(1646052); }
		}
		//----------------------------------
		internal int Right
		//----------------------------------
		{
			// Right holds p_key, not any of the right-side indices.
			get { return m_key; }
			set
			{
				m_key = value;
			}
		}
		//----------------------------------
		internal int JoinStub
		//----------------------------------
		{
			// Seeded in the constructor from SearchFile and can be overwritten freely afterwards.
			get { return m_redBias; }
			set
			{
				m_redBias = value;
			}
		}
		//-----------------------------------
		internal int FormatTextFile
		//-----------------------------------
		{
			// FormatTextFile holds the constructor's p_right value, separate from ExitProject.
			get { return m_right; }
			set
			{
				m_right = value;
			}
		}
		//------------------------------------
		internal DirectoryManager DisableOutline
		//------------------------------------
		{
			// Starts as the cast SearchFile result, not null.
			get { return m_red; }
			set
			{
				m_red = value;
			}
		}
		//-------------------------------------
		internal DirectoryManager SortEmulator
		//--------------------------------------
		{
			get { return m_green; }
			set
			{
				m_green = value;
			}
		}
		//---------------------------------------
		internal DialogOptions[] PublishReference
		//---------------------------------------
		{
			// PublishReference starts null and is filled only through this setter.
			get { return m_blue; }
			set
			{
				m_blue = value;
			}
		}
		#endregion PROPERTIES
	}
}
