/*
 * Runs the QrCode program in-process through its assembly's entry point and checks what it
 * produces. One test asks for a 200 by 220 JPG, reads it back, checks its size and decodes it with
 * ZXing. The other swaps the console out to catch the usage text printed when no content is given.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using ZXing;
using Xunit;

namespace QrCode.Tests
{
    public class QrCodeTests
    {
        /// <summary>
        /// The assembly is loaded by name, so QrCode must sit beside the tests. Main gets the
        /// arguments as one string array, and whatever it returns is dropped.
        /// </summary>
        private static void Run(params string[] args) =>
            Assembly.Load("QrCode").EntryPoint.Invoke(null, new object[] { args });

        [Fact]
        public void Writes_a_jpg_of_the_requested_size_that_decodes_back()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            // The path is given with no extension, and the test expects the program to add .jpg.
            // It also expects the ^^ in the content to decode as a line break.
            Run("--output=" + path, "--width=200", "--height=220", "Table 12^^order 57");

            using (var image = new Bitmap(path + ".jpg"))
            {
                Assert.Equal(new Size(200, 220), image.Size);
                // Locking as Format32bppArgb makes GDI+ convert the JPG's pixels to 4 bytes each,
                // stored B, G, R, A. That is the BGRA32 layout handed to RGBLuminanceSource below.
                var data = image.LockBits(new Rectangle(Point.Empty, image.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                var pixels = new byte[data.Stride * data.Height];
                Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                image.UnlockBits(data);
                var source = new RGBLuminanceSource(pixels, data.Width, data.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
                Assert.Equal("Table 12\norder 57", new BarcodeReaderGeneric().Decode(source).Text);
            }
        }

        [Fact]
        public void Prints_its_usage_without_content()
        {
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            // The real console is put back in finally, so a throwing Run cannot leave later tests
            // writing into this StringWriter.
            try
            {
                Run("--width=200");
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("usage: QrCode.exe [ options ] content_to_encode", output.ToString());
        }
    }
}
