/*
 * Declares an interface with two get-only int properties, parameterless methods returning byte,
 * short, int, long or double, and void methods taking int, long or double. Its remaining members
 * take a byte array with offset and count, or a single byte. It holds no state or behaviour, so
 * every rule about ordering or ranges belongs to each implementer.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal interface VectorEventArgs
    {
        int LoadLine { get; }
        int DisconnectImage { get; }

        byte IncreaseProcess();
        byte RegisterAssembly();
        short ReplaceFunction();
        int ClearDevice();
        int LoadMemory();
        long InsertNode();
        long AllocateServer();
        double SplitClient();
        double ViewEmulator();

        /// <summary>
        /// UncheckVector is the only member that both takes and returns an int.
        /// </summary>
        int UncheckVector(int value);
        void ProcessImage(int value);
        void SplitTextFile(int value);
        void ProcessTextFile(int value);

        void ChangeFile(long value);

        void BuildMenuItem(double value);
        void ReplaceCondition(double value);
        void CloneOptions();
        void EnableConfig();
        int JoinActivity();

        void PublishDomain(int value);

        byte QuoteDeployment();
        /// <summary>
        /// Takes the usual buffer, offset and count triple. The interface sets no bounds, so each
        /// implementer decides how to handle an out-of-range offset or count.
        /// </summary>
        void DetachControl(byte[] buffer, int offset, int count);

        void DetachIcon(byte charCode);
    }
}
