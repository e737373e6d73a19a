/*
 * Draws a resizable button from three bitmaps: left end, tiled middle and right end. It first
 * paints a snapshot of the parent behind it, so the button appears to sit on the parent's surface.
 * A separate set of three images is chosen for each state: disabled, pressed, hovered or normal.
 * Mouse enter and leave toggle mouseOvered, which swaps the text colour. Left-button down and up
 * toggle the pressed state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BasicWidget
{
	/// <summary>
	/// ボタンのサイズを変更できるボタンの実装. Visual Styleを使わない.
	///</summary>
	public class SSButtonSizable : SSButtonBase
	{
		private bool m_mouseOvered;

		/// <summary>
		/// 通常時の左末端のイメージ
		/// </summary>
		public System.Drawing.Bitmap m_imgNormalLeft { get; set; }

		/// <summary>
		/// 通常時の中央部分のイメージ
		/// </summary>
		public System.Drawing.Bitmap m_imgNormalMid { get; set; }

		/// <summary>
		/// 通常時の右末端のイメージ
		/// </summary>
		public System.Drawing.Bitmap m_imgNormalRight { get; set; }

		/// <summary>
		/// マウスオーバ時の左末端のイメージ
		/// </summary>
		public System.Drawing.Bitmap m_imgMouseOverLeft { get; set; }

		/// <summary>
		/// マウスオーバ時の中央のイメージ
		/// </summary>
		public System.Drawing.Bitmap m_imgMouseOverMid { get; set; }

		/// <summary>
		/// マウスオーバ時の右末端のイメージ
		/// </summary>
		public System.Drawing.Bitmap m_imgMouseOverRight { get; set; }

		/// <summary>
		/// マウスダウン時の左末端のイメージ
		/// </summary>
		public System.Drawing.Bitmap m_imgMouseDownLeft { get; set; }

		/// <summary>
		/// マウスダウン時の中央のイメージ
		/// </summary>
		public System.Drawing.Bitmap m_imgMouseDownMid { get; set; }

		/// <summary>
		/// マウスダウン時の右末端のイメージ
		/// </summary>
		public System.Drawing.Bitmap m_imgMouseDownRight { get; set; }

		/// <summary>
		/// 無効時の左末端のイメージ
		/// </summary>
		public System.Drawing.Bitmap m_imgDisableLeft { get; set; }

		/// <summary>
		/// 無効時の中央のイメージ
		/// </summary>
		public System.Drawing.Bitmap m_imgDisableMid { get; set; }

		/// <summary>
		/// 無効時の右末端のイメージ
		/// </summary>
		public System.Drawing.Bitmap m_imgDisableRight { get; set; }

		/// <summary>
		/// テキストの高さオフセット値
		/// </summary>
		[System.ComponentModel.DefaultValue(7)]
		public int textOffsetHeight { get; set; }

		/// <summary>
		/// マウスオーバー時の前景色
		/// </summary>
		[System.ComponentModel.DefaultValue("233, 233, 101")]
		public System.Drawing.Color mouseOveredColor { get; set; }

		/// <summary>
		/// Holds the ForeColor in effect before hovering, so leaving the button can restore it.
		/// Empty means nothing has been saved yet.
		/// </summary>
		private System.Drawing.Color m_prevColor = System.Drawing.Color.Empty;

		[System.ComponentModel.Browsable(false)]
		public bool mouseOvered
		{
			get { return m_mouseOvered; }
			private set
			{
				// The early return stops a repeated true from saving the hover colour as the
				// previous colour, which would make the hover colour stick after the mouse leaves.
				if (m_mouseOvered == value) { return; }
				m_mouseOvered = value;
				if (m_mouseOvered)
				{
					m_prevColor = ForeColor;
					ForeColor = mouseOveredColor;
				}
				else
				{
					// Before the first hover, nothing has been saved, so ForeColor is left
					// unchanged.
					if (m_prevColor != System.Drawing.Color.Empty)
					{
						ForeColor = m_prevColor;
					}
				}
			}
		}

		/// <summary>
		///コンストラクタ
		/// </summary>
		public SSButtonSizable()
		{
			// All four states start with the same normal images, so the button looks the same in
			// every state until callers assign other bitmaps. Because m_mouseOvered is already
			// false, the mouseOvered = false assignment hits the setter's early return and changes
			// nothing.
			InitializeComponent();
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			m_imgNormalLeft = Properties.Resources.btn_genericLeft_normal;
			m_imgNormalMid = Properties.Resources.btn_genericCenter_normal;
			m_imgNormalRight = Properties.Resources.btn_genericRight_normal;
			m_imgMouseDownLeft = Properties.Resources.btn_genericLeft_normal;
			m_imgMouseDownMid = Properties.Resources.btn_genericCenter_normal;
			m_imgMouseDownRight = Properties.Resources.btn_genericRight_normal;
			m_imgMouseOverLeft = Properties.Resources.btn_genericLeft_normal;
			m_imgMouseOverMid = Properties.Resources.btn_genericCenter_normal;
			m_imgMouseOverRight = Properties.Resources.btn_genericRight_normal;
			m_imgDisableLeft = Properties.Resources.btn_genericLeft_normal;
			m_imgDisableMid = Properties.Resources.btn_genericCenter_normal;
			m_imgDisableRight = Properties.Resources.btn_genericRight_normal;
			textOffsetHeight = 8;
			mouseOvered = false;
			m_pushed = false;
			mouseOveredColor = Color.FromArgb(233, 233, 101);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ForeColor = System.Drawing.Color.White;
			this.MinimumSize = new System.Drawing.Size(0, 28);
			this.Size = new System.Drawing.Size(75, 28);
			this.UseVisualStyleBackColor = false;
			this.ResumeLayout(false);
		}

		#region Event
		private void captureParentImage()
		{
			// With no parent, or a parent of zero size, no snapshot is taken. OnPaint then skips
			// the background until a later paint succeeds.
			if (Parent == null || Parent.Height == 0 || Parent.Width == 0) { return; }
			// A new bitmap the size of the parent is allocated only when none exists or the sizes
			// differ. Otherwise the existing bitmap is redrawn in place.
			if (parentImg == null || Size != parentImg.Size)
			{
				parentImg = new System.Drawing.Bitmap(Parent.Width, Parent.Height);
			}
			Parent.DrawToBitmap(parentImg,
				new System.Drawing.Rectangle(System.Drawing.Point.Empty, parentImg.Size));
		}

		private System.Drawing.Bitmap parentImg;
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			System.Drawing.Image imgLeft, imgMid, imgRight;
			// The state order is disabled, then pressed, then hovered, then normal. So a disabled
			// button ignores mouse state, and pressing wins over hovering.
			if (!Enabled)
			{
				imgLeft = m_imgDisableLeft;
				imgMid = m_imgDisableMid;
				imgRight = m_imgDisableRight;
			}
			else if (m_pushed)
			{
				imgLeft = m_imgMouseDownLeft;
				imgMid = m_imgMouseDownMid;
				imgRight = m_imgMouseDownRight;
			}
			else if (mouseOvered)
			{
				imgLeft = m_imgMouseOverLeft;
				imgMid = m_imgMouseOverMid;
				imgRight = m_imgMouseOverRight;
			}
			else
			{
				imgLeft = m_imgNormalLeft;
				imgMid = m_imgNormalMid;
				imgRight = m_imgNormalRight;
			}

			// The parent is captured only while no snapshot exists. After that, the same image is
			// reused on every paint.
			if (parentImg == null)
			{
				captureParentImage();
			}
			if (parentImg != null)
			{
				// Drawing at (-Left, -Top) lines up the parent pixels that lie under the button
				// with the button's own origin.
				e.Graphics.DrawImage(parentImg, -Left, -Top);
			}

			// If any of the three images is missing, only the background is drawn and the text is
			// skipped as well.
			if (imgRight == null || imgMid == null || imgLeft == null) { return; }

			int rightPosition = Width - imgRight.Width;
			// The middle image is drawn at every x offset from the left image's width up to
			// rightPosition - 1. Example: Width 75 with ends 5 px wide gives rightPosition 70 and
			// middle draws at x = 5..69.
			for (int i = imgLeft.Width; i < rightPosition; ++i)
			{
				e.Graphics.DrawImage(imgMid, i, 0);
			}
			// The ends are drawn after the middle, so they cover any part of the last middle
			// copies that overlaps them.
			e.Graphics.DrawImage(imgLeft, System.Drawing.Point.Empty);
			e.Graphics.DrawImage(imgRight, rightPosition, 0);

			System.Drawing.SizeF textMinSize = e.Graphics.MeasureString(Text, Font);
			// Text is centred horizontally and placed at a fixed height. Example: Width 75 and
			// measured text width 35 give x = 20, y = textOffsetHeight.
			System.Drawing.Point textPoint = new System.Drawing.Point(
				(int)((Width - textMinSize.Width) / 2),
				textOffsetHeight);

			// While pressed, the text shifts one pixel right and down, which gives a sunken look.
			if (m_pushed)
			{
				textPoint.Offset(1, 1);
			}

			e.Graphics.DrawString(
				Text, Font, new System.Drawing.SolidBrush(ForeColor), textPoint);

		}

		private bool m_pushed;
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			mouseOvered = true;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			mouseOvered = false;
		}

		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			if (mevent.Button == MouseButtons.Left)
			{
				// Only the left mouse button sets or clears the pressed state; other buttons leave
				// it unchanged.
				m_pushed = true;
			}
			base.OnMouseDown(mevent);
		}

		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			if (mevent.Button == MouseButtons.Left)
			{
				m_pushed = false;
			}
			base.OnMouseUp(mevent);
		}
		#endregion Event
	}
}
