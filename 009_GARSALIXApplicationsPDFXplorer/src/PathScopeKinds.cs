using System;

namespace GARSALIX.Applications.PDFXplorer
{
    // The shaper kinds that PathScope.SplitActivator creates for its named script kinds (written from
    // that caller). Each kind's flags and shaping steps are in no file: which script a kind is sits in
    // hidden values, so creating one throws.

    internal class ActivatorProvider : PathScope
    {
        internal ActivatorProvider() { throw new NotSupportedException("The shaping rules of this script kind are in no file."); }
    }

    internal class DiskResolver : PathScope
    {
        internal DiskResolver() { throw new NotSupportedException("The shaping rules of this script kind are in no file."); }
    }

    internal class RegistrySite : PathScope
    {
        internal RegistrySite() { throw new NotSupportedException("The shaping rules of this script kind are in no file."); }
    }

    internal class PartitionEditor : PathScope
    {
        internal PartitionEditor() { throw new NotSupportedException("The shaping rules of this script kind are in no file."); }
    }

    internal class PageSerializer : PathScope
    {
        internal PageSerializer() { throw new NotSupportedException("The shaping rules of this script kind are in no file."); }
    }
}
