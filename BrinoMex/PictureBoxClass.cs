using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrinoMex
{
    /// <summary>
    /// A function button: its image with its text drawn over it. A selected button is tinted and
    /// framed, a disabled one has grey text.
    /// </summary>
    public class PictureBoxClass : PictureBox
    {
        public int index;
        public string text = "";
        public int type;
        public bool isSelect;
        public Font font;
        private bool is_enable;

        public PictureBoxClass()
        {
            // Under Mono a double-buffered PictureBox shows nothing, neither image nor text, when
            // its image is 24-bit like the function-button images, so it paints straight to the
            // screen.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.DoubleBuffer, false);
        }

        /// <summary>
        /// MainForm.changeFunctionState sets this without calling updateState, so the button
        /// repaints itself here.
        /// </summary>
        public bool isEnable
        {
            get
            {
                return is_enable;
            }
            set
            {
                is_enable = value;
                Invalidate();
            }
        }

        public void updateState()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Graphics g = pe.Graphics;
            if (isSelect)
            {
                using (SolidBrush tint = new SolidBrush(Color.FromArgb(60, Color.White)))
                    g.FillRectangle(tint, ClientRectangle);
                using (Pen frame = new Pen(Color.FromArgb(39, 170, 225), 4))
                    g.DrawRectangle(frame, 2, 2, Width - 4, Height - 4);
            }

            using (StringFormat format = new StringFormat())
            using (SolidBrush brush = new SolidBrush(isEnable ? Color.White : Color.Gray))
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                g.DrawString(text, font, brush, ClientRectangle, format);
            }
        }
    }
}
