using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
	/// Specifies the properties of a 3D node.
    /// </summary>
    public class PDF3DNode
    {
		// represents the underlying cos dictionary
        PDFCosDictionary _dic;

        /// <summary>
		/// Initializes a new instance of the <see cref="PDF3DNode"/> class.
        /// </summary>
        public PDF3DNode()
        {
            // A new node starts with its own dictionary, while nodes read from a file share the
            // caller's dictionary, so edits go straight back into the document.
            _dic = new PDFCosDictionaryContainer();
            // The setter clamps to [0..1], so this writes 1 (fully opaque), the same value the
            // getter returns when /O is absent.
            Opacity = 100;
        }

        internal PDF3DNode(PDFCosDictionary dic)
        {
            _dic = dic;
        }

        internal PDFCosDictionary CloneServer
        {
            get { return _dic; }
            set { _dic = value; }
        }
		
		/// <summary>
        /// Gets or sets the name of the node.
        /// </summary>
        /// <value>The name of the node.</value>
        /// <exception cref="System.ArgumentNullException">Value cannot be null or empty</exception>
        public string Name
		{
			get
			{
				return _dic.ReadString("/N", null);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
                    throw new ArgumentNullException("Name", "Name cannot be null or empty.");
				}
				// Null and empty names are rejected above, so a name that was set is never empty.
				_dic[PDFNames.N] = new PDFCosString(value);
			}
		}
		
		/// <summary>
        /// Gets or sets the node opacity. Value must be in [0..1] interval.
        /// </summary>
        /// <value>The node opacity. Default value is 1 (opaque node).</value>
        public double Opacity
		{
			get
			{
                return _dic.ReadDouble("/O", 1);
			}
			set
			{
				// Out-of-range values are clamped instead of rejected, so -0.2 is stored as 0 and
				// 1.7 as 1.
				if (value < 0)
				{
					value = 0;
				}
				if (value > 1)
				{
					value = 1;
				}
				_dic[PDFNames.O] = new PDFCosNumber(value);
			}
		}
		
		/// <summary>
        /// Gets or sets a value indicating whether the 3D node is visible (enabled).
        /// </summary>
        /// <value><c>true</c> if this instance is visible; otherwise, <c>false</c>.</value>
        public bool Visible
		{
			get
			{
				return _dic.ReadBoolean("/V", true);
			}
			set
			{
				_dic[PDFNames.V] = new PDFCosBoolean(value);
			}
		}
		
        /// <summary>
        /// Gets or sets the matrix. Matrix array == null if matrix not defined.
        /// </summary>
        /// <value>The matrix.</value>
        public double[] Matrix
		{
			get
			{
                double[] arr = null;
				PDFCosArray m = _dic[PDFNames.M] as PDFCosArray;
				if (m != null)
				{
					arr = m.ToArray();				}
				return arr;
			}
			set
			{
				if (value != null)
				{
					// Only a 12-number array is accepted; any other length throws and leaves the
					// stored matrix unchanged.
					if (value.Length != 12)
					{
                        throw new ArgumentOutOfRangeException("Matrix", "Matrix array must have 12 elements.");
					}
					PDFCosArray retArr = new PDFCosArray(value);
					_dic[PDFNames.M] = retArr;
				}
				else
				{
					// Assigning null removes the /M entry, so the getter then returns null again.
					_dic[PDFNames.M] = null;
				}
			}
		}
    }
}
