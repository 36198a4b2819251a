/*
 * Lets a web page drive certificate-based signing of server documents and briefcases with
 * certificates from the local Windows certificate store. Init must run first. It sets the UI
 * culture, approves the page's base URL (from a registry list or by asking the user), stores the
 * base URL and repository in the static ServiceProxyRaw settings, and shares the server connection
 * by key. The public methods forward to private _Raw methods, which check the shared connection,
 * fetch a manifest per document from the signing service, sign it locally by thumbprint and upload
 * the signature. The user's last certificate, comment and image path are kept in the registry
 * through SavedParametersRegistryAccess, with the certificate cached in m_cachedLastCert.
 * Server-side import auto-signing settings can override those remembered values.
 */
using System;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;

namespace PelviRio
{
	/// <summary>
	/// Public interface for the Interop control to save certificates on the client
	/// for signing documents on the server.   The interop allows two means
	/// for setting up certificates to be able to sign documents:
	///	- A public and private pair that get stored on the server and interface to it through
	///		a shared certificate key code.
	///	- A public and private pair that get imported into the browser and used by the
	///		the wavaclient.   This is signed using the clients intangerface in Javascript
	///		and calling functions in this class.
	/// </summary>
	/// <remarks>The Wav client connects to the server with a base url and a repository.
	/// Any document being signed is in the context of a document ID and a repository.   Any
	/// operation that requires this info has url and repository as arguements to it.
	/// 
	/// Current implementation is using the Windows API to access certificate store--see
	/// CertificateSigning.cs to swap this out or update this.</remarks>
	public sealed class CertificateStoreAccess
	{
		/// <summary>
		/// Not using  LastSelectedCertificate set/get, due to performance issues. 
		/// LastSelectedCertificate accesses the CertificateStore, very expensive. 
		/// Use this instead for caching values.
		/// </summary>
		CertificateInfo m_cachedLastCert = null;
		/// <summary>
		/// Returned unchanged by ControlClassName.
		/// </summary>
		private string m_controlClassName = "PelviRio.CertificateStore";
		/// <summary>
		/// Becomes true only inside Init once the URL is approved. Every _Raw method and both
		/// SetWA* setters throw NotSupportedException while it is false.
		/// </summary>
		private bool m_bAllowOperations;
		/// <summary>
		/// Set by UserAttribute_SetSigInfo from the server's UseDefaultImportSignature flag. When
		/// true, SignDocumentByIdVersion_Raw puts the snapshot of the user's own comment, image
		/// path and certificate back after signing, so the server defaults don't stay remembered.
		/// </summary>
		private bool m_useDefaultSignature = false;
		/// <summary>
		/// Returns the value of the last certificate selected by the user the last time a dailog showed
		/// upon which he os she told the control to 'remember' this choice.   This is the default value
		/// on page reload until the user selects something else.   
		/// </summary>
		/// <returns></returns>
		private CertificateInfo LastSelectedCertificate
		{
			// Resolution order is the registry thumbprint, then the single certificate
			// CertificateSigning picks from the store. If neither is found it returns null and
			// leaves the cache empty, so the next read searches again.
			get
			{
				if (m_cachedLastCert == null)
				{
					string thumbprint = "";
					X509Certificate2 cert = null;

					// A failing registry read is treated the same as having no saved thumbprint.
					try
					{
						thumbprint = SavedParametersRegistryAccess.SavedCertificateThumbprint;
					}
					catch (Exception)
					{
					}
					if (!string.IsNullOrEmpty(thumbprint))
					{
						cert = CertificateSigning.GetX509CertificateByThumbprint(thumbprint);
					}
					if (cert == null)
					{
						cert = CertificateSigning.GetX509CertificateSingleFromStore(); //default
					}
					if (cert == null)
						return null;

					m_cachedLastCert = new CertificateInfo(cert);
				}
				return m_cachedLastCert;
			}
			// Writes through to the registry as well as the cache; assigning null stores an empty
			// thumbprint, which the getter skips on its next uncached read.
			set
			{
				m_cachedLastCert = value;
				SavedParametersRegistryAccess.SavedCertificateThumbprint = m_cachedLastCert != null ? value.Thumbprint : "";
			}
		}
		/// <summary>
		/// Not cached: every get and set goes to the registry.
		/// </summary>
		private string LastComment
		{
			get { return SavedParametersRegistryAccess.SavedComment; }
			set
			{
				SavedParametersRegistryAccess.SavedComment = value;
			}
		}
		/// <summary>
		/// Not cached either; the stored path is later handed to the signing dialogs and read from
		/// disk for automatic signing.
		/// </summary>
		private string LastPathToImage
		{
			get { return SavedParametersRegistryAccess.SavedImagePath; }
			set
			{
				SavedParametersRegistryAccess.SavedImagePath = value;
			}
		}

