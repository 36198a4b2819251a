namespace PelviRio {
    /// <summary>
    ///   A strongly-typed resource class for the strings in Strings.resx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Strings() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("PelviRio.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access denied: this web address has not been allowed to use the signing tool..
        /// </summary>
        internal static string ACCESS_DENIED {
            get {
                return ResourceManager.GetString("ACCESS_DENIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The briefcase signature could not be created with the selected certificate..
        /// </summary>
        internal static string BRIEFCASE_SIGNATURE_XML_SIG_WARNING {
            get {
                return ResourceManager.GetString("BRIEFCASE_SIGNATURE_XML_SIG_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The certificate {0} has expired or is not yet valid..
        /// </summary>
        internal static string CERTIFICATE_EXPIRED_FORMATTER {
            get {
                return ResourceManager.GetString("CERTIFICATE_EXPIRED_FORMATTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The certificate {0} could not be verified..
        /// </summary>
        internal static string CERTIFICATE_INVALID_FORMATTER {
            get {
                return ResourceManager.GetString("CERTIFICATE_INVALID_FORMATTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected certificate is not valid..
        /// </summary>
        internal static string CERTIFICATE_INVALID_PROMPT {
            get {
                return ResourceManager.GetString("CERTIFICATE_INVALID_PROMPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version {0}.
        /// </summary>
        internal static string COPYRIGHT_STRING {
            get {
                return ResourceManager.GetString("COPYRIGHT_STRING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document: {0}.
        /// </summary>
        internal static string DOCUMENT_SELECTED {
            get {
                return ResourceManager.GetString("DOCUMENT_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to download the briefcase without a signature?.
        /// </summary>
        internal static string DOWNLOAD_BRIEFCASE_WITHOUT_SIG {
            get {
                return ResourceManager.GetString("DOWNLOAD_BRIEFCASE_WITHOUT_SIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string ERROR {
            get {
                return ResourceManager.GetString("ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The certificate was not found..
        /// </summary>
        internal static string ERROR_CERTIFICATE_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_CERTIFICATE_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred: {0}.
        /// </summary>
        internal static string ERROR_CHECK_EVENT_LOG {
            get {
                return ResourceManager.GetString("ERROR_CHECK_EVENT_LOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document manifest is empty..
        /// </summary>
        internal static string ERROR_EMPTY_DOC_MANIFEST {
            get {
                return ResourceManager.GetString("ERROR_EMPTY_DOC_MANIFEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No file path was given..
        /// </summary>
        internal static string ERROR_FILE_PATH_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_FILE_PATH_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file does not exist..
        /// </summary>
        internal static string ERROR_FILE_PATH_INVALID {
            get {
                return ResourceManager.GetString("ERROR_FILE_PATH_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file is not a valid image..
        /// </summary>
        internal static string ERROR_FILE_PATH_NOT_VALID_IMAGE {
            get {
                return ResourceManager.GetString("ERROR_FILE_PATH_NOT_VALID_IMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The data is not a briefcase manifest..
        /// </summary>
        internal static string ERROR_NOT_BRIEFCASE_MANIFEST {
            get {
                return ResourceManager.GetString("ERROR_NOT_BRIEFCASE_MANIFEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The data is not a document manifest..
        /// </summary>
        internal static string ERROR_NOT_DOC_MANIFEST {
            get {
                return ResourceManager.GetString("ERROR_NOT_DOC_MANIFEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        internal static string HELP {
            get {
                return ResourceManager.GetString("HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to help/.
        /// </summary>
        internal static string HELP_URL_BASE {
            get {
                return ResourceManager.GetString("HELP_URL_BASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The image file does not exist..
        /// </summary>
        internal static string IMAGE_PATH_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("IMAGE_PATH_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No image file was given..
        /// </summary>
        internal static string IMAGE_PATH_EMPTY {
            get {
                return ResourceManager.GetString("IMAGE_PATH_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file is not a valid image..
        /// </summary>
        internal static string IMAGE_PATH_INVALID {
            get {
                return ResourceManager.GetString("IMAGE_PATH_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The image could not be loaded..
        /// </summary>
        internal static string IMAGE_PATH_LOAD_FAILED {
            get {
                return ResourceManager.GetString("IMAGE_PATH_LOAD_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple documents selected.
        /// </summary>
        internal static string MULTIPLE_DOCUMENTS_SELECTED {
            get {
                return ResourceManager.GetString("MULTIPLE_DOCUMENTS_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No certificates with a private key were found..
        /// </summary>
        internal static string NO_CERTS_FOUND_PROMPT {
            get {
                return ResourceManager.GetString("NO_CERTS_FOUND_PROMPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No image.
        /// </summary>
        internal static string NO_IMAGE {
            get {
                return ResourceManager.GetString("NO_IMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Signing Tool.
        /// </summary>
        internal static string OBNEVIO_SIGNING_TOOL {
            get {
                return ResourceManager.GetString("OBNEVIO_SIGNING_TOOL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web Access Signing Tool (version {0}).
        /// </summary>
        internal static string OBNEVIO_WEB_ACCESS_8_SIGNING_TOOL_FORMATTER {
            get {
                return ResourceManager.GetString("OBNEVIO_WEB_ACCESS_8_SIGNING_TOOL_FORMATTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select a different certificate..
        /// </summary>
        internal static string PLEASE_SELECT_A_DIFFERENT_CERTIFICATE {
            get {
                return ResourceManager.GetString("PLEASE_SELECT_A_DIFFERENT_CERTIFICATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resize Image.
        /// </summary>
        internal static string RESIZE_PROMPT_CAPTION {
            get {
                return ResourceManager.GetString("RESIZE_PROMPT_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The image is too large. Resize it to {0} x {1} pixels?.
        /// </summary>
        internal static string RESIZE_PROMPT_FORMATTER {
            get {
                return ResourceManager.GetString("RESIZE_PROMPT_FORMATTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A certificate could not be read: {0}.
        /// </summary>
        internal static string RESTRICTED_CERT_WARNING_FORMATTER {
            get {
                return ResourceManager.GetString("RESTRICTED_CERT_WARNING_FORMATTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Certificate.
        /// </summary>
        internal static string SELECT_CERTIFICATE {
            get {
                return ResourceManager.GetString("SELECT_CERTIFICATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign Briefcase.
        /// </summary>
        internal static string SIGN_BRIEFCASE {
            get {
                return ResourceManager.GetString("SIGN_BRIEFCASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign {0} Documents.
        /// </summary>
        internal static string SIGN_DOCUMENT_FORMATTER {
            get {
                return ResourceManager.GetString("SIGN_DOCUMENT_FORMATTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your session has timed out. Please sign in again..
        /// </summary>
        internal static string TIMEOUT_ERROR_MSG {
            get {
                return ResourceManager.GetString("TIMEOUT_ERROR_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to create the public certificate..
        /// </summary>
        internal static string UNABLE_TO_GENERATE_PUBLIC_CERT {
            get {
                return ResourceManager.GetString("UNABLE_TO_GENERATE_PUBLIC_CERT", resourceCulture);
            }
        }
    }
}
