using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace BasicWidget
{
	/// <summary>
	/// 他のコントロールの上に重ねて操作できなくするパネル. メッセージとリンクを表示する.
	/// 表示中は兄弟コントロールより手前に出続け、ajustParentSize / ajustSizeTarget で覆う範囲を決める.
	///</summary>
	public class BlockPanel : Panel
	{
		/// <summary>
		/// メッセージのラベル
		/// </summary>
		public Label lblMessage;
		/// <summary>
		/// リンクのラベル. linkTextが空なら表示しない.
		/// </summary>
		protected LinkLabel lnkLink;

		private bool m_ajustParentSize;
		private Control m_ajustSizeTarget;
		private Color m_color = Color.Empty;
		/// <summary>
		/// Remembers which parent's events were hooked, so they can be unhooked when the parent
		/// changes.
		/// </summary>
		private Control m_parent;

		#region property
		/// <summary>
		/// メッセージ
		/// </summary>
		public string labelText
		{
			get { return lblMessage.Text; }
			set { lblMessage.Text = value; }
		}

		/// <summary>
		/// リンクの文字列
		/// </summary>
		public string linkText
		{
			get { return lnkLink.Text; }
			set
			{
				lnkLink.Text = value;
				lnkLink.Visible = !string.IsNullOrEmpty(value);
			}
		}

		/// <summary>
		/// リンクをクリックしたときに開くURL
		/// </summary>
		public string linkUrl { get; set; }

		/// <summary>
		/// 背景色. Color.Emptyなら既定の背景色のまま.
		/// </summary>
		public Color color
		{
			get { return m_color; }
			set
			{
				m_color = value;
				if (value != Color.Empty) { BackColor = value; }
				else { ResetBackColor(); }
			}
		}

		/// <summary>
		/// trueなら親のクライアント領域全体を覆う（ajustSizeTargetより優先）.
		/// </summary>
		[DefaultValue(false)]
		public bool ajustParentSize
		{
			get { return m_ajustParentSize; }
			set { m_ajustParentSize = value; ajustSize(); }
		}

		/// <summary>
		/// このコントロールと同じ位置・大きさで覆う. nullなら位置・大きさはそのまま.
		/// </summary>
		public Control ajustSizeTarget
		{
			get { return m_ajustSizeTarget; }
			set
			{
				// Unhooks the old target first, so its moves no longer resize this panel.
				if (m_ajustSizeTarget != null)
				{
					m_ajustSizeTarget.LocationChanged -= target_BoundsChanged;
					m_ajustSizeTarget.SizeChanged -= target_BoundsChanged;
				}
				m_ajustSizeTarget = value;
				if (m_ajustSizeTarget != null)
				{
					m_ajustSizeTarget.LocationChanged += target_BoundsChanged;
					m_ajustSizeTarget.SizeChanged += target_BoundsChanged;
				}
				ajustSize();
			}
		}
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BlockPanel()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.lnkLink = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.TabIndex = 0;
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lnkLink
			// 
			this.lnkLink.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lnkLink.Name = "lnkLink";
			this.lnkLink.Size = new System.Drawing.Size(100, 24);
			this.lnkLink.TabIndex = 1;
			this.lnkLink.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lnkLink.Visible = false;
			this.lnkLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLink_LinkClicked);
			// 
			// BlockPanel
			// 
			// Fillのラベルを先に追加し、Bottomのものから先に配置されるようにする.
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lnkLink);
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ResumeLayout(false);
		}

		#region ajust
		/// <summary>
		/// 覆う範囲を親またはajustSizeTargetに合わせる.
		/// </summary>
		private void ajustSize()
		{
			// Without a parent there is nothing to cover. OnParentChanged calls this again once a
			// parent is set.
			if (Parent == null) { return; }
			if (ajustParentSize)
			{
				// Bounds are in the parent's client coordinates, so the origin is Point.Empty.
				Bounds = new Rectangle(Point.Empty, Parent.ClientSize);
			}
			else if (ajustSizeTarget != null && ajustSizeTarget.Parent != null)
			{
				// With the same parent the coordinates are shared and the bounds are copied.
				// Otherwise both handles must exist for the screen conversion, or the bounds stay
				// as they are.
				if (ajustSizeTarget.Parent == Parent)
				{
					Bounds = ajustSizeTarget.Bounds;
				}
				else if (Parent.IsHandleCreated && ajustSizeTarget.Parent.IsHandleCreated)
				{
					// 親が違う場合は画面座標を経由する.
					Bounds = Parent.RectangleToClient(ajustSizeTarget.Parent.RectangleToScreen(ajustSizeTarget.Bounds));
				}
			}
		}

		/// <summary>
		/// 表示中なら、手前にあるBlockPanel以外の兄弟より前に出る.
		/// BlockPanel同士の順序は変えないので、複数表示しても入れ替わり続けない.
		/// </summary>
		private void keepFront()
		{
			if (Parent == null || !Visible) { return; }
			int myIndex = Parent.Controls.GetChildIndex(this);
			// Lower indexes are in front in the z-order, so only controls before this one can
			// cover it.
			for (int i = 0; i < myIndex; ++i)
			{
				if (!(Parent.Controls[i] is BlockPanel))
				{
					// After BringToFront this panel is at index 0, so the next keepFront call from
					// parent_Layout does nothing.
					BringToFront();
					return;
				}
			}
		}
		#endregion

		#region Event
		protected override void OnParentChanged(EventArgs e)
		{
			if (m_parent != null)
			{
				m_parent.SizeChanged -= parent_SizeChanged;
				m_parent.Layout -= parent_Layout;
			}
			m_parent = Parent;
			if (m_parent != null)
			{
				m_parent.SizeChanged += parent_SizeChanged;
				m_parent.Layout += parent_Layout;
			}
			base.OnParentChanged(e);
			ajustSize();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
			{
				ajustSize();
				keepFront();
			}
		}

		private void parent_SizeChanged(object sender, EventArgs e)
		{
			// In target mode the panel follows target events, not the parent's size.
			if (ajustParentSize) { ajustSize(); }
		}

		private void parent_Layout(object sender, LayoutEventArgs e)
		{
			// 兄弟がBringToFrontされると親のLayoutが起きるので、その時に前へ出直す.
			keepFront();
		}

		private void target_BoundsChanged(object sender, EventArgs e)
		{
			ajustSize();
		}

		private void lnkLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// An empty URL makes the link click do nothing.
			if (string.IsNullOrEmpty(linkUrl)) { return; }
			Process.Start(linkUrl);
		}
		#endregion
	}
}
