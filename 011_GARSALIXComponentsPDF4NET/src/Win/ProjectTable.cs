/*
 * Holds four fixed-size internal integer arrays: three of seventeen entries and one of 256.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    class ProjectTable
    {
        internal int[] currentSession = new int[17];

        internal short[] valuesDisposed = new short[17];

        internal short[] urlDisposed = new short[17];  
    
        internal int[] messageInitialized = new int[0x100];


    }
}
