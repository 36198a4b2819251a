using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

using GARSALIX.Components.PDF4NET.Destinations;

namespace GARSALIX.Components.PDF4NET.Actions
{
	/// <summary>
	/// Represents a go to action.
	/// </summary>
	/// <remarks>
	/// <para>A GoTo action changes the view to a specified destination (page, location, 
	/// and magnification factor).
	/// </para>
	/// <para>The GoTo action has two forms: the destination to be jumped to can 
	/// be specified either directly in the D entry of the action dictionary, or 
	/// indirectly by name, using an entry in the document's Dests name tree.
	/// </para>
	/// </remarks>
	public class PDFGoToAction : PDFAction
	{
		#region Fields

		private PDFDestination m_destination = null;
		#endregion 
		#region Constructors

		/// <summary>
		/// Constructor. Initializes a new instance of the PDFGoToAction class.
		/// </summary>
		public PDFGoToAction()
		{
            CosAction[PDFNames.S] = PDFNames.GoTo;
		}

        internal PDFGoToAction(PDFCosDictionary cosAction)
            : base(cosAction)
		{
            // An array destination names its page either by number (remote form) or by page
            // reference; the first element decides which.
            PDFCosArray dest = cosAction[PDFNames.D] as PDFCosArray;
            if (dest != null)
            {
                if (dest[0] is PDFCosNumber)
                {
                    m_destination = new PDFPageNumberDestination(dest);
                }
                else
                {
                    m_destination = new PDFPageDirectDestination(dest);
                }
            }
            else
            {
                // A string destination is a name to look up in the document's named destinations.
                PDFCosString destName = cosAction[PDFNames.D] as PDFCosString;
                if (destName != null)
                {
                    m_destination = new PDFNamedDestination();
                    (m_destination as PDFNamedDestination).CleanMemory = destName;
                }
            }
        }
		#endregion 
		#region Properties

		/// <summary>
		/// The destination to which the viewer shall jump.
		/// </summary>
		public PDFDestination Destination
		{
			get
			{
				return m_destination;
			}
			set
			{
				// Reassigning the same instance leaves the D entry untouched.
				if (m_destination != value)
				{
					m_destination = value;
					if (m_destination == null)
					{
						// Null removes the D entry entirely.
						CosAction[PDFNames.D] = null;
					}
					else if (m_destination is PDFNamedDestination)
					{
						// Named destinations are stored as their name string, other destinations
						// as their array form.
						CosAction[PDFNames.D] = (m_destination as PDFNamedDestination).CleanMemory;
					}
					else
					{
                        CosAction[PDFNames.D] = m_destination.ReduceFunction;
					}
				}
			}
		}
		#endregion
	}
}
