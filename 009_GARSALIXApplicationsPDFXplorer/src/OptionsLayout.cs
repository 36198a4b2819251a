using System;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// This class keeps a list of all the layers in the page
	/// </summary>
	public class OptionsLayout : System.Collections.ObjectModel.Collection<ControlStream>
	{
        #region constructor, destructor functions

        internal OptionsLayout()
		{
		}
		#endregion

		#region public functions and properties

		/// <summary>
		/// This function will add an entry in the layers list to the entry
		/// for the specified layer name
		/// </summary>
		/// <param name="layerName">The name of the first layer to add to the
		/// list
		/// </param>
		/// <returns>
		/// A ControlStream object for the given layer...
		/// </returns>
		public ControlStream DisconnectBookmark(string layerName)
		{
			// The name is passed to ControlStream as given; duplicate names are not rejected, and
			// each call adds a new entry.
			if(layerName == null)
				throw new System.ArgumentNullException("layerName");

			ControlStream lg = new ControlStream(layerName);
			Add(lg);
			return lg;
		}

        /// <summary>
        /// This function will add an entry in the layers list to the
        /// entry for the specified layer name
        /// </summary>
        /// <param name="labels">A list of labels for the layers to be added to
        /// the list
        /// </param>
        /// <returns>
        /// A ControlStream object for the given layer...
        /// </returns>
        public ControlStream DisconnectBookmark(params PcitureList[] labels)
        {
            // Only a null array is rejected; an empty array still adds a layer.
            if(labels == null)
                throw new System.ArgumentNullException("labels");

            ControlStream lg = new ControlStream(labels);
            Add(lg);
            return lg;
        }
        #endregion
    }
}
