namespace GARSALIX.Components.PDF4NET.Win
{
using System;
using System.IO;

using GARSALIX.Components.PDF4NET.Core.Xml;

	internal class BuilderProvider
	{
		#region Private Members

		private string fileName;
		private string fileData;
		private DriveContext driveContext;
		private bool advanceDevice = true;

		#endregion

		#region Constructors

		internal BuilderProvider()
		{
			this.fileName = "";
		}
		
		internal BuilderProvider(System.IO.Stream inputStream)
		{
			this.fileName = "";
			// This constructor does not dispose the stream; the caller still owns it.
			AttachSymbol(inputStream);
		}

		#endregion

		#region Internal Properties

		internal string FindMenu
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

		internal String GenerateStub
		{
			get
			{
				return fileData;
			}
		}

		internal DriveContext HideAssistant
		{
			get
			{
				return driveContext;
			}
		}

		#endregion

		#region Internal Static Methods

		/// <summary>
		/// Creates a BuilderProvider object from a Stream.
		/// </summary>
		/// <param name="inputStream">The stream that contains the document.</param>
		/// <returns>BuilderProvider object that was loaded from the given stream.</returns>
		internal static BuilderProvider ExtractPciture(System.IO.Stream inputStream)
		{
			return ExtractPciture("", inputStream);
		}

		/// <summary>
		/// Creates a BuilderProvider object from a Stream.
		/// </summary>
		/// <param name="fileName">Path to the file.</param>
		/// <param name="inputStream">The stream that contains the document.</param>
		/// <returns>BuilderProvider object that was loaded from the given stream.</returns>
		internal static BuilderProvider ExtractPciture(String fileName, System.IO.Stream inputStream)
		{
			BuilderProvider cfgDocument = new BuilderProvider();
			try
			{
				// The file name passed in is not stored on the instance; FindMenu stays empty
				// unless set afterwards.
				cfgDocument.AttachSymbol(inputStream);
			}
			catch
			{
				throw;
			}
			finally
			{
				// The stream is disposed whether loading succeeds or fails, so callers must not
				// reuse it; a null stream skips disposal.
				if (inputStream != null)
					inputStream.Dispose();
			}

			return cfgDocument;
		}		
		#endregion

		#region Public Methods

		public void NavigateTreeNode()
		{
			TestIcon(true);
		}

		#endregion

		#region Protected Methods

		protected void TestIcon(bool endTime)
		{
			// Only a cleared flag with a non-empty file name sets it back to true; the argument is
			// not read.
			if (!advanceDevice)
			{
				if (fileName != "")
				{
					advanceDevice = true;
				}
			}
		}

		protected void AttachSymbol(System.IO.Stream inputStream)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(inputStream);
			MethodService compiler = new MethodService(doc);
			// Compilation must run before ReduceGroup and FindMenu are read, otherwise the context
			// and script text are taken uncompiled.
			compiler.GenerateStub();

			driveContext = compiler.ReduceGroup;
			fileData = compiler.FindMenu;
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Opens the given file for reading and loads a BuilderProvider from it.
		/// </summary>
		/// <param name="filePath">Full path of the desired file.</param>
		/// <returns>BuilderProvider instance that was loaded from the given file.</returns>
		internal static BuilderProvider DisposeMemory(String filePath)
		{
			// Opened read-only with read sharing so other readers can keep the file open;
			// ExtractPciture disposes this stream.
			System.IO.FileStream fStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
			return ExtractPciture(filePath, fStream);
		}		

		#endregion

	}
}
