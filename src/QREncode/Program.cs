/*
 * Encodes the first command-line argument as a QR code with ZXing and saves the image as a BMP
 * file at the path given by the second argument. Main validates the arguments, Encode builds and
 * renders the symbol, and Main writes the file and returns 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using ZXing;
using ZXing.Common;

namespace QREncode
{
    public class Program
    {

        static int Main(string[] args)
        {
            BarcodeReader reader = new BarcodeReader();
            reader.Options.TryHarder = false;
            reader.AutoRotate = true;

            reader.Options.PossibleFormats = new List<BarcodeFormat>();
            reader.Options.PossibleFormats.Add(BarcodeFormat.QR_CODE);

            BarcodeFormat format = BarcodeFormat.QR_CODE;

            // With fewer than two arguments, reading args[1] throws, and the catch turns that into
            // exit code 1. Otherwise the format stays QR_CODE.
            if (args.Length < 2)
            {
                try {
                    format = (BarcodeFormat)Enum.Parse(typeof(BarcodeFormat), args[1], true);
                } catch {
                    return 1;
                }
            }

            Bitmap img = Encode(args[0], format);
            // The image is always saved as BMP, whatever extension args[1] has, and a failing Save
            // is not caught here.
            img.Save(args[1], ImageFormat.Bmp);
            return 0;
        }


        /// <summary>
        /// Builds a BarcodeWriter for the given format and returns the rendered Bitmap; Main owns
        /// the result.
        /// </summary>
        static Bitmap Encode(string text, BarcodeFormat format)
        {
            BarcodeWriter writer = new BarcodeWriter();
            writer.Options.Width = 0;
            writer.Options.Height = 0;
            writer.Options.Margin = 1;
            writer.Format = format;

            // Write both encodes the text and renders it, so any encoding failure surfaces here.
            return writer.Write(text);
        }

    }
}
