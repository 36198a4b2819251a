using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Actions
{
	/// <summary>
	/// Represents a launch action.
	/// </summary>
	/// <remarks>
	/// A Launch action launches an application or opens or prints a document.
	/// </remarks>
	public class PDFLaunchAction : PDFAction
	{
		#region Constructors

		/// <summary>
		/// Constructor. Initializes a new instance of the PDFLaunchAction class.
		/// </summary>
		public PDFLaunchAction()
		{
            CosAction[PDFNames.S] = PDFNames.Launch;
		}

        internal PDFLaunchAction(PDFCosDictionary cosAction)
            : base(cosAction)
        {
        }

		#endregion 

        #region Properties

        /// <summary>
        /// Gets or sets the name of the application to be launched or to be opened or printed as a result of the action.
        /// </summary>
        public string FileName
        {
            get
            {
                string fileName = "";
                // The Windows-specific entry is checked first and wins when it holds a non-empty
                // name.
                PDFCosDictionary fileDictionary = CosAction[PDFNames.Win] as PDFCosDictionary;
                if (fileDictionary != null)
                {
                    fileName = fileDictionary.UpdateDevice(TreeNodeStack.SortEmulator(14), "");
                }

                // Falls back to the file specification dictionary, then to a plain file string on
                // the action itself.
                if (fileName == "")
                {
                    fileDictionary = CosAction[PDFNames.F] as PDFCosDictionary;
                    if (fileDictionary != null)
                    {
                        fileName = fileDictionary.UpdateDevice(TreeNodeStack.SortEmulator(14), "");
                    }
                    else
                    {
                        fileName = CosAction.UpdateDevice(TreeNodeStack.SortEmulator(14), "");
                    }
                }
                
                return fileName;
            }
            set
            {
                // Creates the file specification dictionary on demand, typed as a Filespec.
                PDFCosDictionary fileDictionary = CosAction[PDFNames.F] as PDFCosDictionary;
                if (fileDictionary == null)
                {
                    fileDictionary = new PDFCosDictionary();
                    fileDictionary[PDFNames.Type] = PDFNames.Filespec;
                    CosAction[PDFNames.F] = fileDictionary;
                }
                // The name is written to both the file specification and the Windows entry so
                // either lookup in the getter finds it.
                fileDictionary[PDFNames.F] = new PDFCosString(value);

                PDFCosDictionary fileDictionary2 = CosAction[PDFNames.Win] as PDFCosDictionary;
                if (fileDictionary2 == null)
                {
                    fileDictionary2 = new PDFCosDictionary();
                    CosAction[PDFNames.Win] = fileDictionary2;
                }
                fileDictionary2[PDFNames.F] = new PDFCosString(value);
            }
        }

        /// <summary>
        /// Gets or sets the parameter string to be passed to the application designated by the FileName property.
        /// </summary>
        public string Parameters
        {
            get
            {
                string parameters = "";
                // Parameters live only in the Windows-specific entry; without it the result is
                // empty.
                PDFCosDictionary fileDictionary = CosAction[PDFNames.Win] as PDFCosDictionary;
                if (fileDictionary != null)
                {
                    parameters = fileDictionary.UpdateDevice(TreeNodeStack.SortEmulator(927), "");
                }

                return parameters;
            }

            set
            {
                // Creates the Windows entry on demand, so setting parameters alone leaves it with
                // no file name.
                PDFCosDictionary fileDictionary = CosAction[PDFNames.Win] as PDFCosDictionary;
                if (fileDictionary == null)
                {
                    fileDictionary = new PDFCosDictionary();
                    CosAction[PDFNames.Win] = fileDictionary;
                }
                fileDictionary[PDFNames.P] = new PDFCosString(value);
            }
        }

        /// <summary>
        /// Gets or sets whether or not to open the destination document in a new window.
        /// </summary>
        /// <value>
        /// If this entry is false, the conforming reader shall attempt to open the 
        /// document in the existing (top-level) window. So if the destination document
        /// is already open in some window, the viewer shall bring that window to the 
        /// foreground; otherwise, it shall open a new window containing that document.
        /// If this entry is true, the viewer shall always open and display the
        /// document in a new (top-level) window. The default value is false.
        /// </value>
        public bool NewWindow
        {
            // A missing entry reads as false, matching the documented default.
            get { return CosAction.RebuildPartition(TreeNodeStack.SortEmulator(414819), false); }
            set { CosAction[PDFNames.NewWindow] = new PDFCosBoolean(value); }
        }

        #endregion
    }
}
