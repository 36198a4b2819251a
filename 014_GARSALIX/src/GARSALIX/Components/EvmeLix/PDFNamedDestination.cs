using System.ComponentModel;

using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.EvmeLix
{
    /// <summary>
    /// Represents a PDF destination.
    /// </summary>
    public class PDFNamedDestination : PDFDestination, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Holds the name that identifies this destination.
        /// </summary>
        private string name;
        /// <summary>
        /// Holds the direct destination that the name resolves to.
        /// </summary>
        private PDFDirectDestination destination;
        /// <summary>
        /// Backing delegate for PropertyChanged, raised only through NotifyPropertyChanged.
        /// </summary>
        private event PropertyChangedEventHandler propertyChanged;

        #endregion // Fields

        #region Constructor

        /// <summary>
        /// PDFNamedDestination constructor
        /// </summary>
        public PDFNamedDestination()
            : base() { }

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Gets or sets the destination name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                // Assigning the same string raises no notification, so repeated sets do not
                // trigger listeners.
                if (this.name != value)
                {
                    this.name = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// Gets or sets the destination.
        /// </summary>
        public PDFDirectDestination Destination
        {
            get { return this.destination; }
            set
            {
                // This compares references, so an equal but distinct destination object still
                // counts as a change.
                if (this.destination != value)
                {
                    this.destination = value;
                    this.NotifyPropertyChanged("Destination");
                }
            }
        }
        #endregion // Properties

        #region Events

        /// <summary>
        /// Occurs whenever a property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this.propertyChanged += value; }
            remove { this.propertyChanged -= value; }
        }

        #endregion // Events

        #region Methods

        /// <summary>
        /// Notifies that a property has changed
        /// </summary>
        /// <param name="property">The name of the changed property.</param>
        private void NotifyPropertyChanged(string property)
        {
            // With no subscriber the delegate is null, and calling it would throw.
            if (this.propertyChanged != null)
            {
                this.propertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        #endregion // Methods
    }
}
