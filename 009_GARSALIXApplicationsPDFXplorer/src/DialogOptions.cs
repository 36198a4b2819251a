/*
 * Holds one set of values: a key, two DirectoryManager links, two flags and several integers.
 * LineProvider keeps an array of these and picks entries by index. The constructor seeds only
 * m_redBias and m_greenBias, from QueueHelper.SearchFile. Every other field starts at its default
 * (0, null or false) until a caller assigns it through the matching property. No property checks
 * or changes its value, so each one is a plain read/write slot.
 */
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class DialogOptions
	{
		private int m_key;
		private DirectoryManager m_left;
		private DirectoryManager m_right;
		private bool m_left_key;
		private bool m_right_key;
		private int m_redBias;
		private BuilderToken m_greenBias;
		private int m_blueBias;
		private int m_cBias;
		private int m_chain;
		private int m_textFormat;

		internal DialogOptions()
		{
			// The argument is passed as given. The result becomes the starting value of
			// CheckBookmark.
			m_redBias = QueueHelper.SearchFile(1646068);
			// The same lookup's result is cast to BuilderToken, so ResolvePane starts with a value
			// rather than the type's default.
			m_greenBias = (BuilderToken)QueueHelper.SearchFile(1646072);
		}

		/// <summary>
		/// IncreaseXmlFile is 0 until set; nothing here derives it from other fields.
		/// </summary>
		internal int IncreaseXmlFile
		{
			get { return m_key; }
			set
			{
				m_key = value;
			}
		}
		/// <summary>
		/// OpenNetwork and ListActivity start null, so callers must assign them before
		/// dereferencing.
		/// </summary>
		internal DirectoryManager OpenNetwork
		{
			get { return m_left; }
			set
			{
				m_left = value;
			}
		}
		internal DirectoryManager ListActivity
		{
			get { return m_right; }
			set
			{
				m_right = value;
			}
		}
		internal bool AttachView
		{
			get { return m_left_key; }
			set
			{
				m_left_key = value;
			}
		}
		internal bool ExitProject
		{
			get { return m_right_key; }
			set
			{
				m_right_key = value;
			}
		}
		internal int CheckBookmark
		{
			get { return m_redBias; }
			set
			{
				m_redBias = value;
			}
		}
		internal BuilderToken ResolvePane
		{
			get { return m_greenBias; }
			set
			{
				m_greenBias = value;
			}
		}
		/// <summary>
		/// OpenOutline reads and writes the field named blueBias, unrelated to LineProvider.JoinStub.
		/// </summary>
		internal int OpenOutline
		{
			get { return m_blueBias; }
			set
			{
				m_blueBias = value;
			}
		}
		internal int JoinStub
		{
			get { return m_cBias; }
			set
			{
				m_cBias = value;
			}
		}
		internal int FormatTextFile
		{
			get { return m_chain; }
			set
			{
				m_chain = value;
			}
		}
		/// <summary>
		/// DisableOutline maps to the textFormat field.
		/// </summary>
		internal int DisableOutline
		{
			get { return m_textFormat; }
			set
			{
				m_textFormat = value;
			}
		}
	}
}
