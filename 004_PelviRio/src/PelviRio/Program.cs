/*
 * Launches a signing session from a single URL-style command-line argument: its query string
 * selects document or briefcase signing and carries the repository, user, sharing key and language
 * settings. Main shows the client window, initialises a CertificateStoreAccess with the shared
 * connection values, and then dispatches by mode to a helper that calls into that object. After
 * signing succeeds it asks the signing service to log out and closes the window. Any failure along
 * the way is shown in a message box and written to a timestamped error file. A registry value can
 * enable a debug mode that pauses startup with a modal box.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Web;
using Microsoft.Win32;

namespace PelviRio
{
    /// <summary>
    /// Holds the entry point and its helpers; all state is the cached debug flag, so the class does
    /// nothing until Main runs.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Values are parsed from the "mode" query parameter as integers, so 0 selects DOCUMENT and
        /// 1 selects BRIEFCASE; other integers still cast successfully and reach the default branch
        /// in Main.
        /// </summary>
        public enum SignMode
        {
            DOCUMENT,
            BRIEFCASE
        }

        /// <summary>
        /// Null means the registry has not yet yielded a usable value; once a non-empty value has
        /// been read, this caches the result for later reads.
        /// </summary>
        private static bool? m_debugMode = null;

        private static bool DebugMode
        {
            get
            {

                // Get debug debugMode
                if (!m_debugMode.HasValue)
                {
                    try
                    {
                        const string keyPath = @"Software\Obnevio\WebAccessSigningTool";
                        // CreateSubKey opens the key under the current user hive, or creates it
                        // empty if it does not exist, so a first run can leave an empty key
                        // behind.
                        var key = Registry.CurrentUser.CreateSubKey(keyPath);
                        var debugMode = key.GetValue("DebugMode");
                        var debugModeString = (debugMode != null) ? debugMode.ToString() : "";
                        // A missing or empty value returns false without caching, so the registry
                        // is read again on the next access.
                        if (string.IsNullOrEmpty(debugModeString))
                        {
                            return false;
                        }
                        debugModeString = debugModeString.Trim();
                        // After trimming, "Yes" and "True" match in any letter case, while "1"
                        // must match exactly; for example " TRUE " enables debug mode and "yes1"
                        // does not.
                        if (string.Equals(debugModeString, "Yes", StringComparison.InvariantCultureIgnoreCase) ||
                            string.Equals(debugModeString, "True", StringComparison.InvariantCultureIgnoreCase) || string.Equals(debugModeString,"1"))
                        {
                            m_debugMode = true;
                            return true;
                        }
                        m_debugMode = false;
                        return false;
                    }
                    catch (Exception)
                    {    // Do nothing                          
                    }
                }

                // This is reached when a registry error was caught and left the cache null, which
                // yields false, or when a cached value from an earlier read is available.
                if (m_debugMode == true)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (DebugMode)
            {
                // The modal box blocks startup until the user dismisses it, before any argument is
                // parsed.
                MessageBox.Show("Waiting...", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                // The using block disposes the window on every exit path, including the early
                // return after a failed logout.
                using (PelviRioClientWindow lfsc = new PelviRioClientWindow())
                {
                    lfsc.Show();
                    CertificateStoreAccess csa = new CertificateStoreAccess();
                    // Element 0 is the executable path, so the signing URL is args[1] and fewer
                    // than two elements means no URL was passed.
                    string[] args = Environment.GetCommandLineArgs();
                    if (args.Length < 2)
                    {
                        throw new ArgumentException("Must be called with at least two arguments", "options");
                    }
                    String theString = args[1];
                    // Only the part after the first '?' is parsed, and values are URL-decoded;
                    // with no '?' IndexOf gives -1, so the whole string is parsed. Example:
                    // "x:sign?mode=0&id=42&version=3" gives mode "0", id "42" and version "3".
                    NameValueCollection queryParams = HttpUtility.ParseQueryString(theString.Substring(theString.IndexOf('?') + 1));
                    // A missing or non-numeric mode makes int.Parse throw, which the outer catch
                    // reports.
                    SignMode mode = (SignMode)int.Parse(queryParams["mode"]);
                    string thisURL = queryParams["url"];
                    string repository = queryParams["repo"];
                    string userName = queryParams["username"];
                    string sharingKey = queryParams["sharingKey"];
                    string currentLanguage = queryParams["currentLanguage"];
                    // Both signing paths rely on this initialisation, so it must run before the
                    // switch.
                    csa.Init(thisURL, repository, userName, sharingKey, currentLanguage);
                    switch (mode)
                    {
                        case SignMode.DOCUMENT:
                            string id = queryParams["id"];
                            string docName = queryParams["docName"];
                            int version = -1;
                            // TryParse writes 0 on failure, so the value is reset to -1; a missing
                            // or non-numeric version therefore means unversioned signing.
                            if (!int.TryParse(queryParams["version"], out version))
                            {
                                version = -1; //default is to not try and sign with a specific version
                            }

                            SignDocument(csa, repository, id, version, docName);
                            break;
                        case SignMode.BRIEFCASE:
                            string sessionId = queryParams["sessionId"];
                            string hash = queryParams["briefcaseHash"];
                            string token = queryParams["exportToken"];
                            // The briefcase hash and export token are required, while sessionId is
                            // passed on even when absent.
                            if (string.IsNullOrEmpty(hash))
                            {
                                throw new ArgumentException("Must have a valid briefcase hash", "mode");
                            }
                            if (string.IsNullOrEmpty(token))
                            {
                                throw new ArgumentException("Must have a valid exportToken", "mode");
                            }
                            SignBriefcase(csa, repository, sessionId, hash, token);
                            break;
                        default:
                            throw new ArgumentException("Must have a valid mode", "mode");
                    }

                    try
                    {
                        // Logout runs only after signing returned without throwing; a fresh proxy
                        // is enough because the proxy keeps no state of its own.
                        SigningServiceProxy signServ = new SigningServiceProxy();
                        signServ.Logout(repository);
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // A logout failure is shown but not written to the error file, and it
                        // skips Close; the using block still disposes the window.
                        return;
                    }
                    lfsc.Close();
                }
            }
            catch (Exception exp)
            {
                // Failures from parsing, initialisation or signing all land here, are shown to the
                // user and then persisted.
                MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                WriteErrorMessage(exp);
            }

        }

        private static void SignDocument(CertificateStoreAccess csa, string repository, string id, int version, string docName)
        {
            // Only positive versions select the versioned call; for example version=3 signs
            // version 3, while the default -1 or an explicit 0 signs by id alone.
            if (version > 0)
            {
                csa.SignDocumentByIdVersion(repository, id, version, docName);
                return;
            }
            csa.SignDocumentById(repository, id, docName);
        }

        /// <summary>
        /// Thin pass-through, so that both modes are dispatched the same way from Main.
        /// </summary>
        private static void SignBriefcase(CertificateStoreAccess csa, string repository, string sessionId, string hash, string token)
        {
            csa.SignBriefcase(repository, sessionId, hash, token);
        }

        /// <summary>
        /// Writes the full exception text, including stack trace and inner exceptions, to a new
        /// file under the common application data folder.
        /// </summary>
        private static void WriteErrorMessage(Exception error)
        {
            // The path ends with a backslash, so the file name can be appended directly in the
            // format below.
            string appDataPath = Environment.GetFolderPath(
        Environment.SpecialFolder.CommonApplicationData) + @"\Obnevio\Obnevio Signing\Errors\";
            try
            {
                if (!System.IO.Directory.Exists(appDataPath))
                {
                    System.IO.Directory.CreateDirectory(appDataPath);
                }
                // The tick count of the current time names the file, for example "<ticks>.Txt", so
                // successive errors get separate files.
                System.IO.File.WriteAllText(string.Format("{0}{1}.Txt", appDataPath, DateTime.Now.Ticks), error.ToString());
            }
            catch (System.IO.IOException) //If we can't do it, just ignore it, at least we tried
            { }

        }
    }
}
