/*
 * Encodes the first non-option command-line argument as a UTF-8 QR code with ZXing, producing raw
 * pixel bytes. It copies those bytes into a 32-bit ARGB bitmap and saves the result as a JPEG
 * file. If no content is given, it prints usage and exits without writing anything.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Versioning;
using ZXing;
using ZXing.QrCode;
using ZXing.Rendering;

namespace QrCode
{
    [SupportedOSPlatform("windows")]
    class Program
    {
        static void Main(string[] args)
        {
            string content = null;
            int width = 300, height = 300;
            string output = "out.jpg";

            // Arguments are read in order. The first one not starting with "--" becomes the
            // content and ends the scan, so options after it are ignored. The --title= value is
            // read and then discarded. A non-numeric width or height makes int.Parse throw.
            foreach (var arg in args)
            {
                if (arg.StartsWith("--width=")) width = int.Parse(arg.Substring("--width=".Length));
                else if (arg.StartsWith("--height=")) height = int.Parse(arg.Substring("--height=".Length));
                else if (arg.StartsWith("--output=")) output = arg.Substring("--output=".Length);
                else if (arg.StartsWith("--title=")) { var _ = arg.Substring("--title=".Length); }
                else if (!arg.StartsWith("--")) { content = arg; break; }
            }

            if (content == null)
            {
                PrintUsage();
                return;
            }

            // A "^^" in the content becomes a line break, so "a^^b" encodes "a", a newline, then
            // "b".
            content = content.Replace("^^", "\n");

            // The suffix check is case-sensitive, so "x.JPG" becomes "x.JPG.jpg".
            if (!output.EndsWith(".jpg")) output += ".jpg";
            if (File.Exists(output)) File.Delete(output);

            var encodingOptions = new QrCodeEncodingOptions
            {
                Height = height,
                Width = width,
                Margin = 1,
                CharacterSet = "UTF-8"
            };

            var writer = new BarcodeWriterPixelData
            {
                Format = BarcodeFormat.QR_CODE,
                Options = encodingOptions
            };

            PixelData pixelData = writer.Write(content);

            using (var bitmap = new Bitmap(pixelData.Width, pixelData.Height, PixelFormat.Format32bppArgb))
            using (var ms = new MemoryStream())
            {
                // The locked buffer receives all Pixels.Length bytes in one copy. UnlockBits sits
                // in finally so the lock is released even if the copy throws.
                var bitmapData = bitmap.LockBits(new Rectangle(0, 0, pixelData.Width, pixelData.Height),
                                                 ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                try
                {
                    System.Runtime.InteropServices.Marshal.Copy(pixelData.Pixels, 0, bitmapData.Scan0, pixelData.Pixels.Length);
                }
                finally
                {
                    bitmap.UnlockBits(bitmapData);
                }

                // The JPEG is built in memory first and then written to disk with a single call.
                bitmap.Save(ms, ImageFormat.Jpeg);
                File.WriteAllBytes(output, ms.ToArray());
                Console.Out.WriteLine("Wrote QR code to " + output);
            }
        }

        static void PrintUsage()
        {
            Console.Out.WriteLine("QrCode generate an image with a QR code.\n\n");
            Console.Out.WriteLine("usage: QrCode.exe [ options ] content_to_encode");
            Console.Out.WriteLine("  --output=filename: File to write to. Defaults to out.jpg");
            Console.Out.WriteLine("  --width=pixels: Image width. Defaults to 300");
            Console.Out.WriteLine("  --height=pixels: Image height. Defaults to 300");
        }
    }
}
