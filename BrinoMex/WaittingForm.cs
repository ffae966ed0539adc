/*
 * Shows a borderless waiting popup with a message and a run of dots that grows and wraps. The
 * caller sets displayStr and startPos before the form is shown, because Load reads startPos and
 * Shown reads displayStr. Shown draws the plain message on the UI thread, then starts the worker.
 * Every 500 ms the worker posts a redraw with the next dot suffix until cancellation is requested.
 * drawMessage renders each frame onto a new bitmap and swaps it into the picture box.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Drawing;

namespace BrinoMex
{
    public partial class WaittingForm : Form
    {
        /// <summary>
        /// Window class style bit OR-ed in by CreateParams, so the borderless window gets a drop
        /// shadow.
        /// </summary>
        private const int CS_DROPSHADOW = 0x00020000;

        public string displayStr = "";
        public Point startPos;

        public WaittingForm()
        {
            InitializeComponent();
        }

        private void WaittingForm_Load(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(39, 170, 225);
            this.Location = startPos;
        }
        private void WaittingForm_Shown(object sender, EventArgs e)
        {            
            drawMessage(displayStr);
            // The worker draws the running dots until the form is disposed.
            backgroundWorker1.RunWorkerAsync();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // Sets the Form Class style to CS_DROPSHADOW
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CS_DROPSHADOW;
                return cp;
            }
        }
         
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            String[] format_string = new String[11]{
            "",
            ".",
            "..",
            "...",
            "....",
            ".....",
            "......",
            ".......",
            "........",
            ".........",
            ".........." };
            // Starts at 1 so the first posted frame has one dot. The index runs 1 to 10, then
            // wraps to 0 (the message and a trailing space). A full cycle of 11 frames takes 5.5
            // s.
            int i=1;

            do
            {
                // The picture box belongs to the UI thread, so the frame is drawn there.
                BeginInvoke(new Action<string>(drawMessage), displayStr + " " + format_string[i]);
                // Cancellation is checked only after the sleep.
                Thread.Sleep(500);
                i = (i>=10)?0:i+1;
            } while (!worker.CancellationPending);
        }

        private void drawMessage(string str)
        {
            Bitmap bg = new Bitmap(
                this.pictureBox_mseeage.Size.Width,
                this.pictureBox_mseeage.Size.Height);

            using (Graphics g = Graphics.FromImage(bg))
            {
                //以淺灰色清除整個區塊  
                g.Clear(Color.LightGray);
                //設定現在要顯示的文字(訊息)及置中對齊  
                Font font = new Font("Verdana", 12F);
                // Centering uses the measured text size with integer division. For a 471x51 box
                // and 200x20 text, the origin is (135, 15).
                SizeF textSize = g.MeasureString(str, font);
                g.DrawString(str, font, Brushes.Black, new Point((bg.Size.Width -(int)textSize.Width) / 2, (bg.Size.Height - (int)textSize.Height) / 2));
                font.Dispose();
            }
            // The new image is assigned before the old one is disposed, so the picture box never
            // holds a disposed image.
            Image last = pictureBox_mseeage.Image;
            pictureBox_mseeage.Image = bg;
            if (last != null)
                last.Dispose();
        }


    }
}
