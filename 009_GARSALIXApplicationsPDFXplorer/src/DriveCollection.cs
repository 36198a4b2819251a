/*
 * Throwable error that DeleteDomain raises on bad input, passing its message to IconOptions.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class DriveCollection : IconOptions
    {
        public DriveCollection(string message) : base(message)
        {
        }
    }
}
