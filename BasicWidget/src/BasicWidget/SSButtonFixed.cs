/*
 * Paints a button from per-state bitmaps over a cached snapshot of its parent, so the parent's
 * background shows through. Mouse enter and leave drive mouseOvered, whose setter swaps ForeColor
 * to mouseOveredColor and back. Left-button down and up drive m_pushed, which picks the pressed
 * image and shifts the text. The snapshot is taken when the button becomes visible or at its first
 * paint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace BasicWidget
{
    public class SSButtonFixed : SSButtonBase
    {
        //-------------------------- property ------------------------------
        private bool m_mouseOvered;
        /// <summary>
        /// Snapshot of the parent's whole area without this button. captureParentImage reuses it
        /// while its size still matches the parent.
        /// </summary>
        private Bitmap parentImg;

        //---------------------properties for designer ------------
        public Bitmap imgNormal { get; set; }
        public Bitmap imgMouseOver { get; set; }
        public Bitmap imgMouseDown { get; set; }
        public Bitmap imgDisable { get; set; }
        [DefaultValue(7)]
        public int textOffsetHeight { get; set; }
        [DefaultValue("233, 233, 101")]
        public Color mouseOveredColor { get; set; }
        //--------------------------------------------------------------

        [Browsable(false)]
        public bool mouseOvered {
            get { return m_mouseOvered; }
            // The early return matters: setting true twice would otherwise save the hover color
            // into m_prevColor, and the original ForeColor would be lost.
            private set {
                if (m_mouseOvered == value) return;

                m_mouseOvered = value;

                if (m_mouseOvered) { 
                    m_prevColor = this.ForeColor;
                    this.ForeColor = this.mouseOveredColor;
                } else {
                    // Color.Empty means no color has been saved yet, so ForeColor is left alone.
                    if (m_prevColor != Color.Empty) this.ForeColor = m_prevColor;
                }
            }
        }

        private bool m_pushed;
        private Color m_prevColor = Color.Empty;
        //---------------------------------------------------------------------
        public SSButtonFixed()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // All four state images start as the same resource, so every state looks identical
            // until other bitmaps are assigned.
            this.imgNormal = Properties.Resources.btn_genericLeft_normal;
            this.imgMouseDown = Properties.Resources.btn_genericLeft_normal;
            this.imgMouseOver = Properties.Resources.btn_genericLeft_normal;
            this.imgDisable = Properties.Resources.btn_genericLeft_normal;
            this.textOffsetHeight = 8;
            this.mouseOvered = false;
            this.m_pushed = false;
            this.mouseOveredColor = Color.FromArgb(233, 233, 101);

            this.Text = "";
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // SSButtonFixed
            // 
            this.ForeColor = System.Drawing.Color.White;
            this.Size = new System.Drawing.Size(75, 28);
            this.UseVisualStyleBackColor = false;
            this.VisibleChanged += new System.EventHandler(this.SSButtonFixed_VisibleChanged);
            this.ResumeLayout(false);

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Image img;

            if (this.Enabled == false) img = this.imgDisable;
            else if (m_pushed == true) img = this.imgMouseDown;
            else if (this.mouseOvered == true) img = this.imgMouseOver;
            else img = this.imgNormal;

            // Covers the case where no snapshot could be taken on becoming visible.
            if (this.parentImg == null) captureParentImage();
            if (this.parentImg != null) {
                // Copies the slice of the parent behind the button. At Location (10, 20) with size
                // 75x28, parent pixels (10, 20) to (85, 48) land at (0, 0).
                e.Graphics.DrawImage(this.parentImg, 
                    new Rectangle(Point.Empty, this.Size), 
                    new Rectangle(this.Location, this.Size), 
                    GraphicsUnit.Pixel);
            }

            // A missing state image falls back to imgNormal. With neither, painting stops before
            // the text is drawn.
            if (img == null) img = this.imgNormal;
            if (img == null) return;

            e.Graphics.DrawImage(img, new Point(0, 0));

            // drawstring
            SizeF vStringSize = e.Graphics.MeasureString(this.Text, this.Font);
            // Text is centered horizontally and placed textOffsetHeight pixels from the top. A
            // width of 75 and a text width of 40 give x = 17 after truncation.
            Point vPoint = new Point((int)((this.Width - vStringSize.Width) / 2), this.textOffsetHeight);
            if (m_pushed) vPoint.Offset(1, 1);
            e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), vPoint);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.mouseOvered = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.mouseOvered = false;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Only the left button counts, and the flag is set before the base handler runs.
            if (mevent.Button == MouseButtons.Left) m_pushed = true;
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left) m_pushed = false;
            base.OnMouseUp(mevent);
        }

        private void captureParentImage()
        {
            if (this.Parent == null || 
                this.Parent.Height == 0 || this.Parent.Width == 0) return;

            if (this.parentImg != null && 
               (this.Parent.Size == this.parentImg.Size)) return;

            Size vImgTargetSize = new Size(this.Parent.Width, this.Parent.Height);

            // capture the parent image
            this.parentImg = new Bitmap(vImgTargetSize.Width, vImgTargetSize.Height);
            // The button is removed first so the snapshot holds only the parent, then it is added
            // back.
            var vParent = this.Parent;

            // remove this control from parent
            vParent.Controls.Remove(this);

            // capture parent image            
            vParent.DrawToBitmap(this.parentImg, new Rectangle(new Point(0,0), this.parentImg.Size));           

            // re-add this control
            vParent.Controls.Add(this);
        }

        /// <summary>
        /// Wired in InitializeComponent; each time the button is shown, it recaptures if the parent
        /// was resized.
        /// </summary>
        private void SSButtonFixed_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
                captureParentImage();
        }
    }
}