		/// <summary>
		/// Singnalling object is caller would like to wait for the setup connection.
		/// to finish.
		/// </summary>
		public EventWaitHandle ConnectionWaitHandle;

		/// <summary>
		/// Operations stay disallowed until Init approves the URL. The wait handle starts
		/// unsignalled and, being manual-reset, stays signalled once Set until Reset.
		/// </summary>
		public CertificateStoreAccess()
		{
			m_bAllowOperations = false;
			m_cachedLastCert = null;
			ConnectionWaitHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
		}

		public void Destroy()
		{
		}


		/// <summary>
		/// Order matters: SetWABaseUrl and SetWARepoName throw unless m_bAllowOperations is already
		/// true, so the URL approval steps come before them. If the user declines the URL, Init
		/// returns quietly with nothing connected.
		/// </summary>
		public void Init(string url, string repository, string user, string sharingKey, string language)
		{
			try
			{

				// set the private application culture....
				if (language.Equals("zh-CHS", StringComparison.CurrentCultureIgnoreCase))
				{
					// The zh-CHS and zh-CHT codes are mapped to zh-CN and zh-HK before a specific
					// culture is created.
					PelviRio.Helper.CultureHelper.SetCulture(CultureInfo.CreateSpecificCulture("zh-CN"));
				}
				else if (language.Equals("zh-CHT", StringComparison.CurrentCultureIgnoreCase))
				{
					PelviRio.Helper.CultureHelper.SetCulture(CultureInfo.CreateSpecificCulture("zh-HK"));
				}
				else
				{
					try
					{
						PelviRio.Helper.CultureHelper.SetCulture(CultureInfo.CreateSpecificCulture(language));
					}
					catch (Exception)
					{
						// Fallback to the two-letter language: a code that fails to resolve but
						// has a valid prefix, such as "de" plus an unknown region, becomes "de". A
						// code of two letters or fewer that fails leaves the culture unchanged.
						if (language.Length > 2)
							PelviRio.Helper.CultureHelper.SetCulture(CultureInfo.CreateSpecificCulture(language.Substring(0, 2)));
					}
				}

				var safeUrlManager = new SafeURLByRegistryClass();
				// Approval is checked and saved for the base URL, while the dialog shows the full
				// page URL. Once approved, any later page under the same base passes without a
				// prompt.
				var baseUrl = Util.GetBaseURL(url);
				if (safeUrlManager.TestSafeURL(baseUrl))
				{
					// is safe set the variables and go....
					this.m_bAllowOperations = true;
				}
				else
				{
					// ask if this is a safe URL....before allowing to operations
					var acDlg = new ConfirmURLDialog(this);
					acDlg.SetURL(url);
					// Only a Yes answer grants access and records it in the registry; any other
					// result leaves operations disallowed.
					if (acDlg.ShowDialog() == DialogResult.Yes)
					{
						m_bAllowOperations = true;
						// save this permission to the registry
						safeUrlManager.AddSafeURL(baseUrl);
					}
				}

				if (m_bAllowOperations)
				{
					SetWABaseUrl(url);
					SetWARepoName(repository);
					// Sends the culture just chosen above. A failure here is ignored so it cannot
					// stop the connection from being shared.
					try
					{
						var signingServ = new SigningServiceProxy();
						signingServ.SetLanguage(Thread.CurrentThread.CurrentCulture.Name);
					}
					catch (Exception)
					{
					}

					var loginServ = new LoginServiceProxy();
					// A failed share is logged and shown to the user, but operations stay allowed.
					// Later calls then stop at CheckConnected instead.
					if (!loginServ.ShareConnectionByKey(repository, user, sharingKey))
					{
						string err = Strings.ResourceManager.GetString("ERROR_UNABLE_TO_SHARE_CONNECTION");
						string errTitle = Strings.ResourceManager.GetString("ERROR");
						Logger.WriteLogEntry(err);
						MessageBox.Show(err, errTitle);
					}
				}
			}
			catch (Exception e)
			{
				throw e;
			}


		}

