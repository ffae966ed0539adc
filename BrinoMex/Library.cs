using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace BrinoMex
{
    /// <summary>
    /// Renders percentage bars by stitching slices cut from strip images, and finds and closes
    /// top-level windows by title through user32 calls.
    /// </summary>
    public class Library
    {
        private delegate bool EnumWindowProc(IntPtr hWnd, IntPtr lParam);
        [DllImport("user32.dll")]
        private static extern int EnumWindows(EnumWindowProc lpEnumFunc, IntPtr lParam);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpText, int nCount);
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, StringBuilder str);

        private const int WM_CLOSE = 0x0010;
        /// <summary>
        /// The search text and result are static fields shared by find_disk_dialog and its
        /// callback, so only one search can run at a time and each search overwrites the last
        /// result.
        /// </summary>
        private static string find_text;
        private static IntPtr hsearch;     

        public Bitmap drawBarLife(Decimal dp, int type)
        {
            Bitmap background = global::BrinoMex.Properties.Resources.BRABENO_Lifeguard_Bar_L;
            Bitmap strip;
            if (type == 0)
            {
                strip = global::BrinoMex.Properties.Resources.BRABENO_Lifeguard_Bar_Warming;
            }
            else if (type == 1)
            {
                strip = global::BrinoMex.Properties.Resources.BRABENO_Lifeguard_Bar_Curcal;
            }
            else
            {
                strip = global::BrinoMex.Properties.Resources.BRABENO_Lifeguard_Bar_good;
            }

            int height = strip.Height;
            Bitmap left_cap = new Bitmap(12, height);
            // Track width is the background width less 24 for the two 12-pixel caps and 8 for a
            // 4-pixel margin on each side, scaled by dp as a percentage; a 232-pixel background at
            // dp = 50 gives (232 - 32) * 0.5 = 100 slices.
            Decimal fill_width = (background.Width - 24 - 8) * (dp / 100);
            Bitmap slice = new Bitmap(1, height);
            Bitmap right_cap = new Bitmap(12, height);
            Graphics g1 = Graphics.FromImage(left_cap);
            Graphics g2 = Graphics.FromImage(slice);
            Graphics g3 = Graphics.FromImage(right_cap);
            // The left cap copies strip columns 1 to 12, skipping column 0.
            g1.DrawImage(strip, new Rectangle(0, 0, left_cap.Width, left_cap.Height), 1, 0, left_cap.Width, height, GraphicsUnit.Pixel);
            // The source column is 12 + 1 + 1 = 14, just past the left cap, and is repeated to
            // build the fill.
            g2.DrawImage(strip, new Rectangle(0, 0, slice.Width, slice.Height), left_cap.Width + slice.Width + 1, 0, slice.Width, height, GraphicsUnit.Pixel);
            // The right cap is the strip's last 12 columns.
            g3.DrawImage(strip, new Rectangle(0, 0, right_cap.Width, right_cap.Height), strip.Width - right_cap.Width, 0, right_cap.Width, height, GraphicsUnit.Pixel);

            Bitmap bar = new Bitmap(background);
            // At zero nothing is drawn, so the caller gets an unchanged copy of the background.
            if (Convert.ToDouble(dp) != 0)
            {
                Graphics g = Graphics.FromImage(bar);
                g.DrawImage(left_cap, new Point(4, 5));
                // decimal.ToInt32 truncates toward zero, so 100.7 gives 100 slices; dp from 0 to
                // 100 keeps the fill inside the track.
                int slice_count = decimal.ToInt32(fill_width);
                for (int i = 0; i < slice_count; i++)
                {
                    g.DrawImage(slice, new System.Drawing.Point(4 + left_cap.Width + slice.Width * i, 5));
                }
                // The right cap is placed right after the last slice, so its position follows the
                // rounded slice count and not the exact value of fill_width.
                g.DrawImage(right_cap, new System.Drawing.Point(left_cap.Width + slice.Width * slice_count + 4, 5));
                g.Dispose();
            }
            // Only bar is handed on; the pieces and their Graphics go now.
            g1.Dispose(); g2.Dispose(); g3.Dispose();
            left_cap.Dispose(); slice.Dispose(); right_cap.Dispose(); strip.Dispose(); background.Dispose();
            return bar;
        }

        /// <summary>
        /// Small capacity bar. It uses the same cap, slice and cap layout as drawBarLife, but the
        /// pieces are cut from Bar_S and drawn onto BRABENO_Lifeguard_Bar_s at y = 3.
        /// </summary>
        public Bitmap drawBarS(Decimal dp)
        {
            Bitmap strip = global::BrinoMex.Properties.Resources.Bar_S;
            Bitmap background = global::BrinoMex.Properties.Resources.BRABENO_Lifeguard_Bar_s;
            // The height is read from the strip resource accessed again rather than from strip,
            // and it sets the size of all three pieces.
            int height = global::BrinoMex.Properties.Resources.Bar_S.Height;
            Bitmap left_cap = new Bitmap(9, height);
            Bitmap slice = new Bitmap(1, height);
            Bitmap right_cap = new Bitmap(9, height);
            Graphics g1 = Graphics.FromImage(left_cap);
            Graphics g2 = Graphics.FromImage(slice);
            Graphics g3 = Graphics.FromImage(right_cap);
            // The caps are 9 pixels wide. The slice is the column at x = 10, and the right cap
            // stops one pixel short of the strip's right edge.
            g1.DrawImage(strip, new Rectangle(0, 0, left_cap.Width, left_cap.Height), 0, 0, left_cap.Width, height, GraphicsUnit.Pixel);
            g2.DrawImage(strip, new Rectangle(0, 0, slice.Width, slice.Height), left_cap.Width + 1, 0, slice.Width, height, GraphicsUnit.Pixel);
            g3.DrawImage(strip, new Rectangle(0, 0, right_cap.Width, right_cap.Height), strip.Width - right_cap.Width-1, 0, right_cap.Width, height, GraphicsUnit.Pixel);

            Bitmap bar = new Bitmap(background);

            if (Convert.ToDouble(dp) != 0)
            {
                Graphics g = Graphics.FromImage(bar);
                g.DrawImage(left_cap, new Point(4, 3));
                // As in drawBarLife, but the 18 subtracted here covers two 9-pixel caps and the 8
                // covers the 4-pixel margins on each side.
                Decimal fill_width = (background.Width - 18 - 8) * (dp / 100);
                int slice_count = decimal.ToInt32(fill_width);
                for (int i = 0; i < slice_count; i++)
                {
                    g.DrawImage(slice, new System.Drawing.Point(4 + left_cap.Width + slice.Width * i, 3));
                }
                g.DrawImage(right_cap, new System.Drawing.Point(left_cap.Width + slice.Width * slice_count + 4, 3));
                g.Dispose();
            }
            g1.Dispose(); g2.Dispose(); g3.Dispose();
            left_cap.Dispose(); slice.Dispose(); right_cap.Dispose(); background.Dispose(); strip.Dispose();
            return bar;
        }

        public IntPtr find_disk_dialog(string text)
        {
            find_text = text;

            // Resetting to zero lets the caller read IntPtr.Zero as no match.
            hsearch = IntPtr.Zero;
            // EnumWindows calls disk_Window for each top-level window before it returns, so
            // hsearch is final when it is read on the next line.
            EnumWindows(new EnumWindowProc(disk_Window), IntPtr.Zero);
            return hsearch;
        }

        static bool disk_Window(IntPtr hWnd, IntPtr lParam)
        {
            StringBuilder sb = new StringBuilder(1024);
            GetWindowText(hWnd, sb, sb.Capacity);
            string strItem = sb.ToString();           
            // The match is a case-sensitive substring test on the window title. The callback never
            // returns false, so the enumeration continues and the last matching window found wins.
            if (strItem.IndexOf(find_text) != -1)
            {
                hsearch = hWnd;
            }
            return true;
        }

        public void close_window(IntPtr handle)
        {
            // SendMessage waits until the target window has handled WM_CLOSE before it returns.
            SendMessage(handle, WM_CLOSE, 0, null);
        }
    }
}
