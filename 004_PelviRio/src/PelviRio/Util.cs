/*
 * Support routines for workflow signature images and site URLs: a MIME type lookup from the file
 * extension, the URL normalization that SafeURLByRegistryClass compares against, and image checks
 * and resizing against shared limits of 192 by 96 pixels and 128 KB. NeedsResize, GetResizedImage
 * and GetResizedWidthHeight(string) each validate the path, load the file as a Bitmap and dispose
 * it when done. NeedsResize and GetResizedImage both treat TIFF input as needing conversion.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Generic;

namespace PelviRio
{
    internal class Util
    {
        //The OpenFileDialog filter used for workflow signatures
        public static string OPENFILE_DIALOG_FILTER = "Image Files|*.bmp; *.jpg; *.gif; *.png; *.tif|All files (*.*)|*.*";

        private const Int32 MAX_SIZE = 128 * 1024; //128 KB
        private const Int32 MAX_WIDTH = 192;
        private const Int32 MAX_HEIGHT = 96;



        /// <summary>
        /// Gets a mime type given a file name
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns></returns>
        public static string GetMimeType(string fileName)
        {
            string mimeType = "";
            try
            {
                // A null file name makes ToLower throw, which lands in the catch and yields
                // "application/unknown". An extension with no registry key or no Content Type
                // value leaves the result empty rather than using the fallback.
                string extension = Path.GetExtension(fileName).ToLower();
                RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(extension);
                if (regKey != null && regKey.GetValue("Content Type") != null)
                {
                    mimeType = regKey.GetValue("Content Type").ToString();
                }
            }
            catch (Exception)
            {
                string fileExtension = Path.GetExtension(fileName);
                if (!string.IsNullOrEmpty(fileExtension))
                {
                    // The fallback is built from the extension alone, so "photo.png" gives
                    // "image/png" whatever the file really holds.
                    mimeType = string.Format("image/{0}", fileExtension.Substring(1));
                }
                else
                {
                    mimeType = "application/unknown";
                }
            }
            return mimeType;
        }


        /// <summary>
        /// Strip the portion of a URL after index.aspx and sets it to lower case for normalization purposes.
        /// </summary>
        /// <param name="url">The URL to be stripped</param>
        /// <returns>The stripped URL</returns>
        public static string GetBaseURL(string url)
        {
            if (String.IsNullOrEmpty(url))
                return "";
            string baseURL = url;
            if (baseURL.IndexOf('?') != -1)
            {
                baseURL = baseURL.Substring(0, url.IndexOf('?'));
            }
            if (baseURL.IndexOf("#") != -1)
            {
                // The index comes from the original url, which matches baseURL here: this branch
                // runs only when the '#' lies before any cut made at '?'.
                baseURL = baseURL.Substring(0, url.IndexOf('#'));
            }
            baseURL = baseURL.ToLowerInvariant();
            if (baseURL.EndsWith("index.aspx"))
            {
                baseURL = baseURL.Substring(0, baseURL.Length - 10);
            }
            baseURL = baseURL.TrimEnd("\\/".ToCharArray());
            baseURL = baseURL.Trim();
            return baseURL;
        }


        /// <summary>
        /// Returns true when the image must be converted (TIFF format, wider than 192 or taller
        /// than 96 pixels, or a file over 128 KB, tested in that order) and false when it can be
        /// used as is. Returns null when the path is empty, missing or not a loadable image, after
        /// showing the reason in a message box unless suppressErrorMessage is set.
        /// </summary>
        public static bool? NeedsResize(string fileName, bool suppressErrorMessage)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName))
                {
                    throw new ArgumentException(Strings.IMAGE_PATH_EMPTY);
                }

                if (!System.IO.File.Exists(fileName))
                {
                    throw new ArgumentException(Strings.IMAGE_PATH_DOES_NOT_EXIST);
                }

                Image testImage = null;

                try
                {
                    testImage = new Bitmap(fileName);
                }
                catch (Exception)
                {
                    throw new ArgumentException(Strings.IMAGE_PATH_INVALID);
                }

                if (testImage == null)
                {
                    throw new Exception(Strings.IMAGE_PATH_LOAD_FAILED);
                }

                try
                {
                if (testImage.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Tiff))
                {
                    return true;
                }

                if (testImage.Height > MAX_HEIGHT || testImage.Width > MAX_WIDTH)
                {
                    return true;
                }

                FileInfo fileInfo = new FileInfo(fileName);
                if (fileInfo.Length > MAX_SIZE)
                {
                    return true;
                }

                return false;
                }
                finally
                {
                    // Releases the Bitmap on every return path once the answer is known.
                    testImage.Dispose();
                }
            }
            catch (Exception ex)
            {
                if (!suppressErrorMessage)
                {
                    MessageBox.Show(ex.Message, Strings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return null;
            }
        }

        //converts an image into a png of specified dimension
        public static MemoryStream GetResizedImage(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException(Strings.ERROR_FILE_PATH_EMPTY);
            }

            if (!System.IO.File.Exists(fileName))
            {
                throw new ArgumentException(Strings.ERROR_FILE_PATH_INVALID);
            }

            System.Drawing.Image testImage = null;

            try
            {
                testImage = new Bitmap(fileName);
            }
            catch (Exception)
            {
                throw new ArgumentException(Strings.ERROR_FILE_PATH_NOT_VALID_IMAGE);
            }

            if (testImage == null)
            {
                throw new Exception(Strings.ERROR_FILE_PATH_NOT_VALID_IMAGE);
            }

            try
            {
            // Pass-through uses the same limits as NeedsResize, so an image NeedsResize accepts
            // comes back byte for byte, in its original format, in a stream positioned at zero.
            if (testImage.Height <= MAX_HEIGHT && testImage.Width <= MAX_WIDTH
                && !testImage.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Tiff)
                && new FileInfo(fileName).Length <= MAX_SIZE)
            {
                return new MemoryStream(System.IO.File.ReadAllBytes(fileName));
            }

            // Small images that are TIFF or over 128 KB also reach this point; a 192 by 50 image
            // over the size limit keeps 192 by 50 here and is only re-encoded as PNG.
            KeyValuePair<int, int> wh = GetResizedWidthHeight(testImage.Width, testImage.Height);

            Bitmap result = new Bitmap(wh.Key, wh.Value);
            Graphics g = Graphics.FromImage(result);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.DrawImage(testImage, 0, 0, wh.Key, wh.Value);

            MemoryStream ms = new MemoryStream();

            result.Save(ms, System.Drawing.Imaging.ImageFormat.Png);  //always save as png
            
            // After Save the stream position is at its end, so a caller must rewind before
            // reading, unlike with the pass-through branch.
            return ms;
            }
            finally
            {
                testImage.Dispose();
            }
        }

        public static KeyValuePair<int, int> GetResizedWidthHeight(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException(Strings.ERROR_FILE_PATH_EMPTY);
            }

            if (!System.IO.File.Exists(fileName))
            {
                throw new ArgumentException(Strings.ERROR_FILE_PATH_INVALID);
            }

            System.Drawing.Image testImage = null;

            try
            {
                testImage = new Bitmap(fileName);
            }
            catch (Exception)
            {
                throw new ArgumentException(Strings.ERROR_FILE_PATH_NOT_VALID_IMAGE);
            }

            if (testImage == null)
            {
                throw new Exception(Strings.ERROR_FILE_PATH_NOT_VALID_IMAGE);
            }

            KeyValuePair<int, int> wh = GetResizedWidthHeight(testImage.Width, testImage.Height);
            testImage.Dispose();
            return wh;
        }


        /// <summary>
        /// Fits the size into 192 by 96 while keeping the aspect ratio: a ratio of at least 2:1
        /// pins the width, anything narrower pins the height. For example, 400 by 100 has ratio 4,
        /// so the height becomes 192/400*100 = 48, giving 192 by 48; 100 by 200 has ratio 0.5,
        /// giving 48 by 96. Sizes strictly under both limits are returned unchanged, and results
        /// are truncated rather than rounded.
        /// </summary>
        public static KeyValuePair<int, int> GetResizedWidthHeight(int width, int height)
        {
            if (height < MAX_HEIGHT && width < MAX_WIDTH)
            {
                return new KeyValuePair<int, int>(width, height);
            }
            float ratio = (width + 0.0f) / height;
            float resizeRatio = (float)(MAX_WIDTH + 0.0) / MAX_HEIGHT;
            if (ratio >= resizeRatio)
            {
                int newHeight = (int)(MAX_WIDTH / (width + 0.0f) * height);
                return new KeyValuePair<int, int>(MAX_WIDTH, newHeight);
            }
            return new KeyValuePair<int, int>((int)(MAX_HEIGHT / (height + 0.0f) * width), MAX_HEIGHT);
        }
    }
}