		/// <summary>
		/// Re-shares the connection without checking m_bAllowOperations; a failure is only logged,
		/// with no message box.
		/// </summary>
		public void SetSharingKey(string repository, string user, string sharingKey)
		{
			var loginServ = new LoginServiceProxy();
			if (!loginServ.ShareConnectionByKey(repository, user, sharingKey))
			{
				string err = Strings.ResourceManager.GetString("ERROR_UNABLE_TO_SHARE_CONNECTION");
				string errTitle = Strings.ResourceManager.GetString("ERROR");				Logger.WriteLogEntry("SetSharingKey: " + err);
			}
		}
		#region RAW-interface (No URL/repository check) ; uses saved values
		/// <summary>
		/// These wrappers differ only in the arguments they pass. _NoRetry variants pass allowRetry
		/// false, the versionless ones reach SignDocumentByIdVersion_Raw with version -1, and the
		/// import variants pass an empty docName.
		/// </summary>
		public void SignDocumentOnImportById(string repository, string strIdList)
		{
			SignDocumentById_Raw(repository, strIdList, false, true, "");
		}

		public void SignDocumentOnImportById_NoRetry(string repository, string strIdList)
		{
			SignDocumentById_Raw(repository, strIdList, false, false, "");
		}

		public void SignDocumentById(string repository, string strIdList, string docName)
		{
			SignDocumentById_Raw(repository, strIdList, false, true, docName);
		}

		public void SignDocumentByIdVersion(string repository, string strId, int version, string docName)
		{
			SignDocumentByIdVersion_Raw(repository, strId, false, version, true, docName);
		}

		public void SignDocumentById_NoRetry(string repository, string strIdList)
		{
			SignDocumentById_Raw(repository, strIdList, false, false, "");
		}

		public void SignDocumentByIdVersion_NoRetry(string repository, string strId, int version, string docName)
		{
			SignDocumentByIdVersion_Raw(repository, strId, false, version, false, docName);
		}

		public void SignBriefcase(string repository, string sessionId, string briefcaseHash, string exportToken)
		{
			SignBriefcase_Raw(repository, sessionId, briefcaseHash, exportToken, true);
		}

		public void SignBriefcase_NoRetry(string repository, string sessionId, string briefcaseHash, string exportToken)
		{
			SignBriefcase_Raw(repository, sessionId, briefcaseHash, exportToken, false);
		}

		public void ConfigureSigningCertificate(string repository)
		{
			ConfigureSigningCertificate_Raw(repository, true);
		}

		public void ConfigureSigningCertificate_NoRetry(string repository)
		{
			ConfigureSigningCertificate_Raw(repository, false);
		}

		public void AutoSignDocumentById(string repository, string strIdList)
		{
			AutoSignDocumentById_Raw(repository, strIdList, true);
		}

		public void AutoSignDocumentById_NoRetry(string repository, string strIdList)
		{
			AutoSignDocumentById_Raw(repository, strIdList, false);
		}
		
		/// <summary>
		/// Returns the strings "true" or "false" rather than a bool. It checks the
		/// server-configured certificate when the server default is on, and the locally remembered
		/// one otherwise. A missing thumbprint, a certificate absent from the store, a null
		/// remembered certificate or any exception all give "false".
		/// </summary>
		public string IsDefaultThumbprintValid(string repository)
		{
			string res = "false";
			try
			{
				var signingServ = new SigningServiceProxy();
				Dictionary<string, string> values = signingServ.GetImportAutoSigningSettings(repository);
				if (values.ContainsKey("UseDefaultImportSignature") && values["UseDefaultImportSignature"] == "1")
				{
					if (values.ContainsKey("SigningCertificateThumbprint"))
					{
						X509Certificate2 cert = null;
						CertificateInfo certInfo = null;
						cert = CertificateSigning.GetX509CertificateByThumbprint(values["SigningCertificateThumbprint"]);
						if (cert != null)
						{
							certInfo = new CertificateInfo(cert);
						}
						if (certInfo != null)
						{
							res = certInfo.IsCertificateValid() ? "true" : "false";
						}
					}
				}
				else
				{
					res = LastSelectedCertificate.IsCertificateValid() ? "true" : "false";
				}
			}
			catch (Exception)
			{
				res = "false";
			}
			return res;
		}

