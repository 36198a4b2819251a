/*
 * Loads an XML document from a stream and passes it to ComponentConverter, keeping the converter's
 * list of field entries and its target string. The static EditPath factories, and ReduceFunction,
 * which opens a file for shared reading, build an empty instance and fill it through InsertDisk.
 * The stream passed to EditPath is disposed in a finally block, even when parsing throws and the
 * exception is rethrown. The stream constructor fills the instance the same way but does not
 * dispose the stream.
 */
using System.IO;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Xml;
using GARSALIX.Components.PDF4NET.Forms;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class EmulatorStream
	{
        #region Declarations

        private string path;
        private string target;
        private ServerSite fields;
        private bool disposed = true;

        #region Constructors

        internal EmulatorStream()
		{
			this.path = "";
		}

		internal EmulatorStream(Stream stream)
		{
			path = "";
			this.InsertDisk(stream);
		}
        #endregion;
        #endregion;

        #region Internal properties

        internal string SaveConfig
        {
            get { return path; }
            set { path = value; }
        }

        internal string AddBuilder
        {
            get { return target; }
        }

        internal ServerSite CleanMemory
        {
            get { return fields;}
        }

        #endregion

        #region OpenFromFile

        internal static EmulatorStream ReduceFunction(string filePath)
		{
			FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);

			return EditPath(filePath, fs);
		}

		#endregion;

        internal static EmulatorStream EditPath(Stream stream)
		{
			// An empty path is not null, so this overload also disposes the stream.
			return EditPath("",stream);
		}

		internal static EmulatorStream EditPath(string filePath, Stream stream)
		{
			EmulatorStream sourceInfo = new EmulatorStream();

			try
			{
				sourceInfo.InsertDisk(stream);
			}
			catch 
			{
				throw;
			}
			finally
			{
				if (filePath != null)
				{
					stream.Dispose();
				}
			}

			return sourceInfo;
		}

        public void UncheckAspect()
		{
			CleanProcess(true);
		}

        /// <summary>
        /// The flag changes only while it is false and the path is not empty.
        /// </summary>
        protected void CleanProcess(bool disposing)
		{
			if (!this.disposed)
			{
				if (path!="")
				{
					this.disposed = true;
				}
			}
		}

		/// <summary>
		/// The converter's results are read only after AddBuilder has run on it. A document that
		/// fails to load throws before fields or target change.
		/// </summary>
		protected void InsertDisk(Stream stream)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(stream);
			
			ComponentConverter xmlHandler = new ComponentConverter(xmlDoc);
			xmlHandler.AddBuilder();
			fields = xmlHandler.ToggleFunction;
			target = xmlHandler.SaveConfig;
		}
    }
}
