/*
 * A name object that, when written, passes the inherited value and the form resource to
 * BuilderType.DisablePackage.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class PartitionCollection : PDFCosName
    {
        public PartitionCollection(string name)
			: base(name){}

        internal override void SelectActivity(ResourceInfo resources, long position)
        {
            BuilderType.DisablePackage(resources.ConnectForm, value);
        }
    }
}