		[ComVisible(true)]
		public string ControlClassName
		{
			get
			{
				return m_controlClassName;
			}
		}

		/// <summary>
		/// File version of the executing assembly, or an empty string if the lookup throws.
		/// </summary>
		[ComVisible(true)]
		public string ControlAssemblyFileVersion
		{
			get
			{
				try
				{
					return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
				}
				catch (Exception) { }
				return "";
			}
		}

		#endregion

		#region internal implementation

		/// <summary>
		/// Opens a dialog preselecting the server-configured certificate, falling back to the
		/// single store certificate, with the server's comment and image. Only an OK result writes
		/// the choices back to the server; auto-signing is not switched on here.
		/// </summary>
		private void ConfigureSigningCertificate_Raw(string repository, bool allowRetry)
		{
			if (!m_bAllowOperations)
				throw new NotSupportedException(Strings.ACCESS_DENIED);

			// A dead connection is reported to the user and the method returns normally. Only the
			// access gate throws.
			if (!CheckConnected(repository)) 
			{
				MessageBox.Show(Strings.TIMEOUT_ERROR_MSG, Strings.ERROR);
				return;
			}

			var signingServ = new SigningServiceProxy();
			Dictionary<string, string> values = signingServ.GetImportAutoSigningSettings(repository);
			CertificateInfo certInfo = null;
			if (values.ContainsKey("SigningCertificateThumbprint"))
			{
				X509Certificate2 cert = CertificateSigning.GetX509CertificateByThumbprint(values["SigningCertificateThumbprint"]);
				if (cert != null)
				{
					certInfo = new CertificateInfo(cert);
				}
			}
			if (certInfo == null)
			{
				X509Certificate2 cert = CertificateSigning.GetX509CertificateSingleFromStore();
				if (cert != null)
				{
					certInfo = new CertificateInfo(cert);
				}
			}
			string comment = "";
			if (values.ContainsKey("SigningComment"))
			{
				comment = values["SigningComment"];
			}
			string image = "";
			if (values.ContainsKey("SigningImage"))
			{
				image = values["SigningImage"];
			}
			var openDlg = new ConfigureAutoSignCertDialog(repository, certInfo, comment, image);
			
			if (openDlg.ShowDialog() == DialogResult.OK)
			{
				string cert = openDlg.SelectedCertificate.Thumbprint;
				string comm = openDlg.Comment;
				string img = openDlg.ImagePath;
				signingServ.SetImportAutoSigningSettings(repository, cert, comm, img);
			}
		}

		/// <summary>
		/// Versionless signing passes -1 as the version to every service call below.
		/// </summary>
		private void SignDocumentById_Raw(string repository, string strIdList, bool isAutoSign, bool allowRetry, string docName)
		{
			SignDocumentByIdVersion_Raw(repository, strIdList, isAutoSign, -1, allowRetry, docName);
		}

