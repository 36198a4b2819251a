/*
 * Holds assembly version number constants and declares an attribute type whose constructor takes
 * one string and keeps nothing.
 */
using System;
using System.Reflection;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class VersionInfo
    {
        private const string ProductVersion = "12.0.1";
        internal const string FileVersion = "12.0.1.1";
        internal const string AssemblyVersion = "12.0.1";
    }

    internal class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str) { }
    }
}
