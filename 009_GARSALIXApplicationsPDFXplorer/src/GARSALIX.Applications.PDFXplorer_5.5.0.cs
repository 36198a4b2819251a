/*
 * Checks the strong-name signature of the executing assembly and throws when the check fails.
 * EnableWindow chooses the path: if the runtime's major version is at least a stored value and
 * MatchesRuntime is false, Package.ToggleAssistant is used; otherwise SearchLine receives the same
 * token. Package reaches the strong-name verifier through the CLR hosting COM chain.
 * CLRCreateInstance yields the metahost, GetRuntime yields runtime info, and GetInterface yields
 * the strong-name interface. The GUIDs for that chain are assembled from values read from
 * QueueHelper.
 */
using System.Security.Permissions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;
using System.Windows.Forms;
namespace GARSALIX.Applications.PDFXplorer
{
	internal partial class PathStream
	{
		/// <summary>
		/// P/Invoke to the mscoree export; U1 marshals each bool as a single byte, matching the
		/// native BOOLEAN parameters.
		/// </summary>
		[ DllImport("mscoree.dll", EntryPoint = "StrongNameSignatureVerificationEx", CharSet = CharSet.Unicode)]
		internal static extern bool ExtractControl( string assemblyPath,
			[ MarshalAs (UnmanagedType.U1)] bool forceVerification,
			[ MarshalAs (UnmanagedType.U1)] ref bool wasVerified );

		public PathStream()
		{
		}
		private static bool MatchesRuntime()
		{
			// Turns "no Mono.Runtime type present" into 1 or 0 and compares it with a stored
			// value.
			return ( System.Type.GetType("Mono.Runtime") == null ? 1 : 0 ) == QueueHelper.SearchFile( 2677323 );
		}
		internal static void EnableWindow()
		{
			// Passed in Base64 form; ToggleAssistant decodes it and compares it byte by byte with
			// the assembly's public key token.
			string publicKeyToken = "zDspS58G4SE=";

			if (System.Environment.Version.Major >= QueueHelper.SearchFile( 2677327 ) && ! MatchesRuntime())
				PathStream.Package.ToggleAssistant(publicKeyToken);
			else
				SearchLine(publicKeyToken);
		}

