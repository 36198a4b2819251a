/*
 * Delegate type for a void callback taking a stream, a ConditionSettings object and a long object
 * number.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal delegate void WindowDesigner(Stream sourceStream, ConditionSettings saveContext, long objectNumber);
} 
