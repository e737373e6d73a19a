using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BasicWidget
{
	/// <summary>
	/// 画像で描くプログレスバーの基底. imgOffの上に、value/maximumの割合だけimgOnを左から重ねる.
	///</summary>
	public class SSProgressBarBase : Control
	{
		private int m_maximum = 100;
		private int m_value;
		private Image m_imgOn;
		private Image m_imgOff;

		/// <summary>
		/// 最大値. 0以下なら何も進んでいない表示になる.
		/// </summary>
		[DefaultValue(100)]
		public int maximum
		{
			get { return m_maximum; }
			set { m_maximum = value; Invalidate(); }
		}

		/// <summary>
		/// 現在値. 0～maximumの範囲外は端に丸めて描く.
		/// </summary>
		[DefaultValue(0)]
		public int value
		{
			get { return m_value; }
			set { m_value = value; Invalidate(); }
		}

		/// <summary>
		/// 進んだ部分のイメージ
		/// </summary>
		public Image imgOn
		{
			get { return m_imgOn; }
			set { m_imgOn = value; Invalidate(); }
		}

		/// <summary>
		/// 背景（未到達部分）のイメージ
		/// </summary>
		public Image imgOff
		{
			get { return m_imgOff; }
			set { m_imgOff = value; Invalidate(); }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SSProgressBarBase()
		{
			// UserPaint with double buffering draws without flicker. ResizeRedraw is needed
			// because both images stretch to the control's size.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
				| ControlStyles.SupportsTransparentBackColor, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// 画像はどちらもコントロールの大きさに合わせて伸縮する.
			Rectangle bounds = ClientRectangle;
			if (imgOff != null)
			{
				e.Graphics.DrawImage(imgOff, bounds);
			}

			// A maximum of 0 or less would divide by zero below.
			if (imgOn == null || maximum <= 0) { return; }
			// 例: maximum 40, value 10, 幅188なら左から47ピクセル分.
			int clamped = Math.Max(0, Math.Min(maximum, value));
			// The multiplication is done in long so width times value cannot overflow Int32.
			int onWidth = (int)((long)bounds.Width * clamped / maximum);
			if (onWidth <= 0) { return; }
			// The source width is scaled by the same ratio, so only the left part of imgOn is
			// stretched into place. Math.Max keeps the source rectangle at least 1 pixel wide.
			int srcWidth = (int)((long)imgOn.Width * clamped / maximum);
			e.Graphics.DrawImage(imgOn,
				new Rectangle(bounds.X, bounds.Y, onWidth, bounds.Height),
				new Rectangle(0, 0, Math.Max(1, srcWidth), imgOn.Height),
				GraphicsUnit.Pixel);
		}
	}
}
