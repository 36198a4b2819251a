using System;
using System.Runtime.InteropServices;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Windows sign-on: the first SSPI token for the server's HTTP service, sent with the
    /// issue request as NegoToken.
    /// </summary>
    partial class SspiHelper
    {
        const int MAX_TOKEN_SIZE = 12288;
        const int SECBUFFER_VERSION = 0;
        const int SECBUFFER_TOKEN = 2;

        [StructLayout(LayoutKind.Sequential)]
        struct SECURITY_HANDLE
        {
            public IntPtr LowPart;
            public IntPtr HighPart;
        }

        [StructLayout(LayoutKind.Sequential)]
        struct SECURITY_INTEGER
        {
            public uint LowPart;
            public int HighPart;
        }

        [StructLayout(LayoutKind.Sequential)]
        struct SecBuffer
        {
            public int cbBuffer;
            public int BufferType;
            public IntPtr pvBuffer;
        }

        [StructLayout(LayoutKind.Sequential)]
        struct SecBufferDesc
        {
            public int ulVersion;
            public int cBuffers;
            public IntPtr pBuffers;
        }

        static string Negotiate(Server server, bool bUseKerberos, ref SECURITY_HANDLE hCreds)
        {
            SECURITY_HANDLE hContext = new SECURITY_HANDLE();
            SECURITY_INTEGER ts = new SECURITY_INTEGER();
            uint contextAttr = 0;
            IntPtr pToken = Marshal.AllocHGlobal(MAX_TOKEN_SIZE);
            IntPtr pBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SecBuffer)));
            try
            {
                Marshal.StructureToPtr(new SecBuffer { cbBuffer = MAX_TOKEN_SIZE, BufferType = SECBUFFER_TOKEN, pvBuffer = pToken }, pBuffer, false);
                SecBufferDesc output = new SecBufferDesc { ulVersion = SECBUFFER_VERSION, cBuffers = 1, pBuffers = pBuffer };

                int status = InitializeSecurityContext(ref hCreds, IntPtr.Zero, GetSPN(server.Name), ISC_REQ_CONNECTION,
                    0, SECURITY_NETWORK_DREP, IntPtr.Zero, 0, ref hContext, ref output, ref contextAttr, ref ts);
                if (status == SEC_I_COMPLETE_NEEDED || status == SEC_I_COMPLETE_AND_CONTINUE)
                {
                    status = CompleteAuthToken(ref hContext, ref output);
                }

                if (status != SEC_E_OK && status != SEC_I_CONTINUE_NEEDED)
                {
                    throw new Exception();
                }

                SecBuffer token = (SecBuffer)Marshal.PtrToStructure(pBuffer, typeof(SecBuffer));
                byte[] bytes = new byte[token.cbBuffer];
                Marshal.Copy(token.pvBuffer, bytes, 0, token.cbBuffer);
                return Convert.ToBase64String(bytes);
            }
            finally
            {
                if (hContext.LowPart != IntPtr.Zero || hContext.HighPart != IntPtr.Zero)
                {
                    DeleteSecurityContext(ref hContext);
                }
                Marshal.FreeHGlobal(pBuffer);
                Marshal.FreeHGlobal(pToken);
            }
        }
    }
}
