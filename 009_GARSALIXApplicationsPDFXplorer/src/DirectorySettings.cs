/*
 * Links a settings node to another DirectorySettings through SearchFile and to a LineProvider
 * through RebuildToolbar. Chains of nodes can be built by assigning these links after
 * construction. Both links start null, so the first node in such a chain is recognized by a null
 * SearchFile.
 */
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer {
	internal class DirectorySettings {
		#region DATA MEMBERS
		private DirectorySettings m_grandparent;
		private LineProvider m_parent;
		#endregion DATA MEMBER DECLARATIONS

		#region CONTRUCTOR

		internal DirectorySettings() {
			// Both links are set to null explicitly, which matches the defaults a new object
			// already has.
			m_grandparent = null;
			m_parent = null;
		}
		#endregion CONTRUCTOR

		#region PROPERTIES
		//---------------------------------
		internal DirectorySettings SearchFile
		//---------------------------------
		{
			// SearchFile returns the field named grandparent; the naming differs but it is one link.
			get { return m_grandparent; }
			set {
				m_grandparent = value;
			}
		}
		//---------------------------------
		internal LineProvider RebuildToolbar
		//---------------------------------
		{
			// A null result means no LineProvider has been attached yet.
			get { return m_parent; }
			set {
				m_parent = value;
			}
		}
		#endregion PROPERTIES
	}
}