		private void SignDocumentByIdVersion_Raw(string repository, string strIdList, bool isAutoSign, int version, bool allowRetry, string docName)
		{
			Thread signDlgThread = null;
			SignDocumentDialog signDialog = null;
			try
			{  
				if (!m_bAllowOperations)
					throw new NotSupportedException(Strings.ACCESS_DENIED);

				if (!CheckConnected(repository))
				{
					MessageBox.Show(Strings.TIMEOUT_ERROR_MSG, Strings.ERROR);
					return;
				}

				// Empty entries are dropped, so "12,,34" gives [12, 34]. int.Parse accepts
				// surrounding spaces, but a non-numeric entry throws FormatException before any
				// dialog opens.
				int[] IdList = Array.ConvertAll(strIdList.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries), delegate(string str) { return int.Parse(str); });
				DialogResult dr = DialogResult.No;
				int numDocumentsSigned = 0;

				var signingServ = new SigningServiceProxy();
				// Snapshot of the remembered values, taken before UserAttribute_SetSigInfo or the
				// dialog can change them; it is restored at the end when server defaults were
				// applied.
				string savedComment = LastComment;
				string savedImagePath = LastPathToImage;
				var savedCert = LastSelectedCertificate;
				// Reading LastSelectedCertificate just above fills the cache when possible. The
				// server defaults are only loaded when no certificate could be found locally at
				// all.
				if (m_cachedLastCert == null)
				{
					UserAttribute_SetSigInfo(repository, signingServ);
				}
				if (numDocumentsSigned == 0)
				{
					int failedDocuments = 0;
					int counterSignedDocuments = 0;
					// The comment is cleared in the registry too, so the dialog always opens with
					// an empty comment.
					LastComment = "";//make default empty comment each time
					signDialog = new SignDocumentDialog(repository, IdList, LastSelectedCertificate, LastComment, LastPathToImage, version, docName);
					dr = signDialog.ShowDialog();
					if (dr == DialogResult.OK)
					{
						List<object> signDlgParams = new List<object>();
						signDlgParams.Add(signDialog.Location);
						signDlgParams.Add(signDialog);
						// The progress dialog runs on its own thread, placed near the signing
						// dialog's location. The finally block aborts it once the batch is done.
						signDlgThread = new Thread(new ParameterizedThreadStart(ShowSigningProgressDlg));
						signDlgThread.Start(signDlgParams);

						// One certificate, comment and image are used for the whole batch.
						string cert = signDialog.SelectedCertificate.Thumbprint;
						foreach (int iD in IdList)
						{
							byte[] manifest = null;
							List<int> removedSignatures = new List<int>();
							bool removeMyExistingSigs = signDialog.RemoveMyPreviousSigs;
							// Countersigning fetches a manifest that includes existing signatures
							// and can drop the user's own earlier ones, matched by this
							// thumbprint. Otherwise the plain manifest for the document version is
							// used.
							if (!signDialog.CounterSignExistingSigs)
							{
								manifest = signingServ.GetManifestByIdVersion(repository, iD, version);
							}
							else
							{
								manifest = signingServ.GetManifestByIdVersionWithAllSigs(repository, iD, version, removeMyExistingSigs, cert);
							}
							string comment = signDialog.Comment;
							// A missing image becomes an empty array, so the service always
							// receives an array.
							byte[] image = signDialog.ImageData ?? new byte[0];
							string imageType = signDialog.ImageMimeType;
							string signingInfo = string.Empty;
							byte[] signature = CertificateSigning.SignManifestByCertThumbprint(cert, manifest, image, comment, out signingInfo);
							byte[] pubcert = CertificateSigning.GetPublicCertificateByThumbprint(cert);
							// A plain signature counts only when signing produced bytes and the
							// service returned true. The countersign path skips the upload when
							// the manifest is null and reads three boolean flags from the result.
							if (!signDialog.CounterSignExistingSigs)
							{
								bool bSuccess = false;
								if (signature != null)
								{
									bSuccess = signingServ.SignDocManifestByIdVersionEx(repository, iD, version, pubcert, signature, comment, image, imageType, removeMyExistingSigs, cert, signingInfo);
								}
								if (bSuccess)
								{
									numDocumentsSigned++;
								}
							}
							else
							{
								if (manifest != null)
								{
									Dictionary<string, object> result = signingServ.SignDocManifestByIdVersionWithAllSigsEx(repository, iD, version, pubcert, signature, comment, image, imageType, removeMyExistingSigs, cert, signingInfo);
									if (Convert.ToBoolean(result["Result"]))  //success
									{
										numDocumentsSigned++;
									}
									if (Convert.ToBoolean(result["Error"])) //isError
									{
										failedDocuments++;
									}
									if (Convert.ToBoolean(result["Counter"])) //counter signed
									{
										counterSignedDocuments++;
									}
								}
							}
						}
						// Warns only when some documents failed and none were countersigned. For
						// example, 2 errors and 0 countersigned gives a warning, while 2 errors
						// and 1 countersigned does not.
						if (failedDocuments > 0 && counterSignedDocuments == 0)
						{
							string err = Strings.ResourceManager.GetString("CANNOT_COUNTERSIGN_INVALID_SIGNATURES");
							string missingLicenseTitle = Strings.ResourceManager.GetString("WARNING");
							Logger.WriteLogEntry(err);
							MessageBox.Show(err, missingLicenseTitle);
						}
					}
				}
				// The dialog's choices are remembered unless it reported a timeout.
				if (signDialog == null || !signDialog.TimeoutDetected)
				{
					LastSelectedCertificate = signDialog.SelectedCertificate;
					LastComment = signDialog.Comment;
					LastPathToImage = signDialog.ImagePath;
					if (dr == DialogResult.OK && signDialog != null && signDialog.MakeCurrentDefault)
					{
						string thumbprint = signDialog.SelectedCertificate.Thumbprint;
						string comment = signDialog.Comment;
						string imagePath = signDialog.ImagePath;
						// Enabling is attempted only if saving the settings succeeded, because of
						// the &=. The local auto-sign permission is recorded only when both calls
						// succeed.
						bool bResult = signingServ.SetImportAutoSigningSettings(repository, thumbprint, comment, imagePath);
						if (bResult)
						{
							bResult &= signingServ.EnableImportAutoSigning(repository);
						}
						if (!bResult)
						{
							Logger.WriteLogEntry("Unable to enable auto signing via web service calls.");
						}
						else
						{
							Helper.CheckAutoSign.Instance.SetAllowAutoSign(repository, ServiceProxyRaw.BaseURL);
						}
					}
				}

				if (isAutoSign)
				{
					string jsonResult = string.Format("{{ \"{0}\" : \"{1}\" , \"{2}\" : {3} }}", "ids", strIdList, "numDocumentsSigned", numDocumentsSigned);
				}

				// Undoes the server defaults written by UserAttribute_SetSigInfo and the
				// remembering above, restoring the snapshot taken at the start.
				if (this.m_useDefaultSignature)
				{
					//restore memory settings for UI
					this.LastComment = savedComment;
					this.LastPathToImage = savedImagePath;
					this.LastSelectedCertificate = savedCert;
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// Stops the progress thread whether signing succeeded or threw; errors while
				// aborting are ignored.
				try
				{
					if (signDlgThread != null)
					{
						if (signDlgThread.IsAlive)
						{
							signDlgThread.Abort();
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Expects a list of [Point, SignDocumentDialog]. It picks the last screen whose working
		/// area contains the point, or the first screen, and puts a 350x90 box at that screen's
		/// bottom-right. For example, a 1920x1040 working area at the origin gives (1570, 950). The
		/// 1.5 s delay means a batch that finishes sooner aborts the thread before anything shows.
		/// </summary>
		private static void ShowSigningProgressDlg(object myArgs)
		{
			try
			{
				var args = myArgs as List<object>;
				var progressDlg = new SigningProgressDialog();
				var location = (Point)args[0];
				var parentDlg = (SignDocumentDialog)args[1];

				var allScreens = Screen.AllScreens;
				var screen = allScreens[0];
				foreach (var scr in allScreens)
				{
					if (scr.WorkingArea.Contains(location))
					{
						screen = scr;
					}
				}
				var progressDlgLocation = new Point(screen.WorkingArea.X + screen.WorkingArea.Width - 350, screen.WorkingArea.Y + screen.WorkingArea.Height - 90);
				progressDlg.Location = progressDlgLocation;
				progressDlg.Height = 90;
				progressDlg.Width = 350;
				Thread.Sleep(1500);
				progressDlg.ShowDialog(parentDlg); 
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// When the server flag is "1", overwrites the remembered comment, image path and
		/// certificate in the registry. The certificate becomes null if the thumbprint is missing
		/// or not in the store. Otherwise only the flag is cleared and the local values are left as
		/// they are.
		/// </summary>
		private void UserAttribute_SetSigInfo(string repository, SigningServiceProxy signingServ)
		{
			Dictionary<string, string> values = signingServ.GetImportAutoSigningSettings(repository);
			if (values.ContainsKey("UseDefaultImportSignature") && values["UseDefaultImportSignature"] == "1")
			{
				m_useDefaultSignature = true;
				LastComment = values.ContainsKey("SigningComment") ? values["SigningComment"] : "";
				LastPathToImage = values.ContainsKey("SigningImage") ? values["SigningImage"] : "";
				
				if (values.ContainsKey("SigningCertificateThumbprint"))
				{
					X509Certificate2 cert = CertificateSigning.GetX509CertificateByThumbprint(values["SigningCertificateThumbprint"]);
					if (cert != null)
					{
						LastSelectedCertificate = new CertificateInfo(cert);
					}
					else
					{
						LastSelectedCertificate = null;
					}
				}
				else
				{
					LastSelectedCertificate = null;
				}
			}
			else
			{
				m_useDefaultSignature = false;
			}
		}

		/// <summary>
		/// Needs a local per-repository, per-base-URL permission; the user is prompted once if it
		/// is absent. Without it, the documents go through the interactive dialog with isAutoSign
		/// true. The permission is checked before the connection is.
		/// </summary>
		private void AutoSignDocumentById_Raw(string repository, string strIdList, bool allowRetry)
		{
			if (!m_bAllowOperations)
				throw new NotSupportedException(Strings.ACCESS_DENIED);

			if (!Helper.CheckAutoSign.Instance.GetAllowAutoSign(repository, ServiceProxyRaw.BaseURL))
			{
				Helper.CheckAutoSign.Instance.PromptAllowAutoSign(repository, ServiceProxyRaw.BaseURL);
				if (!Helper.CheckAutoSign.Instance.GetAllowAutoSign(repository, ServiceProxyRaw.BaseURL))
				{ 
					SignDocumentById_Raw(repository, strIdList, true, allowRetry, "");
					return; 
				}
			}

			if (!CheckConnected(repository))
			{
				MessageBox.Show(Strings.TIMEOUT_ERROR_MSG, Strings.ERROR);
				return;
			}

			int[] IdList = Array.ConvertAll(strIdList.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries), delegate(string str) { return int.Parse(str); });
			CertificateInfo savedCert = null;
			string savedComment = "";
			string savedImagePath = "";

			var signingServ = new SigningServiceProxy();
			Dictionary<string, string> values = signingServ.GetImportAutoSigningSettings(repository);
			// Certificate, comment and image come from the server defaults when that flag is on,
			// else from the locally remembered values. With no usable certificate, signing falls
			// back to the interactive dialog.
			if (values.ContainsKey("UseDefaultImportSignature") && values["UseDefaultImportSignature"] == "1")
			{
				if (values.ContainsKey("SigningCertificateThumbprint"))
				{
					X509Certificate2 cert = CertificateSigning.GetX509CertificateByThumbprint(values["SigningCertificateThumbprint"]);
					if (cert != null)
					{
						savedCert = new CertificateInfo(cert);
					}
				}
				if (values.ContainsKey("SigningComment"))
				{
					savedComment = values["SigningComment"];
				}
				if (values.ContainsKey("SigningImage"))
				{
					savedImagePath = values["SigningImage"];
				}
			}
			else
			{
				savedComment = LastComment;
				savedImagePath = LastPathToImage;
				savedCert = LastSelectedCertificate;
			}
			if (savedCert == null)
			{
				SignDocumentById_Raw(repository, strIdList, true, allowRetry, "");
				return;
			}

			int numDocumentsSigned = 0;
			string certThumbprint = savedCert != null ? savedCert.Thumbprint : "";
			foreach (int iD in IdList)
			{
				byte[] manifest = null;
				List<int> removedSignatures = new List<int>();
				manifest = signingServ.GetManifestByIdVersion(repository, iD, -1);
				string comment = savedComment;
				byte[] image = new byte[0];
				string imagePath = savedImagePath;
				// The image is attached only if the file exists and loads as an image. Oversized
				// images are resized by Util, and a failed resize leaves the image empty.
				if (File.Exists(imagePath) && IsImageFile(imagePath))
				{
					if (Util.NeedsResize(imagePath, true) == false)
					{
						image = File.ReadAllBytes(imagePath);
					}
					else
					{
						MemoryStream scaledImg = null;
						try
						{
							scaledImg = Util.GetResizedImage(imagePath);
						}
						catch (Exception) { };
						if (scaledImg != null && scaledImg.Length > 0)
						{
							image = scaledImg.GetBuffer();
						}
					}
				}
				// The MIME type is taken from the path even when the image stayed empty.
				string imageType = Util.GetMimeType(imagePath);
				string signingInfo = string.Empty;
				byte[] signature = CertificateSigning.SignManifestByCertThumbprint(certThumbprint, manifest, image, comment, out signingInfo);
				byte[] pubcert = CertificateSigning.GetPublicCertificateByThumbprint(certThumbprint);
				bool bSuccess = false;
				if (signature != null)
				{
					// Always the latest version marker -1, with no removal of earlier signatures
					// and no thumbprint for matching.
					bSuccess = signingServ.SignDocManifestByIdVersionEx(repository, iD, -1, pubcert, signature, comment, image, imageType, false, "", signingInfo);
				}
				if (bSuccess)
				{
					numDocumentsSigned++;
				}
			}
		}

		/// <summary>
		/// True only if GDI+ loads the file with a positive size; any load error gives false. The
		/// using block releases the file afterwards.
		/// </summary>
		private static bool IsImageFile(string path)
		{
			try
			{
				using (Image img = Image.FromFile(path))
				{
					return img.Width > 0 && img.Height > 0;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Server defaults are loaded only when nothing is remembered locally: no cached
		/// certificate, and an empty comment and image path. The comment is then cleared before the
		/// dialog opens.
		/// </summary>
		private void SignBriefcase_Raw(string repository, string sessionId, string briefcaseHash, string exportToken, bool allowRetry)
		{
			if (!m_bAllowOperations)
				throw new NotSupportedException(Strings.ACCESS_DENIED);

			if (!CheckConnected(repository))
			{
				MessageBox.Show(Strings.TIMEOUT_ERROR_MSG, Strings.ERROR);
				return;
			}

			var signingServ = new SigningServiceProxy();
			if (m_cachedLastCert == null && string.IsNullOrEmpty(LastComment) && string.IsNullOrEmpty(LastPathToImage))
			{
				UserAttribute_SetSigInfo(repository, signingServ);
			}
			LastComment = "";
			SignBriefcaseDialog signDialog = new SignBriefcaseDialog(repository, briefcaseHash, LastSelectedCertificate, LastComment, LastPathToImage);
			DialogResult dr = signDialog.ShowDialog();
			if (dr == DialogResult.OK)
			{
				try
				{
					// On an upload error the whole flow restarts, dialog included, and repeats
					// until an upload succeeds or the user leaves the dialog another way.
					signingServ.SignBriefcase(exportToken,
												sessionId,
												signDialog.GetXMLSignatureAsByteArray(),
												signDialog.Comment,
												signDialog.ImageData,
												signDialog.ImageMimeType);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					SignBriefcase_Raw(repository, sessionId, briefcaseHash, exportToken, allowRetry);
					return;
				}
			}
			else if (dr == DialogResult.Cancel)
			{
				try
				{
					signingServ.Cancelled(repository);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			else
			{
				try
				{
					signingServ.Aborted(repository);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			// As with documents, choices are remembered unless the dialog timed out.
			if (!signDialog.TimeoutDetected)
			{
				LastSelectedCertificate = signDialog.SelectedCertificate;
				LastComment = signDialog.Comment;
				LastPathToImage = signDialog.ImagePath;
			}
		}

		/// <summary>
		/// Setup a connection to the web service.  If the connection was already 
		/// setup no need to call again.
		/// </summary>
		/// <param name="repository">Target repository.</param>
		private static bool CheckConnected(string repository)
		{
			var loginServ = new LoginServiceProxy();
			bool res = false;
			try
			{
				ServiceProxyRaw.SuppressErrorMessages = true;
				res = loginServ.CheckSharedConnectionValid(repository);
			}
			catch (Exception)
			{
			}
			finally
			{
				ServiceProxyRaw.SuppressErrorMessages = false;
			}
			return res;
		}
		#endregion
		#region Set ServiceProxyRaw parameters

		/// <summary>
		/// Sets the base url to the webservice locations.  Assumes the control is
		///	placed in a page reachable from this url.   Since we must have some parameters
		///	persisted from call to call, these are operations are expected to be followed
		///	by calls to operations that also take this domain as a parameterized versus.
		/// </summary>
		/// <param name="url"></param>
		private void SetWABaseUrl(string url)
		{
			if (!m_bAllowOperations)
				throw new NotSupportedException(Strings.ACCESS_DENIED);

			if (url.EndsWith("/"))
			{
				ServiceProxyRaw.BaseURL = url.TrimEnd("/".ToCharArray());
				return;
			}
			List<string> parts = new List<string>(url.Split(("/".ToCharArray())));
			if (parts.Count >= 1)
			{
				parts.RemoveAt(parts.Count - 1);
			}
			ServiceProxyRaw.BaseURL = string.Join("/", parts.ToArray());
		}

		/// <summary>
		/// Stored in static proxy state, so it applies to every later service call, whatever
		/// repository those calls name.
		/// </summary>
		private void SetWARepoName(string repository)
		{
			if (!m_bAllowOperations)
				throw new NotSupportedException(Strings.ACCESS_DENIED);

			ServiceProxyRaw.RepoName = repository;
		}
		#endregion

	}


}
