/*
 * Holds eight DatabaseSettings values, each set at construction from a number cast via
 * QueueHelper.SearchFile. Each value is exposed through its own read/write property, which stores
 * and returns the field with no checks.
 */
using System.Drawing.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    public class BuilderSite
    {
        #region fields
        /// <summary>
        /// Each field backs exactly one property. An instance starts with these cast defaults until
        /// a setter replaces them.
        /// </summary>
        DatabaseSettings outputics = (DatabaseSettings)QueueHelper.SearchFile(65781);
        DatabaseSettings outputeps = (DatabaseSettings)QueueHelper.SearchFile(65785);
        DatabaseSettings outputcgm = (DatabaseSettings)QueueHelper.SearchFile(65789);
        DatabaseSettings outputemf = (DatabaseSettings)QueueHelper.SearchFile(65793);
        DatabaseSettings outputepl = (DatabaseSettings)QueueHelper.SearchFile(65797);
        DatabaseSettings outputifla = (DatabaseSettings)QueueHelper.SearchFile(65801);
        DatabaseSettings outputhtml = (DatabaseSettings)QueueHelper.SearchFile(65805);
        DatabaseSettings outputother = (DatabaseSettings)QueueHelper.SearchFile(65809);
        #endregion

        #region public methods
        /// <summary>
        /// For internal purposes.
        /// </summary>
        public DatabaseSettings DeployEditor
        {
            // Getters return the field as stored, so a value set through a property is what later
            // reads of that property see; no other member reads or writes these fields.
            get { return outputics; }
            // Setters neither validate nor notify, so any DatabaseSettings value is accepted and
            // simply replaces the previous one.
            set { outputics = value; }
        }
        /// <summary>
        /// For internal purposes.
        /// </summary>
        public DatabaseSettings LoadOutline
        {
            get { return outputeps; }
            set { outputeps = value; }
        }
        /// <summary>
        /// For internal purposes.
        /// </summary>
        public DatabaseSettings ToggleBitmap
        {
            get { return outputcgm; }
            set { outputcgm = value; }
        }
        /// <summary>
        /// For internal purposes.
        /// </summary>
        public DatabaseSettings IncreaseXmlFile
        {
            get { return outputemf; }
            set { outputemf = value; }
        }
        /// <summary>
        /// For internal purposes.
        /// </summary>
        public DatabaseSettings OpenNetwork
        {
            get { return outputepl; }
            set { outputepl = value; }
        }
        /// <summary>
        /// For internal purposes.
        /// </summary>
        public DatabaseSettings ListActivity
        {
            get { return outputifla; }
            set { outputifla = value; }
        }
        /// <summary>
        /// For internal purposes.
        /// </summary>
        public DatabaseSettings AttachView
        {
            get { return outputhtml; }
            set { outputhtml = value; }
        }
        /// <summary>
        /// For internal purposes.
        /// </summary>
        public DatabaseSettings ExitProject
        {
            get { return outputother; }
            set { outputother = value; }
        }
        #endregion
    }
}
