/*
 * Holds two strings: the first may be empty and the second is required. Instances come from the
 * constructor or from the DisposeTreeNode factory, and the two properties read and replace each
 * string.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
	public class BuilderTable
	{
		private string uriTarget;
		private string filter;

		/// <summary>
		/// Initializes a new instance of the <see cref="BuilderTable" /> class.
		/// </summary>
		public BuilderTable(string nextValues, string keywordsToken)
		{
			// Only null is refused here, so an empty second string gets through the constructor,
			// although the DetachView setter refuses it.
			if(keywordsToken == null)
			{
				throw new System.ArgumentNullException(TextFileSerializer.ShowBuilder(25801));
			}

			// A null first string is stored as empty, and the UncheckView setter does the same, so
			// that value is never null.
			this.uriTarget = nextValues == null ? "" : nextValues;
			this.filter = keywordsToken;
		}

		internal static BuilderTable DisposeTreeNode(string nextValues, string keywordsToken)
		{
			return new BuilderTable(nextValues, keywordsToken);
		}

		public string UncheckView
		{
			get { return this.uriTarget; }
			set { this.uriTarget = value == null ? "" : value; }
		}

		public string DetachView
		{
			get { return this.filter; }
			set
			{
				if(string.IsNullOrEmpty(value))
				{
					throw new System.ArgumentNullException(TextFileSerializer.ShowBuilder(31574), TextFileSerializer.ShowBuilder(31585));
				}
				this.filter = value;
			}
		}
	}
}
