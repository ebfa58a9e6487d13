using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevik
{
	/// <summary>
	/// Measures text through the native DrawText with word wrap, using the rect's width as the wrap
	/// limit.
	/// </summary>
	public class CFMeasureString
	{
		private const int DT_CALCRECT = 0x400;           // no real drawing will be done
		private const int DT_WORDBREAK = 0x10;          // enables word break in the text
		private const int DT_EDITCONTROL = 0x2000;          // Duplicates the text-displaying characteristics of a multiline edit control.

		/// <summary>
		/// DrawText is wraped to the CF. We only want the size; thus the DT_CALCRECT format
		/// </summary>
		[DllImport("coredll.dll")]
		private static extern int DrawText(IntPtr hdc, string lpStr, int nCount, ref Rect lpRect, int wFormat);

		/// <summary>
		/// GetDC is used to retrieve the device handle
		/// </summary>
		[DllImport("coredll.dll")]
		private static extern IntPtr GetDC(IntPtr hWnd);
		/// <summary>
		/// the device needs to be released again
		/// </summary>
		[DllImport("coredll.dll")]
		private static extern IntPtr ReleaseDC(IntPtr hWnd,
			IntPtr hDC);

		/// <summary>
		/// the font is selected into the dialog
		/// </summary>
		[DllImport("coredll.dll")]
		private static extern IntPtr SelectObject(IntPtr hDC,
			IntPtr hObject);

		/// <summary>
		/// the font handle made by ToHfont is deleted after use
		/// </summary>
		[DllImport("coredll.dll")]
		private static extern bool DeleteObject(IntPtr hObject);

		/// <summary>
		/// represents the Win32 RECT structure
		/// </summary>
		private struct Rect
		{
			
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;

			public Rect(Rectangle r)
			{
				this.Left = r.Left;
				this.Top = r.Top;
				this.Bottom = r.Bottom;
				this.Right = r.Right;
			}
		}


		/// <summary>
		/// measures the size of the text
		/// </summary>
		public static Size MeasureString(Graphics gr, string text, Rectangle rect,bool textboxControl)
		{
			Rect r = new Rect(rect);
			IntPtr hDC = gr.GetHdc();

            // DT_CALCRECT makes DrawText only write the needed bounds into r and draw nothing.
            // DT_WORDBREAK wraps lines at the rect's right edge.
            int format = DT_CALCRECT | DT_WORDBREAK;
            if (textboxControl)
                format |= DT_EDITCONTROL;

			// text must not be null, because text.Length is read here.
			DrawText(hDC, text, text.Length, ref r, format);
			// The HDC must be released before the Graphics is used again or disposed.
			gr.ReleaseHdc(hDC);
			// The height is read after the call, so it reflects the wrapped lines. The 6 extra
			// pixels are added only for text boxes.
			return new Size(r.Right - r.Left, r.Bottom - r.Top + (textboxControl ? 6 : 0));
		}


		public static Size MeasureString(Control control, string text, Rectangle rect)
		{
			Size sz = Size.Empty;
			IntPtr hFont = control.Font.ToHfont();
			IntPtr hDC = GetDC(control.Handle);
			using (Graphics graph = Graphics.FromHdc(hDC))
			{
				// The font must be selected into the DC before measuring, because DrawText
				// measures with the DC's current font.
				IntPtr defFont = SelectObject(hDC, hFont);
				// Edit-control spacing is chosen only when the control is a TextBox.
				sz = MeasureString(graph, text, rect, control is TextBox);
				// The previous font is put back before the Graphics is disposed and the DC is
				// released.
				SelectObject(hDC, defFont);
			}
			ReleaseDC(control.Handle, hDC);
			DeleteObject(hFont);
			return sz;
		}



		public static Size MeasureString(Control control, string text, Rectangle rect, Font font)
		{
			Size sz = Size.Empty;
			IntPtr hFont = font.ToHfont();
			IntPtr hDC = GetDC(control.Handle);
			using (Graphics graph = Graphics.FromHdc(hDC))
			{
				IntPtr defFont = SelectObject(hDC, hFont);
				// Same as the overload above, but the font comes from the caller instead of the
				// control.
				sz = MeasureString(graph, text, rect, control is TextBox);
				SelectObject(hDC, defFont);
			}
			ReleaseDC(control.Handle, hDC);
			DeleteObject(hFont);
			return sz;
		}
	}
}
