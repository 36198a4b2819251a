namespace GARSALIX.Applications.PDFXplorer
{
  internal class EmulatorSite
  {
    /// <summary>
    /// The array length comes from a lookup, so this runs before the static constructor fills the
    /// contents from the next lookup slot.
    /// </summary>
    internal static short[] keywordsID = new short[QueueHelper.SearchFile(1462892)];

    /// <summary>
    /// Static constructor
    /// </summary>
    static EmulatorSite()
    {
      QueueHelper.BuildFile(EmulatorSite.keywordsID, 1462896);
    }

    /// <summary>
    /// Default constructor
    /// </summary>
    public EmulatorSite()
    {
    }
  }
}
