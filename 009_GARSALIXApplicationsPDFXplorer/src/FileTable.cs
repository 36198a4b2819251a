/*
 * Checks that the running assembly carries a valid strong-name signature and matches an expected
 * public key token, and throws if either check fails. SaveProcess picks the route: on runtime
 * major version 4 or later outside Mono it calls MenuItemStream.AllocateQueue, and every other
 * case goes to HideBitmap with the same token. AllocateQueue compares the token first and then
 * asks GenerateOutline to verify the assembly file through native calls. GenerateOutline walks a
 * chain of COM objects that starts at CLRCreateInstance in mscoree.dll, where each object is
 * obtained from the one before, and it releases all of them in its finally block.
 */
namespace GARSALIX.Applications.PDFXplorer;

using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;

internal partial class FileTable
{
    #region Security
    /// <summary>
    /// Entry point StrongNameSignatureVerificationEx; the bools are marshaled as one byte (U1), and
    /// the verification result comes back through the ref parameter verified.
    /// </summary>
    [DllImport("mscoree.dll", EntryPoint = "StrongNameSignatureVerificationEx", CharSet=CharSet.Unicode)]
    //Verifies the strong name signatures.
    internal static extern bool CopyEmulator([MarshalAs(UnmanagedType.LPWStr)] string runtimeDirectory, [MarshalAs(UnmanagedType.U1)] bool copyObject, [MarshalAs(UnmanagedType.U1)] ref bool verified);
	
    /// <summary>
    /// Entry point CLRCreateInstance: writes an interface pointer for the given class and interface
    /// IDs into ppInterface and returns an HRESULT, where 0 means success.
    /// </summary>
    [DllImport("mscoree.dll", EntryPoint = "CLRCreateInstance")]
	private static extern int PublishPciture(
	[In] ref Guid clsid,
	[In] ref Guid riid,
	[Out] out IntPtr ppInterface);

