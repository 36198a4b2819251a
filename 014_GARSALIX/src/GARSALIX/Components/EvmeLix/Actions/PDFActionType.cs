/*
 * Kinds of PDF action, with Unknown at 0, so a zero value means Unknown.
 */
using System;

namespace GARSALIX.Components.EvmeLix.Actions
{
    public enum PDFActionType
    {
        Unknown,
        GoTo,
        RemoteGoTo,
        Uri,
        Launch,
        Named,
        Hide
    }
}
