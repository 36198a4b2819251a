/*
 * Defines a base class that carries a PdfArray and an ActionFactory, and QueueSite, which ties a
 * PdfDictionary to such a base object. The base constructor fills the array with a PdfNull,
 * AspectSettings.reasonEnabled and three numbers. QueueSite clears its own array and instead works
 * with the array stored in its dictionary under AspectSettings.generatorHeader. Setting
 * OpenNetwork writes the chosen object's array back into that dictionary. IncreaseXmlFile reads or
 * sets a text value on whichever object lastHandler holds.
 */
using System;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;


namespace GARSALIX.Applications.PDFXplorer
{
    public abstract class ImageFactory
    {
        private PdfArray firstCategory;
        protected ActionFactory windowAvailable;

        public ImageFactory()
        {
            firstCategory = new PdfArray();

            firstCategory.CheckDeployment(PdfNull.CloseAssistant);
            firstCategory.CheckDeployment(AspectSettings.reasonEnabled);

            firstCategory.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(47809)));
            firstCategory.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(47817)));
            firstCategory.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(47825)));
        }

        internal PdfArray DeleteDomain
        {
            get { return firstCategory; }
            set { firstCategory = value; }
        }

        public ActionFactory DeployEditor
        {
            get { return windowAvailable; }
        }
    }

    public class QueueSite : ImageFactory
    {
        #region HIGH-LEVEL METHODS

        PdfDictionary generator;
        PdfObject lastHandler;
        ImageFactory previousLock;


        public QueueSite()
        {
            DeleteDomain = null;
            // The parameterless constructor creates a new object in lastHandler, named from the
            // current tick count as a string, and a new ReferenceManager as the dictionary.
            lastHandler = new SolutionService(System.DateTime.Now.Ticks.ToString());
            generator = new ReferenceManager();
            windowAvailable = (ActionFactory)QueueHelper.SearchFile(47849);
        }

        internal QueueSite(PdfDictionary keywordsID)
        {
            DeleteDomain = null;
            generator = keywordsID;

            // The dictionary's generatorHeader entry decides which ImageFactory subclass is built;
            // when the entry is missing or is not an array, the choice rests on a QueueHelper
            // constant.
            PdfArray ExtensionList = keywordsID[AspectSettings.generatorHeader] as PdfArray;
            if (ExtensionList == null ? QueueHelper.SearchFile(47865) != 0 : ExtensionList.JoinTextFile > QueueHelper.SearchFile(47861))
            {
                // A PdfNumber at the checked index picks ProjectCollection; any other element type
                // picks TemplateEventArgs.
                if (ExtensionList[QueueHelper.SearchFile(47869)] is PdfNumber)
                {
                    previousLock = new ProjectCollection(ExtensionList);
                }
                else
                {
                    previousLock = new TemplateEventArgs(ExtensionList);
                }
            }

            windowAvailable = (ActionFactory)QueueHelper.SearchFile(47873);
        }
        #endregion

        internal PdfDictionary LoadOutline
        {
            get { return generator; }
        }

        internal PdfObject ToggleBitmap
        {
            get
            {
                return lastHandler;
            }
            set
            {
                lastHandler = value;
            }
        }

        public string IncreaseXmlFile
        {
            get
            {
                string XmlFile = "";
                // Only two kinds are handled, mapped to SolutionService and GroupEditor, and any
                // other kind gives the empty string. lastHandler is set by the parameterless
                // constructor or through ToggleBitmap; the dictionary constructor does not set it.
                int kind = (int)lastHandler.Kind;
                if (kind == QueueHelper.SearchFile(47833))
                {
                    XmlFile = (lastHandler as SolutionService).EditPage;
                }
                else if (kind == QueueHelper.SearchFile(47837))
                {
                    XmlFile = (lastHandler as GroupEditor).EditPage;
                }
                return XmlFile;
            }
            set
            {
                // Null or empty text is rejected; for kinds other than the two handled, a
                // non-empty value is accepted and dropped.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(2379));
                }

                int kind = (int)lastHandler.Kind;
                if (kind == QueueHelper.SearchFile(47841))
                {
                    (lastHandler as SolutionService).EditPage = value;
                }
                else if (kind == QueueHelper.SearchFile(47845))
                {
                    (lastHandler as GroupEditor).EditPage = value;
                }
            }
        }

        public ImageFactory OpenNetwork
        {
            get { return previousLock; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(340588));
                }
                previousLock = value;
                // Keeps the dictionary in step with the object: the new object's array replaces
                // the generatorHeader entry.
                generator[AspectSettings.generatorHeader] = previousLock.DeleteDomain;
            }
        }
    }//class
}
