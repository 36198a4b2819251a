/*
 * Runs one PDF import as a worker operation. It configures an extractor from the inherited option
 * map, opens a repository session and document from a serialized connection and a document ID, and
 * imports either a file path or base64 contents into that document. Start, progress, completion
 * and errors are reported through the inherited UpdateStatus and SetError calls, as string
 * dictionaries tagged with a MessageType. A page callback relays page counts and turns this
 * operation's cancel flag or the process-wide exit flag into a cancellation request. An optional
 * lock token is attached before importing and released afterwards, whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;

namespace Obnevio.Client.ClientHelper
{
    public class PdfImportHelper : WorkerOperation
    {
        public PdfImportHelper(string operationId)
            : base(operationId)
        {
        }

        /// <summary>
        /// Builds a new extractor on each call and copies each recognised option onto it, with the
        /// second argument as the fallback value. For example, ImageResolution falls back to 300
        /// and the four Import switches fall back to true.
        /// </summary>
        public PdfServices.PdfExtractor GetPdfImporter()
        {
            PdfServices.PdfExtractor pdfImporter = new PdfServices.PdfExtractor("YOUR-PDF-EXTRACTOR-LICENSE-KEY");

            pdfImporter.ImportPages = GetBooleanOptionValue("ImportPages", true);
            pdfImporter.ImportImages = GetBooleanOptionValue("ImportImages", true);
            pdfImporter.ImportText = GetBooleanOptionValue("ImportText", true);
            pdfImporter.ImportEdoc = GetBooleanOptionValue("ImportEdoc", true);
            pdfImporter.MonochromeImages = GetBooleanOptionValue("MonochromeImages", false);
            pdfImporter.ImageResolution = GetIntOptionValue("ImageResolution", 300);
            pdfImporter.UserPassword = GetStringOptionValue("UserPassword");
            pdfImporter.OwnerPassword = GetStringOptionValue("OwnerPassword");
            pdfImporter.UseDirectImageExtraction = GetBooleanOptionValue("DirectImageExtraction", true);

            bool recompressImages = GetBooleanOptionValue("RecompressImages", false);
            pdfImporter.RecompressImages = recompressImages;
            // The quality level is read only when recompression is on, and only values from 0 to
            // 100 are applied. The fallback -1, or a value such as 150, leaves the extractor's own
            // setting in place.
            if (recompressImages)
            {
                int jpegQualityLevel = GetIntOptionValue("JpegQualityLevel", -1);
                if (jpegQualityLevel >= 0 && jpegQualityLevel <= 100)
                {
                    pdfImporter.JpegQualityLevel = jpegQualityLevel;
                }
            }

            if (m_options.ContainsKey("ImportAnnotations"))
            {
                // this is a new option, so, don't override default if it's missing
                pdfImporter.ImportAnnotations = GetBooleanOptionValue("ImportAnnotations", true);
            }

            // BurnAnnotations chooses the content type: true selects WorkingCopyOnly, and false or
            // absent selects Default.
            if (GetBooleanOptionValue("BurnAnnotations", false))
            {
                pdfImporter.PDFContent = PdfServices.PdfExtractor.PDFContentType.WorkingCopyOnly;
            }
            else
            {
                pdfImporter.PDFContent = PdfServices.PdfExtractor.PDFContentType.Default;
            }

            return pdfImporter;
        }

        /// <summary>
        /// Reports Running first, then checks options in this order: SerializedConnection,
        /// DocumentID, then Path or FileContents. A missing later option is therefore found only
        /// after the session exists. Every exception, including a bad DocumentID or bad base64
        /// text, reaches the outer catch, is logged at Informational level and passed to SetError,
        /// and no Done status is sent.
        /// </summary>
        public override void DoWork()
        {
            try
            {
                Dictionary<string, string> status = new Dictionary<string, string>();
                status["MessageType"] = "State";
                status["State"] = "Running";
                UpdateStatus(status);

                PdfServices.PdfExtractor pdfImporter = GetPdfImporter();
                int totalPagesInFile = 0;
                // The callback fires during the import calls below. It keeps the latest total page
                // count in the captured local and sets bCancel when this operation is cancelled or
                // Program.g_exit shows the process is shutting down.
                pdfImporter.SetPdfPageImportDelegate((object pContext, int pagesProcessed, int totalPages, ref bool bCancel) =>
                {
                    Dictionary<string, string> progress = new Dictionary<string, string>();
                    progress["MessageType"] = "Progress";
                    progress["PagesProcessed"] = pagesProcessed.ToString();
                    progress["TotalPages"] = totalPages.ToString();
                    totalPagesInFile = totalPages;
                    UpdateStatus(progress);
                    if (m_cancel || Program.g_exit)
                    {
                        bCancel = true;
                    }
                }, this);

                if (!m_options.ContainsKey("SerializedConnection"))
                {
                    throw new Exception("Serialized connection not specified");
                }

                var session = RepositoryAccess.Session.CreateFromSerializedLFConnectionString(m_options["SerializedConnection"]);
                session.AutoReconnect = false;

                if (!m_options.ContainsKey("DocumentID"))
                {
                    throw new Exception("DocumentID not specified");
                }

                // DocumentID must be a decimal integer, since int.Parse throws on anything else.
                // The document info is disposed when this block ends, after the inner finally has
                // released any lock.
                using (var docInfo = RepositoryAccess.Document.GetDocumentInfo(int.Parse(m_options["DocumentID"]), session))
                {
                    // A supplied lock token is attached to the document before any import. The
                    // matching ForgetLock in the finally runs on success and on failure.
                    if (m_options.ContainsKey("LockToken"))
                    {
                        docInfo.ImbueLock(m_options["LockToken"]);
                    }

                    try
                    {
                        if (m_options.ContainsKey("Path"))
                        {
                            // Mode is read without a presence check, so a request lacking it fails
                            // here with a missing-key error. Any value other than ImportPDFFile
                            // takes the page-import route.
                            if (m_options["Mode"] == "ImportPDFFile")
                            {
                                pdfImporter.ImportPDFFile(m_options["Path"], docInfo);
                            }
                            else
                            {
                                pdfImporter.ImportPDFPages(m_options["Path"], docInfo);
                            }
                        }
                        else
                        {
                            if (m_options.ContainsKey("FileContents"))
                            {
                                // The base64 text is decoded into memory first. Clearing the
                                // option afterwards drops the dictionary's reference to that
                                // possibly large string while the import runs.
                                using (var memoryStream = new MemoryStream(Convert.FromBase64String(m_options["FileContents"])))
                                {
                                    m_options["FileContents"] = "";
                                    if (m_options["Mode"] == "ImportPDFFile")
                                    {
                                        pdfImporter.ImportPDFStream(memoryStream, docInfo);
                                    }
                                    else
                                    {
                                        // Page import is called with a path in both branches, so
                                        // the decoded bytes go to a temporary file. The finally
                                        // deletes that file even when the import throws.
                                        string tempPath = Path.GetTempFileName();
                                        try
                                        {
                                            File.WriteAllBytes(tempPath, memoryStream.ToArray());
                                            pdfImporter.ImportPDFPages(tempPath, docInfo);
                                        }
                                        finally
                                        {
                                            File.Delete(tempPath);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("Missing Path & FileContents parameters");
                            }
                        }

                        // The dictionary that carried Running is reused here. TotalPagesProcessed
                        // is the total from the last progress callback, or 0 if no callback fired.
                        status["MessageType"] = "State";
                        status["State"] = "Done";
                        status["TotalPagesProcessed"] = totalPagesInFile.ToString();
                        UpdateStatus(status);
                    }
                    finally
                    {
                        if (m_options.ContainsKey("LockToken"))
                        {
                            docInfo.ForgetLock();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex, Logger.LogLevel.Informational);
                SetError(ex);
            }
            // Runs after success and after failure alike, discarding the serialized connection,
            // the lock token and any file contents once the work ends.
            m_options.Clear();
        }
    }
}
