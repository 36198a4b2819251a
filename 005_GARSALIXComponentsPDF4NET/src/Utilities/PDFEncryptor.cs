/*
 * Static helpers that rewrite a PDF with or without encryption. The overloads that take file names
 * open the input, create the output and delegate to the stream overloads; those without a password
 * pass null as the input password. Every path ends in the stream EncryptFile, which reads the
 * input as a PDFFile and writes it through DisposeVector. DecryptFile is that same call with a
 * null security handler.
 */
namespace GARSALIX.Components.PDF4NET.Utilities
{
	using System.IO;
    using System.Security.Cryptography;
	using GARSALIX.Components.PDF4NET.Graphics;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Exceptions;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core.Security;

    public class PDFEncryptor
    {
        /// <summary>
        /// The constructor is internal, so code outside the assembly can use only the static
        /// methods.
        /// </summary>
        internal PDFEncryptor()
        {
        }

        public static void EncryptFile(
            string inputFileName,
            string outputFileName,
            PDFSecurityHandler securityHandler,
            bool enableObjectCompression = false)
        {
            EncryptFile(
                inputFileName,
                null,
                outputFileName,
                securityHandler,
                enableObjectCompression);
        }

        public static void EncryptFile(
            string inputFileName,
            string inputPassword,
            string outputFileName,
            PDFSecurityHandler securityHandler,
            bool enableObjectCompression = false)
        {
            using (var input = File.OpenRead(inputFileName))
            {
                using (var output = File.Create(outputFileName))
                {
                    EncryptFile(
                        input,
                        inputPassword,
                        output,
                        securityHandler,
                        enableObjectCompression);

                    // Output is flushed before the using blocks dispose both streams.
                    output.Flush();
                }
            }
        }

        public static void EncryptFile(
            Stream input,
            Stream output,
            PDFSecurityHandler securityHandler,
            bool enableObjectCompression = false)

        {
            EncryptFile(
                input,
                null,
                output,
                securityHandler,
                enableObjectCompression);
        }

        public static void EncryptFile(
            Stream input,
            string inputPassword,
            Stream output,
            PDFSecurityHandler securityHandler,
            bool enableObjectCompression = false)
        {
            PDFFile file =
                new PDFFile(input, inputPassword, null);

            var pages = file.RootDictionary[PDFNames.Pages];

            // Generate 16 bytes of random data
            byte[] random = new byte[16];
            // A new random value is drawn on every call, so two encryptions of the same input get
            // different IDs.
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(random);
            }

            // Assign the document ID to the security handler
            if (securityHandler != null)
            {
                // The same array goes to the handler before CloseNode and then to DisposeVector,
                // so both use one value.
                securityHandler.InsertTreeNode = random;

                securityHandler.CloseNode();
            }

            // With a null handler the random bytes still reach DisposeVector; this is the path
            // DecryptFile takes.
            file.DisposeVector(output, random, securityHandler, enableObjectCompression);
        }

        public static void DecryptFile(
            string inputFileName,
            string inputPassword,
            string outputFileName,
            bool enableObjectCompression = false)
        {
            using (var input = File.OpenRead(inputFileName))
            {
                using (var output = File.Create(outputFileName))
                {
                    DecryptFile(
                        input,
                        inputPassword,
                        output,
                        enableObjectCompression);

                    output.Flush();
                }
            }
        }

        public static void DecryptFile(
            Stream input,
            string inputPassword,
            Stream output,
            bool enableObjectCompression = false)
        {
            // inputPassword is passed through to the PDFFile that reads the input, and the null
            // handler is what makes this call decrypt instead of encrypt.
            EncryptFile(
                input,
                inputPassword,
                output,
                null,
                enableObjectCompression);
        }
    }
}
