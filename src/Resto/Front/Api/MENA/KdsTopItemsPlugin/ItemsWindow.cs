/*
 * Builds a topmost WPF window that fills the full height of the primary screen against its right
 * edge and lists one formatted line per dish, largest amount first. Title, width, font size and
 * line format come from application settings, and UpdateData replaces the whole list each time it
 * is called.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Resto.Front.Api.Attributes;
namespace Resto.Front.Api.MENA.KdsTopItemsPlugin
{
    public class ItemsWindow : Window
	{
		private readonly ListBox _listBox;

		public ItemsWindow()
		{
			Title = Properties.Settings.Default.WindowTitle;
			Topmost = true;
			Width = Properties.Settings.Default.WindowWidthInPixels;
			WindowStartupLocation = WindowStartupLocation.Manual;

			//Window height
			var screen = System.Windows.Forms.Screen.PrimaryScreen;
			var screenHeight = screen.Bounds.Height;
			// Screen.Bounds is in physical pixels while WPF sizes are device-independent units, so
			// dividing by the DPI scale converts them: at 150% scaling a 1080-pixel screen gives
			// Height 720.
			var dpiScaleY = VisualTreeHelper.GetDpi(this).DpiScaleY;

			Height = screenHeight / dpiScaleY;
			Top = 0;
			// For example, a 1920-pixel screen at scale 1 with Width 400 gives Left 1520.
			Left = screen.Bounds.Right / dpiScaleY - Width;

			_listBox = new ListBox
			{
				FontSize = Properties.Settings.Default.FontSize,
				FontWeight = FontWeights.SemiBold,
				Foreground = new SolidColorBrush(Color.FromRgb(48, 48, 48)),
				HorizontalContentAlignment = HorizontalAlignment.Left,
				VerticalContentAlignment = VerticalAlignment.Top,
				Background = new SolidColorBrush(Color.FromRgb(85, 85, 85))
			};
			var itemContainerStyle = new Style(typeof(ListBoxItem));
			itemContainerStyle.Setters.Add(new Setter(ListBoxItem.BackgroundProperty,
				new SolidColorBrush(Color.FromRgb(242, 242, 242))));
			itemContainerStyle.Setters.Add(new Setter(MarginProperty,
				new Thickness(2, 1, 2, 1)));

			_listBox.ItemContainerStyle = itemContainerStyle;
			Content = _listBox;
		}

		public void UpdateData(IEnumerable<KeyValuePair<Dish, decimal>> items)
		{
			// UpdateData is called from the timer thread, but the list must change on the window's
			// thread. Invoke blocks the caller until the list is rebuilt.
			Dispatcher.Invoke(() =>
			{
				_listBox.Items.Clear();
				foreach (var pair in items
					.OrderByDescending(kv => kv.Value)) 
				{
					// With the default format "{1} {0}" the amount comes before the name, so 3 of
					// Burger is shown as "3 Burger".
					var line = string.Format(
						Properties.Settings.Default.ItemLineFormat, 
						pair.Key.Name,
						pair.Value);
					_listBox.Items.Add(line);
				}
			});
		}
	}
}
