using System.Globalization;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Content
{
  /// <summary>
  /// The provider of the Bates numbering system.
  /// </summary>
  public class PDFBatesNumberProvider
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="PDFBatesNumberProvider"/> class.
    /// </summary>
    public PDFBatesNumberProvider()
    {
      m_startNumber = 1;
      m_numberOfDigits = 6;
      m_prefix = "";
      m_suffix = "";
    }

    private int m_startNumber;
    /// <summary>
    /// Gets or sets a start number of the bates numbering system.
    /// </summary>
    public int StartNumber
    {
      get
      {
        return m_startNumber;
      }
      set
      {
        m_startNumber = value;
      }
    }

    private int m_numberOfDigits;
    /// <summary>
    /// Gets or sets the number of digits of the bates number.
    /// </summary>
    public int NumberOfDigits
    {
      get
      {
        return m_numberOfDigits;
      }
      set
      {
        m_numberOfDigits = value;
      }
    }

    private string m_prefix;
    /// <summary>
    /// Gets or sets a prefix of the bates number.
    /// </summary>
    public string Prefix
    {
      get
      {
        return m_prefix;
      }
      set
      {
        // Null is stored as empty so the concatenation in GetBatesNumber needs no null check.
        m_prefix = value == null ? "" : value;
      }
    }

    private string m_suffix;
    /// <summary>
    /// Gets or sets a suffix of the bates number.
    /// </summary>
    public string Suffix
    {
      get
      {
        return m_suffix;
      }
      set
      {
        // Null is stored as empty, as for Prefix.
        m_suffix = value == null ? "" : value;
      }
    }

    /// <summary>
    /// Formats all four settings with the invariant culture so the output does not depend on the
    /// machine locale.
    /// </summary>
    internal string SaveConfig()
    {
      return string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(566317), m_startNumber, m_numberOfDigits, m_prefix, m_suffix);
    }

    /// <summary>
    /// Gets the bates number for specified page
    /// </summary>
    /// <param name="pageIndex">Page number.</param>
    /// <returns>Bates number.</returns>
    public virtual string GetBatesNumber(int pageIndex)
    {
      // The page index is added to the start number and padded with zeros to the digit count; with
      // start 1, 6 digits and page 4 this gives "000005". Longer numbers are never truncated.
      string number = string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(97647), m_startNumber + pageIndex).PadLeft(m_numberOfDigits, '0');

      return m_prefix + number + m_suffix;
    }
  }
}
