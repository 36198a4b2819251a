using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.DigitalSignatures;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.ComponentModel;


namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// This class is used to represent a Signature container
	/// </summary>
	internal class DockingPaneLayout : PDFCosDictionaryContainer
	{
        /// <summary>
        /// Supplies the size reserved for the signature value; only the first constructor sets it,
        /// so writing needs that constructor.
        /// </summary>
        private PDFBaseDigitalSignature signature;
        private long contentsStartPosition;
        private long contentsEndPosition;
        private long byteRangePosition;

        internal DockingPaneLayout(PDFBaseDigitalSignature signature)
        {
            this.signature = signature;
        }

        /// <summary>
        /// Values are copied through TestBookmark, and binary Contents are replaced by a text form
        /// of their bytes.
        /// </summary>
        internal DockingPaneLayout( PDFCosDictionary dic )
        {
            foreach( string key in dic.Keys )
            {
                this[ key ] = dic[ key ].TestBookmark( );
            }

            PDFCosString cosString = dic[ PDFNames.Contents ] as PDFCosString;
            if( cosString != null )
            {
                string text = StubOptions.FindProject(cosString.BinaryValue);
                this[PDFNames.Contents] = new ViewStream(text);
            }
        }

		/// <summary>
		/// This returns the file offset where the "Contents" begin
		/// </summary>
		internal long HideNode
		{
			get
			{
				return contentsStartPosition;
			}
			set
			{
				contentsStartPosition = value;
			}
		}

		/// <summary>
		/// This returns the file offset where the "Contents" end
		/// </summary>
		internal long SaveAction
		{
			get
			{
                return contentsEndPosition;
			}
            set
            {
                contentsEndPosition = value;
            }
		}

        /// <summary>
        /// This returns the file offset where the "ByteRange" value begins
        /// </summary>
        internal long TestXmlFile
        {
            get
            {
                return byteRangePosition;
            }
            set
            {
                byteRangePosition = value;
            }
        }

        /// <summary>
        /// Method which writes the given cos object to the stream in it's string
        /// representation.
        /// </summary>
        /// <param name="saveContextObj">SaveContext object</param> 
        /// <param name="objectNumber">object Position</param> 
        internal override void SaveDirectory(MethodSite saveContextObj, long objectNumber)
        {
            WriteNoCheck(saveContextObj, objectNumber);
        }

		/// <summary>
		/// Overridden write method do not use this, use the overloaded one with object and number
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public override void WriteNoCheck(object saveContextObj, long objectNumber)
		{
            // Space is reserved with a zero-filled placeholder of the signature length so the real
            // signature can later be written in the same bytes without moving anything in the
            // file.
            int signatureLength = signature.ToggleFunction();

            MethodSite save_context = saveContextObj as MethodSite;

            string contents = StubOptions.FindProject(new byte[signatureLength]);
            this[PDFNames.Contents] = new ViewStream(contents);
            // ByteRange also gets a fixed placeholder; its offset is stored so the actual ranges
            // can be patched in once the file offsets are known.
            this[PDFNames.ByteRange] = new ViewStream(TreeNodeStack.SortEmulator(99984));

            // Record the file offset of the object
            save_context.InsertDisk[FreeEditor] = save_context.UncheckAspect.Position;

            ToolboxService.ToggleFunction(save_context.UncheckAspect, FreeEditor);
            ToolboxService.SortEmulator(save_context.UncheckAspect, TreeNodeStack.SortEmulator(565832));
            
            // Write out the signature dictionary
            ToolboxService.SortEmulator(save_context.UncheckAspect, TreeNodeStack.SortEmulator(30626));

			// Offsets are read from the output stream just before and after the value, so any
			// change to what is written before a value shifts them.
			foreach( KeyValuePair<PDFCosName, PDFCosObject> keyValuePair in ListMemory )
			{
				PDFCosDictionaryContainer container = keyValuePair.Value as PDFCosDictionaryContainer;
				if( container != null )
				{
                    ToolboxService.SortEmulator(save_context.UncheckAspect, keyValuePair.Key.Value + TreeNodeStack.SortEmulator(17285));
                    ToolboxService.ToggleFunction(save_context.UncheckAspect, container.FreeEditor);        
                    ToolboxService.SortEmulator(save_context.UncheckAspect, TreeNodeStack.SortEmulator(565845));
				}
				else
				{
                    ToolboxService.SortEmulator(save_context.UncheckAspect, keyValuePair.Key.Value + TreeNodeStack.SortEmulator(17285));

                    if (keyValuePair.Key.Equals(PDFNames.ByteRange))
                    {
                        byteRangePosition = save_context.UncheckAspect.Position;
                    }

                    if (keyValuePair.Key.Equals(PDFNames.Contents))
                    {
                        contentsStartPosition = save_context.UncheckAspect.Position;
                    }

                    // The recorded start and end bound the Contents value exactly as written,
                    // delimiters included, which is the span excluded from the signed bytes.
                    keyValuePair.Value.SaveDirectory(save_context, objectNumber);

                    if (keyValuePair.Key.Equals(PDFNames.Contents))
                    {
                        contentsEndPosition = save_context.UncheckAspect.Position;
                    }
				}
			}

            ToolboxService.SortEmulator(save_context.UncheckAspect, TreeNodeStack.SortEmulator(565676));
            ToolboxService.SortEmulator(save_context.UncheckAspect, TreeNodeStack.SortEmulator(565854));
		}
	}
}
