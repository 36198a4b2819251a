/*
 * Declares a contract with two get-only integer properties and methods grouped by shape:
 * parameterless ones returning Byte, Int16, int, Int64 or double; single-argument ones taking int,
 * Int64, double or byte; two parameterless void methods; and LoadForm, taking a byte array and two
 * integers.
 */
using System;

using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    interface NodeDesigner
    {
        int ClonePciture { get;}
        int SearchDirectory { get;}
        Byte RemoveStream();
        Byte SortMethod();
        Int16 UncheckDrive();
        int ConnectRegistry();
        int RebuildCommand();
        Int64 AllocateDatabase();
        Int64 ProcessFunction();
        double SaveIcon();
        double TestDomain();
        int HidePartition(int userDataAvailable);
        void EditSelection(int userDataAvailable);
        void NavigateNetwork(int userDataAvailable);
        void ProcessPciture(int userDataAvailable);
        void RebuildMemory(Int64 userDataAvailable);
        void LoadAspect(double userDataAvailable);
        void AttachPartition(double userDataAvailable);
        void ShowProject();
        void BatchBuildTextFile();
        int RegisterAction();
        void JoinForm(int userDataAvailable);
        Byte ShowPage();
        void LoadForm(Byte[] userDataAvailable, int uriDisposed, int currentNode);
        void ProcessStream(byte userDataAvailable);
    }
}
