/*
 * A CMS signature that only changes the SubFilter, to /ETSI.CAdES.detached. The base constructors
 * run first, so this overwrites the /adbe.pkcs7.detached value they set.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    public class PDFPadesDigitalSignature : PDFCmsDigitalSignature
    {
        public PDFPadesDigitalSignature()
        {
            this.ClearEditor[PDFNames.SubFilter] = new PDFCosName("/ETSI.CAdES.detached");
        }
    }
}