		#region Nested Type: Package
		private class Package
		{
			#region Comm
			/// <summary>
			/// COM IUnknown interfaces are called by vtable slot, so the ReservedNN entries hold
			/// StrongNameSignatureVerificationEx at its exact position. Removing or reordering any
			/// of them would make calls land on the wrong native method. PreserveSig returns the
			/// HRESULT as an int instead of throwing.
			/// </summary>
			[ ComImport]
			[ InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
			[ Guid("9FD93CCF-3280-4391-B3A9-96E1CDE77C8D")]
			private interface IStrongName
			{
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved01();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved02();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved03();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved04();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved05();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved06();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved07();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved08();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved09();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved10();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved11();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved12();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved13();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved14();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved15();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved16();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved17();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved18();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved19();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved20();
				/// <summary>
				/// The two flags are marshalled as single bytes; digitalSign is written back by the
				/// native call.
				/// </summary>
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int StrongNameSignatureVerificationEx(
					[ MarshalAs (UnmanagedType.LPWStr)] string strName,
					[ MarshalAs (UnmanagedType.U1)] byte bEntryPoint,
					[ MarshalAs (UnmanagedType.U1)] ref byte digitalSign);
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved21();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved22();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved23();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved24();
			}

			[ ComImport]
			[ InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
			[ Guid("D332DB9E-B9B3-4125-8207-A14884F53216")]
			private interface IMetaHost
			{
				/// <summary>
				/// GetRuntime and GetVersionFromFile must stay in the first two slots for the same
				/// vtable-order reason.
				/// </summary>
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int GetRuntime(
					[ MarshalAs (UnmanagedType.LPWStr)] string strRequested,
					ref Guid riid,
					[ Out]  out IntPtr ppUnk);
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int GetVersionFromFile(
					[ MarshalAs (UnmanagedType.LPWStr)] string featureSupportString,
					System.Text.StringBuilder featureSupportData,
					ref uint featureSupportDataSize);
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved01();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved02();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved03();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved04();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved05();
			}

			[ ComImport]
			[ InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
			[ Guid("BD39D1D2-BA2F-486a-89B0-B4B0CB466891")]
			private interface IRuntimeInfo
			{
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved01();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved02();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved03();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved04();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved05();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved06();
				/// <summary>
				/// Six reserved slots come first, so GetInterface stays in the seventh position.
				/// </summary>
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int GetInterface(ref Guid iidInterface,
					ref Guid iidEntryPointType, ref IntPtr ppEntryPointType);
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved07();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved08();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved09();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved10();
				[ MethodImpl(MethodImplOptions.PreserveSig)]
				int Reserved11();
			}
			#endregion

			/// <summary>
			/// These are initialised when Package is first used; if reading any value throws, the
			/// type initialiser fails and every use of Package throws TypeInitializationException.
			/// </summary>
			private static Guid strongNameClassId = ReadGuid( 2677443 );
			private static Guid strongNameInterfaceId = ReadGuid( 2677487 );
			private static Guid metaHostClassId = ReadGuid( 2677531 );
			private static Guid metaHostInterfaceId = ReadGuid( 2677575 );
			private static Guid runtimeInfoInterfaceId = ReadGuid( 2677619 );

			[ DllImport("mscoree.dll", EntryPoint = "CLRCreateInstance")]
			private static extern int CreateClrInstance(ref Guid clsid,
				ref Guid riid, ref IntPtr ppInstance);

			public Package()
			{
			}

			/// <summary>
			/// Reads eleven values at key, key+4 … key+40 and feeds them to Guid(uint, ushort,
			/// ushort, eight bytes). Each GUID spans 44 keys, so the fields above follow one
			/// another without overlap: 2677443 + 44 = 2677487, and so on.
			/// </summary>
			private static Guid ReadGuid( int key )
			{
				return new Guid( ( uint )QueueHelper.SearchFile( key ), ( ushort )QueueHelper.SearchFile( key + 4 ), ( ushort )QueueHelper.SearchFile( key + 8 ),
					( byte )QueueHelper.SearchFile( key + 12 ), ( byte )QueueHelper.SearchFile( key + 16 ), ( byte )QueueHelper.SearchFile( key + 20 ),
					( byte )QueueHelper.SearchFile( key + 24 ), ( byte )QueueHelper.SearchFile( key + 28 ), ( byte )QueueHelper.SearchFile( key + 32 ),
					( byte )QueueHelper.SearchFile( key + 36 ), ( byte )QueueHelper.SearchFile( key + 40 ) );
			}

			/// <summary>
			/// Every failure inside the try is caught and saved, and only hashPassed decides the
			/// outcome. A stored starting value is replaced by the API result when the assembly has
			/// a file location.
			/// </summary>
			internal static void ToggleAssistant( string token )
			{
				bool hashPassed = ( byte )QueueHelper.SearchFile( 2677391 ) != 0;
				Exception verificationException = null;

				try
				{
					// Tokens no longer than a stored length skip the key comparison entirely.
					if( token != null && token.Length > QueueHelper.SearchFile( 2677395 ) )
					{
						// Invalid Base64 throws FormatException, which is caught and reported with
						// the final error.
						byte[] pubKeyToken = Convert.FromBase64String( token );

						if( pubKeyToken != null )
						{
							byte[] expectedKey = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
							// The start index and the stride are both stored values. Indexing
							// expectedKey throws when it is null or shorter than the decoded
							// token, and that exception is caught as well.
							for( int i = QueueHelper.SearchFile( 2677399 ); i < pubKeyToken.Length; i += QueueHelper.SearchFile( 2677403 ) )
								if( pubKeyToken[i] != expectedKey[i] )
									throw new Exception("Public Key mistmatch");
						}
					}

					string strPath = System.Reflection.Assembly.GetExecutingAssembly().Location ;
					// Assembly.Location is empty for assemblies loaded from a byte array; then no
					// API check runs and a stored value decides.
					if( strPath == null || strPath.Length == 0 )
						hashPassed = ( byte )QueueHelper.SearchFile( 2677407 ) != 0;
					else
					{
						hashPassed = VerifyStrongName( strPath );
						if( !hashPassed )
							throw new Exception("Verification via API failed.");
					}
				}
				catch( Exception e )
				{
					// The exception thrown at 514 also lands here, with hashPassed already false,
					// so its message is appended to the error below. An exception thrown before
					// 512 leaves hashPassed at its stored starting value.
					verificationException = e ;
				}

				if( !hashPassed )
				{
					string strError = "Strong name validation for the assembly '" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Name
						+ "'  failed. Assembly not strong-named or is tampered. ";
					if( verificationException != null )
						strError += verificationException.Message ;

					throw new Exception( strError );
				}
			}

			///<summary>
			/// Verifies the strong-name signature of an assembly through the CLR hosting API.
			///</summary>
			private static bool VerifyStrongName( string strAssemblyPath )
			{
				// Held outside the try so that finally can release whatever was obtained before a
				// failure or an early return.
				IMetaHost metahost = null ;
				IRuntimeInfo clrRuntimeInfo = null ;
				IStrongName strongName = null ;

				try
				{
					IntPtr ptrInterface = IntPtr.Zero;
					// A result of 0 (S_OK) together with a non-null pointer is required before
					// moving to the next step.
					int resultAPI = CreateClrInstance(ref metaHostClassId, ref metaHostInterfaceId, ref ptrInterface);

					if( resultAPI == 0 )
					{
						if( ptrInterface != IntPtr.Zero )
						{
							// GetObjectForIUnknown gives the runtime-callable wrapper its own
							// reference, so the raw pointer's reference is released at once.
							metahost = Marshal.GetObjectForIUnknown( ptrInterface ) as IMetaHost ;
							Marshal.Release( ptrInterface );

							string strVer = Environment.Version.ToString();
							// Substring's second argument is a length, so the text runs from a
							// stored start index for as many characters as the position of the
							// last stored character. If that character is missing, LastIndexOf
							// returns -1 and Substring throws, which propagates to
							// ToggleAssistant.
							strVer = "v" + strVer.Substring(QueueHelper.SearchFile( 2677411 ), strVer.LastIndexOf(( char )QueueHelper.SearchFile( 2677415 )));

							ptrInterface = IntPtr.Zero;
							resultAPI = metahost.GetRuntime( strVer, ref runtimeInfoInterfaceId, out ptrInterface );
							if( resultAPI == 0 && ptrInterface != IntPtr.Zero )
							{
								clrRuntimeInfo = Marshal.GetObjectForIUnknown( ptrInterface ) as IRuntimeInfo;
								Marshal.Release (ptrInterface);

								ptrInterface = IntPtr.Zero;
								resultAPI = clrRuntimeInfo.GetInterface (ref strongNameClassId, ref strongNameInterfaceId,
									ref ptrInterface);
								if (resultAPI == 0 && ptrInterface != IntPtr.Zero)
								{
									strongName = Marshal.GetObjectForIUnknown (ptrInterface) as IStrongName;
									Marshal.Release (ptrInterface);

									byte manifestSigned = ( byte )QueueHelper.SearchFile( 2677419 );
									// A nonzero HRESULT returns one stored value. On success, the
									// result depends on whether the returned signed flag equals a
									// stored value.
									resultAPI = strongName.StrongNameSignatureVerificationEx( strAssemblyPath, ( byte )QueueHelper.SearchFile( 2677423 ), ref manifestSigned );
									return resultAPI != 0
										? QueueHelper.SearchFile( 2677435 ) != 0
										: ( manifestSigned == QueueHelper.SearchFile( 2677427 ) ? 1 : 0 ) == QueueHelper.SearchFile( 2677431 );
								}
							}
						}
					}
				}
				finally
				{
					// Releases in reverse order of acquisition; this also runs after the return at
					// 574.
					if( strongName != null )
					{
						Marshal.ReleaseComObject( strongName );
						strongName = null;
					}

					if( clrRuntimeInfo != null )
					{
						Marshal.ReleaseComObject( clrRuntimeInfo );
						clrRuntimeInfo = null;
					}

					if( metahost != null )
					{
						Marshal.ReleaseComObject( metahost );
						metahost = null;
					}
				}

				// Reached when any step yields a nonzero HRESULT or a null pointer; a stored value
				// becomes the result.
				return QueueHelper.SearchFile( 2677439 ) != 0 ;
			}
		}
		#endregion
	}
}
