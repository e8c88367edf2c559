/*
 * Shows a full-screen, borderless, always-on-top overlay in which two small square labels, labelue
 * and labelsita, are joined by a line drawn into pictureBox1. The user drags the labels with the
 * mouse, and the line is redrawn after each change. A timer polls flags on the owning Form1 (f1)
 * to close, hide or show the overlay, hide the labels, and follow shared sync coordinates.
 * Dragging writes displacements back into f1, so f1 acts as state shared between this overlay and
 * its own timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dorlabex
{
    public partial class Form2 : Form
    {
        /// <summary>
        /// Read in labelsita_MouseUp once the Form3 dialog, which is given this form, has closed.
        /// </summary>
        public bool doukikakuninsw;

        private Form1 f1;

        private int futosa = 1;

        private Color iro = Color.Black;

        /// <summary>
        /// Last value of f1.doukisw that doukichk saw, so it can detect the moment sync is switched
        /// on.
        /// </summary>
        private bool doukisw2 = false;

        /// <summary>
        /// Offset of labelue from f1.doukix1/doukiy1, taken when sync starts.
        /// </summary>
        private int doukix2 = 0;

        private int doukiy2 = 0;

        private bool uesw = false;

        private int uex = 0;

        private int uey = 0;

        /// <summary>
        /// tt/tl and tt2/tl2 hold where labelue and labelsita were when labelue was pressed.
        /// </summary>
        private int tt = 0;

        private int tl = 0;

        private int tt2 = 0;

        private int tl2 = 0;

        private bool sitasw = false;

        private int sitax = 0;

        private int sitay = 0;

        /// <summary>
        /// labelue position minus labelsita position; doukityuu uses it to place labelsita, and it
        /// is recomputed after every drag or lock.
        /// </summary>
        private int sabunx = 0;

        private int sabuny = 0;

        /// <summary>
        /// Axis locks for dragging labelsita; the menu handlers keep at most one of them set.
        /// </summary>
        private bool tatesw = false;

        private bool yokosw = false;

        public Form2(Form1 f)
        {
            f1 = f;
            InitializeComponent();
        }

        /// <summary>
        /// Stretches the form over its screen and places the labels next to f1. With f1 at (100,50)
        /// and lrsw true, labelue lands at (370,50) and labelsita at (370,250), giving sabunx 0 and
        /// sabuny -200.
        /// </summary>
        private void Form2_Load(object sender, EventArgs e)
        {
            int num = 0;
            int num2 = 0;
            Rectangle bounds = Screen.GetBounds(this);
            num = bounds.Height;
            num2 = Screen.GetBounds(this).Width;
            this.Top = 0;
            this.Left = 0;
            this.Width = num2;
            this.Height = num;
            futosa = f1.futosa;
            iro = f1.iro;
            labelue.BackColor = iro;
            labelsita.BackColor = iro;
            labelue.Top = f1.Top;
            labelsita.Top = f1.Top + 200;
            if (f1.lrsw)
            {
                labelue.Left = f1.Left + 270;
                labelsita.Left = f1.Left + 270;
            }
            else
            {
                labelue.Left = f1.Left - 33;
                labelsita.Left = f1.Left - 33;
            }
            sabunx = labelue.Left - labelsita.Left;
            sabuny = labelue.Top - labelsita.Top;
            hyouji();
        }

        /// <summary>
        /// Draws on a fresh bitmap from labelue's bottom centre (the labels are 30x30) to
        /// labelsita's top centre. The old image is disposed only after the new one is assigned.
        /// </summary>
        private void hyouji()
        {
            Bitmap bitmap = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            Graphics graphics = Graphics.FromImage(bitmap);
            Pen pen = new Pen(iro, (float)futosa);
            graphics.DrawLine(pen, labelue.Left + 15, labelue.Top + 30, labelsita.Left + 15, labelsita.Top);
            pen.Dispose();
            graphics.Dispose();
            Image oldImage = pictureBox1.Image;
            pictureBox1.Image = bitmap;
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }

        /// <summary>
        /// Runs every 1000 ms, or every 1 ms while f1.ksw is set, and applies f1's flags on each
        /// tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (f1.tojirusw)
            {
                this.Dispose();
            }
            if (f1.kierusw)
            {
                this.Opacity = 0.0;
            }
            if (f1.fukkisw)
            {
                this.Opacity = 1.0;
            }
            // DimGray is the form's TransparencyKey, so the labels become see-through and are sent
            // behind the picture.
            if (f1.botansw)
            {
                labelue.BackColor = Color.DimGray;
                labelsita.BackColor = Color.DimGray;
                labelue.SendToBack();
                labelsita.SendToBack();
                hyouji();
            }
            else
            {
                labelue.BackColor = iro;
                labelsita.BackColor = iro;
                labelue.BringToFront();
                labelsita.BringToFront();
                hyouji();
            }
            if (f1.doukisw)
            {
                同期するToolStripMenuItem.Checked = true;
            }
            else
            {
                同期するToolStripMenuItem.Checked = false;
            }
            // doukichk must run before doukityuu, so the offsets are captured on the tick where
            // sync turns on, before the first reposition.
            doukichk();
            if (f1.doukisw)
            {
                doukityuu();
            }
            if (f1.ksw)
            {
                timer1.Interval = 1;
            }
            else
            {
                timer1.Interval = 1000;
            }
        }

        private void doukichk()
        {
            // Only a false-to-true change starts sync; staying on or turning off does nothing
            // here.
            if (f1.doukisw != doukisw2 && f1.doukisw)
            {
                doukikaisi();
            }
            doukisw2 = f1.doukisw;
        }

        private void doukikaisi()
        {
            // Example: labelue.Left 370 and doukix1 300 give doukix2 70; if doukix1 later becomes
            // 320, labelue moves to 390.
            doukix2 = labelue.Left - f1.doukix1;
            doukiy2 = labelue.Top - f1.doukiy1;
        }

        private void doukityuu()
        {
            // Skipped while either label is being dragged, so sync does not fight the mouse.
            if (!uesw && !sitasw)
            {
                labelue.Top = f1.doukiy1 + doukiy2;
                labelue.Left = f1.doukix1 + doukix2;
                labelsita.Top = labelue.Top - sabuny;
                labelsita.Left = labelue.Left - sabunx;
                hyouji();
            }
        }

        private void labelue_MouseDown(object sender, MouseEventArgs e)
        {
            uesw = true;
            uex = e.X;
            uey = e.Y;
            tt = labelue.Top;
            tl = labelue.Left;
            tt2 = labelsita.Top;
            tl2 = labelsita.Left;
        }

        private void labelue_MouseMove(object sender, MouseEventArgs e)
        {
            if (uesw)
            {
                // e is relative to the label, so removing the grab point keeps the cursor on the
                // same spot. Grabbed at x=10 and moved to e.X=14, both labels shift 4 px right.
                labelue.Top = labelue.Top - uey + e.Y;
                labelue.Left = labelue.Left - uex + e.X;
                labelsita.Top = labelsita.Top - uey + e.Y;
                labelsita.Left = labelsita.Left - uex + e.X;
            }
            hyouji();
        }

        private void labelue_MouseUp(object sender, MouseEventArgs e)
        {
            uesw = false;
            // Adding labelue's move to doukix1/doukiy1 keeps doukix1 + doukix2 equal to its new
            // Left, so sync does not snap it back.
            f1.doukix1 += labelue.Left - tl;
            f1.doukiy1 += labelue.Top - tt;
            sabunx = labelue.Left - labelsita.Left;
            sabuny = labelue.Top - labelsita.Top;
        }

        private void labelsita_MouseDown(object sender, MouseEventArgs e)
        {
            sitasw = true;
            sitax = e.X;
            sitay = e.Y;
        }

        /// <summary>
        /// With tatesw only Top follows the mouse; with yokosw only Left does.
        /// </summary>
        private void labelsita_MouseMove(object sender, MouseEventArgs e)
        {
            if (sitasw)
            {
                if (tatesw)
                {
                    labelsita.Top = labelsita.Top - sitay + e.Y;
                }
                else if (yokosw)
                {
                    labelsita.Left = labelsita.Left - sitax + e.X;
                }
                else
                {
                    labelsita.Top = labelsita.Top - sitay + e.Y;
                    labelsita.Left = labelsita.Left - sitax + e.X;
                }
            }
            hyouji();
        }

        private void labelsita_MouseUp(object sender, MouseEventArgs e)
        {
            f1.doukix2 += labelsita.Left - tl2;
            f1.doukiy2 += labelsita.Top - tt2;
            sabunx = labelue.Left - labelsita.Left;
            sabuny = labelue.Top - labelsita.Top;
            // Every path clears sitasw. If f1's sync checkbox is already checked, no dialog is
            // shown; otherwise the Form3 dialog decides, via doukikakuninsw, whether to check it.
            if (f1.kaijosw)
            {
                if (f1.checkBoxdouki.Checked)
                {
                    f1.kaijosw = false;
                    sitasw = false;
                    return;
                }
                Form3 form = new Form3(this);
                form.ShowDialog();
                if (doukikakuninsw)
                {
                    f1.checkBoxdouki.Checked = true;
                    f1.kaijosw = false;
                    sitasw = false;
                }
                else
                {
                    f1.kaijosw = false;
                    sitasw = false;
                }
            }
            else
            {
                sitasw = false;
            }
        }

        private void labelsita_DoubleClick(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Aligns labelsita under labelue and clears the other lock; unchecking only clears the
        /// flag.
        /// </summary>
        private void 垂直固定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tatesw = 垂直固定ToolStripMenuItem.Checked;
            if (tatesw)
            {
                labelsita.Left = labelue.Left;
                hyouji();
                if (yokosw)
                {
                    yokosw = false;
                    水平固定ToolStripMenuItem.Checked = false;
                }
                sabunx = labelue.Left - labelsita.Left;
                sabuny = labelue.Top - labelsita.Top;
            }
        }

        private void 水平固定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            yokosw = 水平固定ToolStripMenuItem.Checked;
            if (yokosw)
            {
                // Puts labelsita's top level with labelue's bottom edge, so the line is
                // horizontal.
                labelsita.Top = labelue.Top + 30;
                hyouji();
                if (tatesw)
                {
                    tatesw = false;
                    垂直固定ToolStripMenuItem.Checked = false;
                }
                sabunx = labelue.Left - labelsita.Left;
                sabuny = labelue.Top - labelsita.Top;
            }
        }

        /// <summary>
        /// Closes only this overlay, while 終了 disposes f1 itself.
        /// </summary>
        private void 閉じるToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void 終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            f1.Dispose();
        }

        private void 一時消えるToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sets the flag that every overlay's tick turns into Opacity 0, and enables f1.timer1.
            f1.kierusw = true;
            f1.timer1.Enabled = true;
        }

        private void すべて閉じるToolStripMenuItem_Click(object sender, EventArgs e)
        {
            f1.tojirusw = true;
            f1.timer1.Enabled = true;
        }

        private void 同期するToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The timer reads f1.doukisw back into this item's Checked state on each tick.
            f1.doukisw = 同期するToolStripMenuItem.Checked;
            f1.checkBoxdouki.Checked = f1.doukisw;
        }

        private void ボタンを消すToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The labels are hidden on the next tick, not here.
            f1.botansw = true;
            f1.checkBoxbotan.Checked = true;
        }
    }
}
