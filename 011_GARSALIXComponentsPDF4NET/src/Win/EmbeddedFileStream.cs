using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win {


  /// <summary>
  /// This is the used implementation for a file written in a PDF document.
  /// </summary>
  internal class EmbeddedFileStream
  {
    #region Variables
    /// <summary>
    /// The stream of embedded files dictionary.
    /// </summary>
    private PDFCosStream _memoryStream;
    #endregion

    #region Constructors
    /// <summary>
    /// Creates a new instance of EmbeddedFileStream object.
    /// </summary>
    internal EmbeddedFileStream()
    {
      _memoryStream = new PDFCosStream();
    }
    /// <summary>
    /// Creates a new instance of <see cref="EmbeddedFileStream"/> class using given <see cref="PDFCosStream"/> object.
    /// </summary>
    /// <param name="stream">The cos stream file object.</param>
    internal EmbeddedFileStream(PDFCosStream stream)
    {
      _memoryStream = stream;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets the cos stream.
    /// </summary>
    /// <value>The cos stream.</value>
    internal PDFCosStream CosStream
    {
      get { return _memoryStream; }
    }
    /// <summary>
    /// Gets or sets the byte array of stream.
    /// </summary>
    /// <exception cref="ArgumentNullException">If the value is null when setting it.</exception>
    internal byte[] Data
    {
      get
      {
        // The cast assumes the decoded stream is a PDFBlockStream; any other stream type throws
        // InvalidCastException.
        return ((PDFBlockStream)_memoryStream.DecodedStream).ViewBookmark();
      }
      set
      {
        if (value == null)
        {
          throw new ArgumentNullException(NetworkStream.PrintReference(428), NetworkStream.PrintReference(445));
        }
        // The stored bytes are the processed result, while DL and Size below record the length of
        // the uncompressed input. For example, 1000 input bytes give DL 1000 and Size 1000,
        // whatever the stored length.
        _memoryStream.InternalStream = ProjectSerializer.QuoteDirectory(new MemoryStream(value));
        // Filter is set to FlateDecode on every write, so readers are told to inflate the stored
        // bytes.
        _memoryStream[PDFNames.Filter] = PDFNames.FlateDecode;
        _memoryStream[PDFNames.DL] = new PDFCosNumber(value.Length);
        // An existing Params dictionary is reused so that creation and modification dates already
        // stored in it are kept.
        PDFCosDictionary pdfCosDictionary = _memoryStream[PDFNames.Params] as PDFCosDictionary;
        if (pdfCosDictionary == null)
        {
          pdfCosDictionary = new PDFCosDictionary();
          _memoryStream[PDFNames.Params] = pdfCosDictionary;
        }
        pdfCosDictionary[PDFNames.Size] = new PDFCosNumber(value.Length);
        // Each data write updates the modification date in Params to the current local time.
        this.ModificationDate = DateTime.Now;
      }
    }
    /// <summary>
    /// Gets or sets the MIME type of stream.
    /// </summary>
    /// <remarks>
    /// As it is specified in as 3.10.3 PDF v.1.7.
    /// If the stream has no subtype, an empty string is returned.
    /// </remarks>
    internal string MimeType
    {
      get
      {
        // A missing subtype gives an empty string, and the property then returns it unchanged.
        string result = _memoryStream.TestFile(NetworkStream.PrintReference(494), "");
        if (result.Length > 0)
        {
          // The first character of the stored name is dropped before the rest is converted.
          result = AssistantEditor.DetachDeployment(result.Substring(1));
        }
        return result;
      }
      set
      {
        string str = AssistantEditor.PrintPlugin(value);
        _memoryStream[PDFNames.Subtype] = new PDFCosName(NetworkStream.PrintReference(177) + str);
      }
    }
    /// <summary>
    /// Gets or sets the Creation Date.
    /// </summary>
    internal DateTime CreationDate
    {
      get
      {
        // DateTime.MinValue is returned when there is no Params dictionary or no stored date.
        DateTime val = DateTime.MinValue;
        PDFCosDictionary pdfCosDictionary = _memoryStream[PDFNames.Params] as PDFCosDictionary;
        if (pdfCosDictionary != null)
        {
          string nameForCreationDateValue = pdfCosDictionary.TestFile(NetworkStream.PrintReference(283), "");
          if (nameForCreationDateValue != "")
          {
            val = OptionsSettings.ViewSelection(nameForCreationDateValue);
          }
        }
        return val;
      }
      set
      {
        // Params is created when missing, so the date setters also work on a stream that has had
        // no data written yet.
        PDFCosDictionary pdfCosDictionary = _memoryStream[PDFNames.Params] as PDFCosDictionary;
        if (pdfCosDictionary == null)
        {
          pdfCosDictionary = new PDFCosDictionary();
          _memoryStream[PDFNames.Params] = pdfCosDictionary;
        }
        pdfCosDictionary[PDFNames.CreationDate] = new PDFCosString(OptionsSettings.DetachDeployment(value));
      }
    }
    /// <summary>
    /// Gets or sets the Modification date.
    /// </summary>
    public DateTime ModificationDate
    {
      get
      {
        // DateTime.MinValue is returned when there is no Params dictionary or no stored date.
        DateTime val = DateTime.MinValue;
        PDFCosDictionary pdfCosDictionary = _memoryStream[PDFNames.Params] as PDFCosDictionary;
        if (pdfCosDictionary != null)
        {
          string nameForModificationDateValue = pdfCosDictionary.TestFile(NetworkStream.PrintReference(310), "");
          if (nameForModificationDateValue != "")
          {
            val = OptionsSettings.ViewSelection(nameForModificationDateValue);
          }
        }
        return val;
      }
      set
      {
        PDFCosDictionary pdfCosDictionary = _memoryStream[PDFNames.Params] as PDFCosDictionary;
        if (pdfCosDictionary == null)
        {
          pdfCosDictionary = new PDFCosDictionary();
          _memoryStream[PDFNames.Params] = pdfCosDictionary;
        }
        pdfCosDictionary[PDFNames.ModDate] = new PDFCosString(OptionsSettings.DetachDeployment(value));
      }
    }
    #endregion

  }

}
