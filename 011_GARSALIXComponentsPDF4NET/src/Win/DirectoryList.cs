/*
 * Carries a number, a Stream, a PDFSecurityHandler and a flag, all fixed at construction. It also
 * holds a PDFStandardFormatter, a long array and a long that callers set later through properties.
 * It reads nothing itself, and only SearchRegistry changes the array in place.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Standards;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core.Security;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class DirectoryList
	{
		PDFStandardFormatter _standardHandler;
		int _objectStreamNumber;
		Stream _objectStream;
		PDFSecurityHandler _securityHandler;
		long[] _deleteDomain;
		long _unbindDeployment;
	    bool _hasXrefStream;
       
        internal DirectoryList(int objNumber, Stream decryptedStream, PDFSecurityHandler secHandler, bool hasXrefStm)
		{
			_objectStreamNumber = objNumber;
			_objectStream = decryptedStream;
            _hasXrefStream = hasXrefStm;
			_securityHandler = secHandler;
		}

        internal PDFStandardFormatter TestDeployment
		{
			get{return _standardHandler;}
			set{_standardHandler = value;}
		}

        internal int ConnectDisk
        {
            get { return _objectStreamNumber; }
        }

        internal Stream NavigateProject
        {
            get{return _objectStream;}
        }

        internal PDFSecurityHandler ClonePackage
        {
            get{return _securityHandler;}
            set{_securityHandler = value;}
        }

        internal long[] InsertPackage
        {
            get{return _deleteDomain;}
            set{_deleteDomain = value;}
        }

        internal long EnableForm
        {
            get{return _unbindDeployment;}
            set{_unbindDeployment = value;}
        }

        internal bool ClearSymbol
        {
            get { return _hasXrefStream; }
        }

        /// <summary>
        /// Resizes the array to length + 1 entries, so index length becomes valid. Array.Resize
        /// keeps existing values up to the new size and creates the array if it was null. The long
        /// is cast to int, so length must fit in an int.
        /// </summary>
        internal void SearchRegistry(long length)
        {
            Array.Resize(ref _deleteDomain, (int)length + 1);
        }
	}
}
