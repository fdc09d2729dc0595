/*
 * Renders a link as a QR code and shows it in a borderless, topmost white window centred on the
 * second screen when there is one, closing it after QrWindowDurationInSeconds. ShowQrCodeWindow
 * starts a dedicated STA background thread that builds the window and runs it modally.
 * CreateQrWindow passes ZXing's bitmap output through a PNG stream into a frozen WPF BitmapImage
 * and an Image control. Only the most recently started thread is kept in windowThread, which
 * Dispose aborts if it is still alive.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Resto.Front.Api.MENA.DigitalReceipt.Properties;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace Resto.Front.Api.MENA.DigitalReceipt
{
    internal sealed class QrManager
    {
        private Thread windowThread;

        public void ShowQrCodeWindow(string qrLink)
        {
            windowThread = new Thread(() =>
            {
                try
                {
                    var window = CreateQrWindow(qrLink);
                    // The timer is created on the window thread and ticks through that thread's
                    // dispatcher, which ShowDialog keeps pumping; closing the window ends
                    // ShowDialog and lets the thread finish.
                    var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(Settings.Default.QrWindowDurationInSeconds) };
                    timer.Tick += (_, __) =>
                    {
                        timer.Stop();
                        window.Close();
                    };
                    timer.Start();
                    window.ShowDialog();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            });
            // WPF windows need an STA thread; as a background thread it does not keep the process
            // alive.
            windowThread.SetApartmentState(ApartmentState.STA);
            windowThread.IsBackground = true;
            windowThread.Start();
        }

        private Window CreateQrWindow(string data)
        {
            var qrBitmap = GenerateQrCodeBitmap(data);
            var bitmapImage = ConvertBitmapToBitmapImage(qrBitmap);
            // The System.Drawing bitmap can be disposed here because the BitmapImage has already
            // read its pixels.
            qrBitmap.Dispose();
            var image = ConvertBitmapImageToImage(bitmapImage);

            var screens = System.Windows.Forms.Screen.AllScreens;
            // Picks the second entry of AllScreens when more than one screen exists, otherwise the
            // first.
            var targetScreen = screens.Length > 1 ? screens[1] : screens[0];

            double windowWidth = Settings.Default.QrSizeInPixels;
            double windowHeight = Settings.Default.QrSizeInPixels;
            // Position is scaled by 100 / DisplayScaleInPercent but the size is not; for example,
            // at 150 % a 1920-wide screen at left 0 and a 350-pixel window give (1920 − 350) / 2 =
            // 785, times 0.667 ≈ 523.
            var scaleFactor = 100 / Settings.Default.DisplayScaleInPercent;
            var left = (targetScreen.Bounds.Left + (targetScreen.Bounds.Width - windowWidth) / 2) * scaleFactor;
            var top = (targetScreen.Bounds.Top + (targetScreen.Bounds.Height - windowHeight) / 2) * scaleFactor;

            return new Window
            {
                Content = image,
                Width = windowWidth,
                Height = windowHeight,
                HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center,
                VerticalContentAlignment = System.Windows.VerticalAlignment.Center,
                Topmost = true,
                ShowInTaskbar = false,
                WindowStartupLocation = WindowStartupLocation.Manual,
                Left = left,
                Top = top,
                WindowStyle = WindowStyle.None,
                Background = System.Windows.Media.Brushes.White
            };
        }

        private System.Windows.Controls.Image ConvertBitmapImageToImage(BitmapImage bitmapImage)
        {
            return new System.Windows.Controls.Image()
            {
                Source = bitmapImage,
                Stretch = Stretch.Uniform,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                VerticalAlignment = System.Windows.VerticalAlignment.Center,
            };
        }

        private BitmapImage ConvertBitmapToBitmapImage(Bitmap bitmap)
        {
            using (var memory = new MemoryStream())
            {
                bitmap.Save(memory, ImageFormat.Png);
                // Rewinds after writing so the decoder reads the PNG from the start.
                memory.Position = 0;

                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                // OnLoad reads the whole stream during EndInit, so the using block may dispose it
                // on return; Freeze makes the image immutable so it can be used from any thread.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.StreamSource = memory;
                bitmapImage.EndInit();
                bitmapImage.Freeze();

                return bitmapImage;
            }
        }

        /// <summary>
        /// Produces a square bitmap QrSizeInPixels wide, the same size as the window, with a margin
        /// of 1.
        /// </summary>
        private Bitmap GenerateQrCodeBitmap(string data)
        {
            var writer = new BarcodeWriter()
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new EncodingOptions()
                {
                    Width = Settings.Default.QrSizeInPixels,
                    Height = Settings.Default.QrSizeInPixels,
                    Margin = 1
                },
                Renderer = new BitmapRenderer()
            };
            return writer.Write(data);
        }

        public void Dispose()
        {
            if (this.windowThread != null)
            {
                if (this.windowThread.IsAlive)
                {
                    // Any exception raised by Abort is ignored.
                    try
                    {
                        this.windowThread.Abort();
                    }
                    catch
                    {

                    }
                }
            }
        }
    }
}