    /// <summary>
    /// COM calls go by vtable slot, so the order of these methods must match the native interface;
    /// the unused entries hold slots in place, and removing or reordering any of them would send
    /// calls to the wrong native method.
    /// </summary>
    [ComImport]
    [Guid("D332DB9E-B9B3-4125-8207-A14884F53216")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	private interface TemplateHelper
	{
		/// <summary>
		/// The slot GenerateOutline calls: it takes a version string such as "v4.0.30319" and an
		/// interface ID and returns a pointer to the next object in the chain.
		/// </summary>
		[PreserveSig]
		int CopyEmulator(
			[In, MarshalAs(UnmanagedType.LPWStr)] string nextValues,
			[In] ref Guid keywordsToken,
			[Out] out IntPtr addressPosition);

		[PreserveSig]
		int ShowBuilder(
			[In, MarshalAs(UnmanagedType.LPWStr)] string nextValues,
			[In, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder keywordsToken,
			[In, Out] ref uint addressPosition);
		
		[PreserveSig]
		int DisposeTreeNode();

		[PreserveSig]
		int UncheckView();

		[PreserveSig]
		int DetachView();

		[PreserveSig]
		int AllocateQueue();

		[PreserveSig]
		int GenerateOutline();
	}
	
	/// <summary>
	/// Only AddMethod is called; the twenty methods declared before it exist to put it at the right
	/// vtable slot.
	/// </summary>
	[ComImport]
	[Guid("9FD93CCF-3280-4391-B3A9-96E1CDE77C8D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	private interface CommandInfo
	{
		[PreserveSig]
		int CopyEmulator();
		
		[PreserveSig]
		int ShowBuilder();

		[PreserveSig]
		int DisposeTreeNode();

		[PreserveSig]
		int UncheckView();

		[PreserveSig]
		int DetachView();

		[PreserveSig]
		int AllocateQueue();

		[PreserveSig]
		int GenerateOutline();

		[PreserveSig]
		int PublishPciture();

		[PreserveSig]
		int UnregisterPage();

		[PreserveSig]
		int LoadMenu();
 
		[PreserveSig]
		int FormatSelection();

		[PreserveSig]
		int SplitProject();

		[PreserveSig]
		int ReduceGroup();

		[PreserveSig]
		int OrderOutline();

		[PreserveSig]
		int DisposeServer();

		[PreserveSig]
		int ReplaceRegistry();

		[PreserveSig]
		int BatchBuildToolbar();

		[PreserveSig]
		int RemovePartition();

		[PreserveSig]
		int AddProject();

		[PreserveSig]
		int IncreaseComponent();

		/// <summary>
		/// Takes the assembly file path and a flags byte; GenerateOutline passes 0 for the flags
		/// and reads the byte written back as the verdict.
		/// </summary>
		[PreserveSig]
		int AddMethod(
			[In, MarshalAs(UnmanagedType.LPWStr)] string nextValues,
			[In] byte keywordsToken,
			[In,Out] ref byte addressPosition);
 
		[PreserveSig]
		int RebuildDrive();

		[PreserveSig]
		int UncheckLine();

		[PreserveSig]
		int OrderCondition();

		[PreserveSig]
		int ClearPciture();
	}
 
	/// <summary>
	/// As with the other interfaces, declaration order fixes the vtable slots; GenerateOutline is
	/// the seventh slot here and the only one called.
	/// </summary>
	[ComImport]
	[Guid("BD39D1D2-BA2F-486a-89B0-B4B0CB466891")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	private interface GroupDictionary
	{
		[PreserveSig]
		int CopyEmulator();
		
		[PreserveSig]
		int ShowBuilder();

		[PreserveSig]
		int DisposeTreeNode();

		[PreserveSig]
		int UncheckView();

		[PreserveSig]
		int DetachView();

		[PreserveSig]
		int AllocateQueue();

		[PreserveSig]
		int GenerateOutline(
			[In] ref Guid clsid,
			[In] ref Guid riid,
			[Out] out IntPtr addressPosition);

		[PreserveSig]
		int PublishPciture();

		[PreserveSig]
		int UnregisterPage();

		[PreserveSig]
		int LoadMenu();
 
		[PreserveSig]
		int FormatSelection();

		[PreserveSig]
		int SplitProject();
	}

	/// <summary>
	/// Mono exposes the type Mono.Runtime, so a successful Type.GetType lookup identifies that
	/// runtime.
	/// </summary>
	private static bool IsMonoRuntime()
	{
		return Type.GetType("Mono.Runtime") != null;
	}

	internal static void SaveProcess()
	{
		// Base64 form of the expected public key token; AllocateQueue decodes it and compares it
		// byte for byte with the executing assembly's token.
		string publicKeyToken = "zDspS58G4SE=";
		if (Environment.Version.Major >= 4 && !IsMonoRuntime())
		{
			MenuItemStream.AllocateQueue(publicKeyToken);
			return;
		}
		HideBitmap(publicKeyToken);
	}
	
	private class MenuItemStream
	{
		/// <summary>
		/// Each GUID is built from eleven values read through AspectSettings.DisposeTreeNode and
		/// cast to the uint, ushort and byte parameters of the Guid constructor. GenerateOutline
		/// passes them by ref: XmlNavigator and FormResources to CLRCreateInstance, OptionsBase to
		/// the version lookup, and IndexQueue and IndexStream to the last lookup.
		/// </summary>
		static Guid XmlNavigator = new Guid((uint)AspectSettings.DisposeTreeNode(2440924), (ushort)AspectSettings.DisposeTreeNode(2440928), (ushort)AspectSettings.DisposeTreeNode(2440932), (byte)AspectSettings.DisposeTreeNode(2440936), (byte)AspectSettings.DisposeTreeNode(2440940), (byte)AspectSettings.DisposeTreeNode(2440944), (byte)AspectSettings.DisposeTreeNode(2440948), (byte)AspectSettings.DisposeTreeNode(2440952), (byte)AspectSettings.DisposeTreeNode(2440956), (byte)AspectSettings.DisposeTreeNode(2440960), (byte)AspectSettings.DisposeTreeNode(2440964));
		static Guid IndexQueue = new Guid((uint)AspectSettings.DisposeTreeNode(2440836), (ushort)AspectSettings.DisposeTreeNode(2440840), (ushort)AspectSettings.DisposeTreeNode(2440844), (byte)AspectSettings.DisposeTreeNode(2440848), (byte)AspectSettings.DisposeTreeNode(2440852), (byte)AspectSettings.DisposeTreeNode(2440856), (byte)AspectSettings.DisposeTreeNode(2440860), (byte)AspectSettings.DisposeTreeNode(2440864), (byte)AspectSettings.DisposeTreeNode(2440868), (byte)AspectSettings.DisposeTreeNode(2440872), (byte)AspectSettings.DisposeTreeNode(2440876));
        static Guid IndexStream = new Guid((uint)AspectSettings.DisposeTreeNode(2440880), (ushort)AspectSettings.DisposeTreeNode(2440884), (ushort)AspectSettings.DisposeTreeNode(2440888), (byte)AspectSettings.DisposeTreeNode(2440892), (byte)AspectSettings.DisposeTreeNode(2440896), (byte)AspectSettings.DisposeTreeNode(2440900), (byte)AspectSettings.DisposeTreeNode(2440904), (byte)AspectSettings.DisposeTreeNode(2440908), (byte)AspectSettings.DisposeTreeNode(2440912), (byte)AspectSettings.DisposeTreeNode(2440916), (byte)AspectSettings.DisposeTreeNode(2440920));
		static Guid FormResources = new Guid((uint)AspectSettings.DisposeTreeNode(2440968), (ushort)AspectSettings.DisposeTreeNode(2440972), (ushort)AspectSettings.DisposeTreeNode(2440976), (byte)AspectSettings.DisposeTreeNode(2440980), (byte)AspectSettings.DisposeTreeNode(2440984), (byte)AspectSettings.DisposeTreeNode(2440988), (byte)AspectSettings.DisposeTreeNode(2440992), (byte)AspectSettings.DisposeTreeNode(2440996), (byte)AspectSettings.DisposeTreeNode(2441000), (byte)AspectSettings.DisposeTreeNode(2441004), (byte)AspectSettings.DisposeTreeNode(2441008));
 		static Guid OptionsBase = new Guid((uint)AspectSettings.DisposeTreeNode(2441012), (ushort)AspectSettings.DisposeTreeNode(2441016), (ushort)AspectSettings.DisposeTreeNode(2441020), (byte)AspectSettings.DisposeTreeNode(2441024), (byte)AspectSettings.DisposeTreeNode(2441028), (byte)AspectSettings.DisposeTreeNode(2441032), (byte)AspectSettings.DisposeTreeNode(2441036), (byte)AspectSettings.DisposeTreeNode(2441040), (byte)AspectSettings.DisposeTreeNode(2441044), (byte)AspectSettings.DisposeTreeNode(2441048), (byte)AspectSettings.DisposeTreeNode(2441052));
 		
		/// <summary>
		/// Reports failure by throwing rather than returning: a token mismatch, a failed file
		/// check, an empty location and any other exception all end in one exception whose message
		/// names the assembly.
		/// </summary>
		internal static void AllocateQueue(string nextValues)
		{
			bool valid = true;
			Exception processingException = null;
			
			try
			{
				// Validate token.
				if (nextValues != null && nextValues.Length > 0)
				{
					// An invalid base64 string throws FormatException here, and the catch turns
					// that into a validation failure; a null or empty token skips the comparison
					// entirely.
					byte[] token = System.Convert.FromBase64String(nextValues);
					
					if (token != null)
					{
						byte[] localToken = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
						
						// The loop runs over the expected token's length, so only the first
						// token.Length bytes of the local token are compared.
						for (int i = 0; i < token.Length; i++)
							if (token[i] != localToken[i])
								throw new Exception("Public Key mistmatch");
					}
				}

				// Location is empty for an assembly loaded from a byte array, and that case counts
				// as failure instead of being skipped.
				string nextValue = Assembly.GetExecutingAssembly().Location;
				if (nextValue != null && nextValue.Length != 0)
				{
					valid = GenerateOutline(nextValue);
					if (!valid)
						throw new Exception("Verification via API failed.");
				}
				else
					valid = false;
			}
			catch (Exception ex)
			{
				// Keeping the exception lets the final message append its text, for example the
				// mismatch or the API failure message.
				processingException = ex;
				valid = false;
			}
			
			if (!valid)
			{
				string message = "Strong name validation for the assembly '" + Assembly.GetExecutingAssembly().GetName().Name + "'  failed. Assembly not strong-named or is tampered. ";
				if (processingException != null)
					message += processingException.Message;
				
				throw new Exception(message);
			}
		}
		
		/// <summary>
		/// Returns true only when every HRESULT in the chain is 0, every returned pointer is
		/// non-null and the native check writes a byte of at least 1; any other outcome reaches the
		/// final return false.
		/// </summary>
		private static bool GenerateOutline(string nextValues)
		{
			GroupDictionary enumerateInstalledRuntime = null;
			
			TemplateHelper iClrMetaHost = null;
			
			CommandInfo privacyManager = null;
			
			try
			{
				IntPtr metaHost = IntPtr.Zero;
				int reset = PublishPciture(ref XmlNavigator, ref FormResources, out metaHost);
				
				if (0 == reset && metaHost != IntPtr.Zero)
				{
					iClrMetaHost = Marshal.GetObjectForIUnknown(metaHost) as TemplateHelper;
					// GetObjectForIUnknown gives the wrapper its own reference, so the reference
					// that came with the out pointer is released at once; the wrapper itself is
					// released in the finally block.
					int releaseRef = Marshal.Release(metaHost);

					System.String runtimeVersion = System.Environment.Version.ToString();
					// Drops the last part of Environment.Version: for 4.0.30319.42000,
					// LastIndexOf('.') cuts before 42000 and the result is "v4.0.30319".
					runtimeVersion = "v" + runtimeVersion.Substring(0, runtimeVersion.LastIndexOf('.'));

					metaHost = IntPtr.Zero;
						
					// metaHost was reset to zero just before, so a call that fails without writing
					// the pointer still fails the non-null check below.
					reset = iClrMetaHost.CopyEmulator(runtimeVersion, ref OptionsBase, out metaHost );
										
					if (0 == reset && metaHost != IntPtr.Zero)
					{
						enumerateInstalledRuntime = Marshal.GetObjectForIUnknown(metaHost) as GroupDictionary;
						int releaseRef1 = Marshal.Release(metaHost);
						metaHost = IntPtr.Zero;
						
						// Same pattern one level down: asks the runtime object for the object that
						// performs the file check, identified by IndexQueue and IndexStream.
						reset = enumerateInstalledRuntime.GenerateOutline(ref IndexQueue, ref IndexStream, out metaHost);
						
						if (0 == reset && (metaHost != IntPtr.Zero))
						{
							privacyManager = Marshal.GetObjectForIUnknown(metaHost) as CommandInfo;
							int releaseRef2 = Marshal.Release(metaHost);
													
							byte nextValue0 = 0;
							
							reset = privacyManager.AddMethod(nextValues, 0, ref nextValue0);
							
							// nextValue0 is the byte the native call wrote; any value from 1 up
							// counts as verified, and 0 counts as not verified.
							return ( reset == 0 && (nextValue0 >= 1 ? true : false) == true ) ? true : false;
						}
					}
				}				
			}
			finally
			{
				// Wrappers are released in reverse order of creation, each only if it was
				// obtained, so a failure early in the chain releases just the objects that exist.
				if (privacyManager != null)
				{
					Marshal.ReleaseComObject(privacyManager);
					privacyManager = null;
				}

				if (enumerateInstalledRuntime != null)
				{
					int releaseRef1 = Marshal.ReleaseComObject(enumerateInstalledRuntime);
					enumerateInstalledRuntime = null;
				}
				
				if (iClrMetaHost != null)
				{
					int releaseRef0 = Marshal.ReleaseComObject(iClrMetaHost);
					iClrMetaHost = null;
				}
			}
			
			// Reached when any step returns a nonzero HRESULT or a null pointer.
			return false;
		}
	}
	
	#endregion
}
