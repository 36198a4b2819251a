/*
 * Contract made of one read-write long property and five methods that each take an object
 * argument. Four of the methods also take a long. Two return long, one returns bool and two return
 * nothing.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public interface SymbolOptions
	{
		long OpenPartition { get; set; }
		bool SortOutline(object wrapperSet);
		long BatchBuild(object wrapperSet, long colorInitialized);
		long DisposeOptions(object wrapperSet, long colorInitialized);
		void RemoveReference(object wrapperSet, long colorInitialized);
		void UnregisterLine(object wrapperSet, long colorInitialized);
	}
}
