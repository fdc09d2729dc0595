/*
 * Calls QREncode's entry point with a text and a BMP path and decodes the written file with ZXing.
 * It also checks that a run with no arguments exits with 1.
 */
using System.Drawing;
using System.IO;
using ZXing;
using Xunit;

namespace Tests
{
    public class QREncodeTests
    {
        /// <summary>
        /// The cast to int requires Main to return an int, which these tests use as the exit code.
        /// </summary>
        private static int Run(params string[] args) =>
            (int)typeof(QREncode.Program).Assembly.EntryPoint.Invoke(null, new object[] { args });

        [Fact]
        public void Writes_a_bmp_that_decodes_back_to_the_text()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".bmp");

            Assert.Equal(0, Run("Table 12, order 57", path));

            // One pixel a module, so the reader is told that the image is the code alone.
            using (var image = new Bitmap(path))
            {
                Assert.Equal("Table 12, order 57", new BarcodeReader { Options = { PureBarcode = true } }.Decode(image).Text);
            }
        }

        [Fact]
        public void Exits_with_1_without_arguments()
        {
            Assert.Equal(1, Run());
        }
    }
}
