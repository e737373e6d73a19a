/*
 * Base panel for a per-site data-gathering page. It shows the site name, the FAX and e-mail
 * collection options and an optional company count, and it leaves tree loading, clearing and the
 * actual start of gathering to subclasses through virtual hooks. When the page is shown,
 * preparePageView syncs the option boxes, clears the trees and asks subclasses for any tree data
 * still missing. Subclasses call updateCompanyInfoCount when selections change, and a pending flag
 * shared with a BackgroundWorker folds bursts of requests into repeated count passes. The get-data
 * button asks about purchased but disabled options before handing over to onDataGetButtonClicked.
 */
namespace Views
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using BasicWidget;
	using Data;
	using CommonTypes;
	using Utility;
	using Activation;
	using OptionPurchase;

	//----------------------------------------------------------------
	// DataGetterPanel に共通の基本機能を提供するクラス
	//----------------------------------------------------------------
	public class DataGetterPanelBase : MainViewBase, IDataGetterPanel
	{
		/// <summary>
		/// Read once in Load, so a subclass must set it before the control loads; it decides
		/// whether the count display is shown and whether the worker is created.
		/// </summary>
		protected	bool			m_enableCompanyInfoCount;
		/// <summary>
		/// Created in Load only when counting is enabled at that moment.
		/// </summary>
		BackgroundWorker			m_updateCountWorker;
		/// <summary>
		/// Pending-request flag, set by updateCompanyInfoCount and cleared at the top of each
		/// worker pass. A request that arrives mid-pass therefore causes one more pass instead of a
		/// second worker run.
		/// </summary>
		bool						m_updateCompanyInfoCountExecuteReserve;

		//----------------------------------------------------------------
		// インターフェース実装
		//----------------------------------------------------------------
		public	virtual	SourceWebSite			targetSite		{ get { return SourceWebSite.Nothing; } }
		public	virtual	BlockPanel				blockPanel		{ get { return blockPanelByCource1; } }
		/// <summary>
		/// Returns a fresh empty array; subclasses with trees override it.
		/// </summary>
		public	virtual	TreeView[]				treeViews		{ get { return new TreeView[0]; } }

		//----------------------------------------------------------------
		// protected
		//----------------------------------------------------------------
		protected	IEnumerable<Pair<string, string>>	selectedConditions			{ get { return null; } }
		/// <summary>
		/// Null here; DoWork enumerates these only for the double-tree and single-tree subclasses,
		/// which supply the selected nodes.
		/// </summary>
		protected	virtual	IEnumerable<TreeNode>		selectedConditionNodes1		{ get { return null; } }
		protected	virtual	IEnumerable<TreeNode>		selectedConditionNodes2		{ get { return null; } }

		//----------------------------------------------------------------
		// 初期化関連
		//----------------------------------------------------------------
		public DataGetterPanelBase()
		{
			InitializeComponent();

			m_enableCompanyInfoCount = false;
			// targetSite is virtual, so a subclass override answers here even though the subclass
			// constructor body has not run yet.
			lblSiteName.Text					= EnumUtl.getDisplayName(targetSite);
			blockPanelByCource1.ajustParentSize	= true;
			// 有効でないオプションページだった場合、オプションページを非表示にするための閾値に設定する
			if (!DataAPI.isEnableAsOptionSite(targetSite)) {
				blockPanelByCource1.thresholdState = ActivationState.Option;
			}
		}

		private void DataGetterPanelBase_Load(object sender, EventArgs e)
		{
			// Load runs once, so enabling counting later neither shows the display nor creates the
			// worker.
			companyInfoCountDisplay1.Visible = m_enableCompanyInfoCount;
			if (m_enableCompanyInfoCount) {
				m_updateCountWorker					= new BackgroundWorker();
				m_updateCountWorker.DoWork			+= m_updateCountWorker_DoWork;
				m_updateCountWorker.RunWorkerCompleted	+= m_updateCountWorker_RunWorkerCompleted;
			}
		}

		public	void	startGettingTreeData()
		{
			TreeNodeCollection	nodes;
			// Each DataType is checked on its own: a type with no nodes yet is fetched through the
			// subclass, but only for a site enabled as an option site.
			foreach (DataType type in Enum.GetValues(typeof(DataType))) {
				// An exception for one type, including the one from reading Count on the null
				// collection that the base getTreeNodeData returns, is swallowed so the remaining
				// types are still visited.
				try {
					nodes = getTreeNodeData(type);
					if (nodes.Count == 0  &&  DataAPI.isEnableAsOptionSite(targetSite)) {
						getTreeData(type);
					}
				}
				catch (Exception) {
				}
			}
		}

		//----------------------------------------------------------------
		// IPageView 実装
		//----------------------------------------------------------------
		public override void	preparePageView()
		{
			// ページの表示要求が来るタイミングで表示・非表示を更新する
			BlockPanelByCource	blockPanelByCource = blockPanel as BlockPanelByCource;
			if (blockPanelByCource != null) {
				blockPanelByCource.updateVisible();
			}
			// オプションチェックボックスの状態を更新
			chbxOptionFax.Checked	= DataAPI.instance.usingOptionFax;
			// Both assignments raise CheckedChanged when the value changes, so the option handlers
			// below can run from here too.
			chbxOptionMail.Checked	= DataAPI.instance.usingOptionEmail;
			// メールオプションチェックボックスとメールアドレスのみの表示は、体験版では非表示
			bool	isTrial			= DataAPI.instance.activationValues.edition == TorvotiaEdition.Trial;
			chbxOptionMail.Visible		= !isTrial;
			companyInfoCountDisplay1.emailVisible	= !isTrial;
			// ツリーの状態をクリアする
			btnUncheck_Click(null, null);
			// TreeData が取得されていないページがあったら取得する
			startGettingTreeData();
		}

		//----------------------------------------------------------------
		// 子クラスでオーバーライド
		//----------------------------------------------------------------
		protected		virtual	void	getTreeData(DataType type)
		{
		}

		/// <summary>
		/// The base returns false, so without an override the button never switches to the started
		/// view.
		/// </summary>
		protected		virtual	bool	onDataGetButtonClicked()
		{
			return false;
		}

		//----------------------------------------------------------------
		// 独自定義メソッド
		//----------------------------------------------------------------
		protected virtual void	updateCompanyInfoCount()
		{
			// There are three early exits: trial activation, counting disabled, or a request
			// already pending. Only the first caller of a burst posts the start below.
			if (DataAPI.instance.activationValues.activateState == ActivationState.Trial) {
				return;
			}
			if (!m_enableCompanyInfoCount) {
				return;
			}
			if (m_updateCompanyInfoCountExecuteReserve) {
				return;
			}
			m_updateCompanyInfoCountExecuteReserve = true;
			// BeginInvoke defers the start to the UI thread's message loop; if the worker is still
			// busy, its loop picks up the flag instead.
			BeginInvoke((Action)(() => {
				if (!m_updateCountWorker.IsBusy) {
					m_updateCountWorker.RunWorkerAsync();
				}
			}));
		}

		private void m_updateCountWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// updateがずっと続いているかぎりループをまわす
			while (m_updateCompanyInfoCountExecuteReserve) {
				// The flag is cleared before the selection is read, so any request set during this
				// pass makes the while test true again and the count is redone with the newer
				// selection.
				m_updateCompanyInfoCountExecuteReserve = false;

				List<string> conditions1 = new List<string>();
				List<string> conditions2 = new List<string>();
				//----------------------------------------------------------------
				// DataGetterPanelBaseDoubleTree だった場合
				//----------------------------------------------------------------
				if (this is DataGetterPanelBaseDoubleTree) {
					// 左の条件ノードの条件値を取得
					foreach (TreeNode node1 in selectedConditionNodes1) {
						// Nodes no longer attached to a tree are skipped.
						if (node1.TreeView == null) { continue; }
						string	token	= node1.toConditionString();
						conditions1.Add(token);
					}
					// 左の条件ノードの条件値が未選択だったら、ゼロオーダー表示
					if (conditions1.Count == 0) {
						companyInfoCountDisplay1.setZero();
						// continue goes back to the while test, so no count is made this pass and
						// the loop ends unless a new request came in.
						continue;
					}
					// 右の条件ノードの条件値を取得
					foreach (TreeNode node2 in selectedConditionNodes2) {
						if (node2.TreeView == null) { continue; }
						string	token	= node2.toConditionString();
						conditions2.Add(token);
					}
					// 右の条件ノードの条件値が未選択だったら、ゼロオーダー表示
					if (conditions2.Count == 0) {
						// Example: two nodes ticked on the left and none on the right reach here
						// and show zero.
						companyInfoCountDisplay1.setZero();
						continue;
					}
				}
				//----------------------------------------------------------------
				// DataGetterPanelBaseSingleTree だった場合
				//----------------------------------------------------------------
				else if (this is DataGetterPanelBaseSingleTree) {
					// 左の条件ノードの条件値を取得
					foreach (TreeNode node1 in selectedConditionNodes1) {
						// Single-tree panels count even with nothing selected, and they pass an
						// empty conditions2.
						if (node1.TreeView == null) { continue; }
						string	token	= node1.toConditionString();
						conditions1.Add(token);
					}
				}
				else {
					// Panels of neither tree kind get no count, and the flag stays cleared.
					return;
				}
				// 軍手の件数と詳細情報の件数をカウントする
				companyInfoCountDisplay1.updateCount(targetSite, conditions1, conditions2);
			}
		}

		private void m_updateCountWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A request made after the loop ended but before completion starts another run
			if (m_updateCompanyInfoCountExecuteReserve && !m_updateCountWorker.IsBusy) {
				m_updateCountWorker.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Hook for subclasses to store fetched tree nodes for a site and type; it does nothing
		/// here.
		/// </summary>
		public virtual void setTreeNodeData(TreeNodeCollection data, SourceWebSite site, DataType type)
		{
		}

		public	virtual	TreeNodeCollection	getTreeNodeData(DataType type)
		{
			return null;
		}

		//----------------------------------------------------------------
		// イベント処理
		//----------------------------------------------------------------
		private void btnGetData_Click(object sender, EventArgs e)
		{
			// All data flags are reset before the confirmation, so answering No still leaves them
			// cleared.
			DataAPI.instance.mainData.setAllDataFlag(false);
			// オプションが未チェックだった場合は、未チェックで良いかを確認
			bool	optionFaxUnavailable	= DataAPI.instance.activationValues.availableOptionFax && !DataAPI.instance.applicationSettings.enableOptionFax;
			bool	optionMailUnavailable	= DataAPI.instance.activationValues.availableOptionMail && !DataAPI.instance.applicationSettings.enableOptionMail;
			if (optionFaxUnavailable  ||  optionMailUnavailable) {
				string	s = "";
				if (optionFaxUnavailable) {
					// When both options are off, both labels are concatenated, so the message
					// names each one.
					s += "「FAX番号が含まれる企業情報のみ収集」";	
				}
				if (optionMailUnavailable) {
					s += "「メールアドレスが含まれる企業情報のみ収集」";
				}
				DialogResult	dr	= MessageBox.Show(s + "のチェックボックスがOFFになっています。\r\nオプション機能を利用する場合は、赤色で囲まれたオプション選択箇所で、チェックボックスにチェックを付けてから収集を行ってください。\r\nこのまま続行しますか？", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				// No cancels; Yes continues without the options.
				if (dr == DialogResult.No) { return; }
			}
			// データの取得開始処理
			bool	success	= onDataGetButtonClicked();
			// When the subclass reports failure, the page stays as it is.
			if (!success) { return; }
			// データの取得開始が成功したら、プレビューに切り替える
			ViewAPI.instance.showPageView(ViewArea.MainArea, PageView.DataGetStarted);
		}

		//----------------------------------------------------------------
		// virtual
		//----------------------------------------------------------------
		protected virtual void btnUncheck_Click(object sender, EventArgs e)
		{
		}

		private void chbxOptionFax_CheckedChanged(object sender, EventArgs e)
		{
			// 以前から利用可能だったらそのまま反映
			if (DataAPI.instance.activationValues.availableOptionFax) {
				// A purchased option simply mirrors the box into the settings, both on and off.
				DataAPI.instance.applicationSettings.enableOptionFax	= chbxOptionFax.Checked;
			}
			else {
				// 現在は、ON にしたときだけ購入手続き画面へ飛ばせば良い
				// つまりチェックを解除してるのに購入手続き画面が出ることはない
				if (chbxOptionFax.Checked) {
					// The dialog is shown modally and disposed by the using block; only a
					// completed purchase refreshes the available options.
					using (PurchaseDialog	pDialog = new PurchaseDialog()) {
						TransactionValue	transactionValue	= new TransactionValue
							{ userName = DataAPI.instance.userName, optionFax = true, optionMail = false };
						pDialog.transactionValue				= transactionValue;
						pDialog.ShowDialog();
						// Afterwards the box is reset to the option's availability. If the option
						// is still unavailable, the box unchecks, which re-enters this handler
						// with Checked false and does nothing.
						if (pDialog.completed) {
							DataAPI.instance.activationGetter.getAvailableOptions();
						}
					}
					// 利用可能になってたら、チェックしたまま利用また
					chbxOptionFax.Checked	= DataAPI.instance.activationValues.availableOptionFax;
				}
			}
		}

		/// <summary>
		/// Same flow as the FAX handler, with a mail-only transaction.
		/// </summary>
		private void chbxOptionMail_CheckedChanged(object sender, EventArgs e)
		{
			// 以前から利用可能だったらそのまま反映
			if (DataAPI.instance.activationValues.availableOptionMail) {
				DataAPI.instance.applicationSettings.enableOptionMail	= chbxOptionMail.Checked;
			}
			else {
				// 現在は、ON にしたときだけ購入手続き画面へ飛ばせば良い
				// つまりチェックを解除してるのに購入手続き画面が出ることはない
				if (chbxOptionMail.Checked) {
					using (PurchaseDialog	pDialog = new PurchaseDialog()) {
						TransactionValue	transactionValue	= new TransactionValue
							{ userName = DataAPI.instance.userName, optionFax = false, optionMail = true };
						pDialog.transactionValue				= transactionValue;
						pDialog.ShowDialog();
						if (pDialog.completed) {
							DataAPI.instance.activationGetter.getAvailableOptions();
						}
					}
					// 利用可能になってたら、チェックしたまま利用また
					chbxOptionMail.Checked	= DataAPI.instance.activationValues.availableOptionMail;
				}
			}
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		protected BasicWidget.BlockPanelByCource blockPanelByCource1;
		protected BasicWidget.SSButtonFixed btnGetData;
		private System.Windows.Forms.Label lblSiteName;
		protected System.Windows.Forms.CheckBox chbxOptionFax;
		protected System.Windows.Forms.CheckBox chbxOptionMail;
		/// <summary>
		/// Shown only when counting is enabled at Load; in the trial edition preparePageView hides
		/// its e-mail part.
		/// </summary>
		protected Views.Widget.CompanyInfoCountDisplay companyInfoCountDisplay1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label7;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The block panel starts hidden with the premium threshold, which the constructor replaces
		/// with Option for sites not enabled as option sites.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGetterPanelBase));
			this.blockPanelByCource1 = new BasicWidget.BlockPanelByCource();
			this.btnGetData = new BasicWidget.SSButtonFixed();
			this.lblSiteName = new System.Windows.Forms.Label();
			this.chbxOptionFax = new System.Windows.Forms.CheckBox();
			this.chbxOptionMail = new System.Windows.Forms.CheckBox();
			this.companyInfoCountDisplay1 = new Views.Widget.CompanyInfoCountDisplay();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// blockPanelByCource1
			// 
			this.blockPanelByCource1.ajustSizeTarget = null;
			this.blockPanelByCource1.color = System.Drawing.Color.Yellow;
			this.blockPanelByCource1.labelText = "この機能はプレミアムコース以上のご購入でご利用いただけます";
			this.blockPanelByCource1.limitDate = new System.DateTime(2010, 7, 1, 0, 0, 0, 0);
			this.blockPanelByCource1.linkText = "";
			this.blockPanelByCource1.linkUrl = null;
			this.blockPanelByCource1.Location = new System.Drawing.Point(493, 548);
			this.blockPanelByCource1.Name = "blockPanelByCource1";
			this.blockPanelByCource1.Size = new System.Drawing.Size(124, 24);
			this.blockPanelByCource1.TabIndex = 8;
			this.blockPanelByCource1.thresholdState = Activation.ActivationState.premium;
			this.blockPanelByCource1.Visible = false;
			// 
			// btnGetData
			// 
			this.btnGetData.ForeColor = System.Drawing.Color.White;
			this.btnGetData.imgDisable = ((System.Drawing.Bitmap)(resources.GetObject("btnGetData.imgDisable")));
			this.btnGetData.imgMouseDown = Views.Properties.Resources.btn_dataget_normal;
			this.btnGetData.imgMouseOver = Views.Properties.Resources.btn_dataget_mouseover;
			this.btnGetData.imgNormal = Views.Properties.Resources.btn_dataget_normal;
			this.btnGetData.Location = new System.Drawing.Point(163, 553);
			this.btnGetData.MinimumSize = new System.Drawing.Size(0, 28);
			this.btnGetData.mouseOveredColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(101)))));
			this.btnGetData.Name = "btnGetData";
			this.btnGetData.Size = new System.Drawing.Size(336, 56);
			this.btnGetData.TabIndex = 7;
			this.btnGetData.textOffsetHeight = 14;
			this.btnGetData.UseVisualStyleBackColor = false;
			this.btnGetData.Click += new System.EventHandler(this.btnGetData_Click);
			// 
			// lblSiteName
			// 
			this.lblSiteName.AutoSize = true;
			this.lblSiteName.Location = new System.Drawing.Point(3, 3);
			this.lblSiteName.Name = "lblSiteName";
			this.lblSiteName.Size = new System.Drawing.Size(35, 12);
			this.lblSiteName.TabIndex = 9;
			this.lblSiteName.Text = "label1";
			// 
			// chbxOptionFax
			// 
			this.chbxOptionFax.AutoSize = true;
			this.chbxOptionFax.BackColor = System.Drawing.Color.Transparent;
			this.chbxOptionFax.Location = new System.Drawing.Point(133, 9);
			this.chbxOptionFax.Name = "chbxOptionFax";
			this.chbxOptionFax.Size = new System.Drawing.Size(214, 16);
			this.chbxOptionFax.TabIndex = 10;
			this.chbxOptionFax.Text = "FAX番号が含まれる企業情報のみ収集";
			this.chbxOptionFax.UseVisualStyleBackColor = false;
			this.chbxOptionFax.CheckedChanged += new System.EventHandler(this.chbxOptionFax_CheckedChanged);
			// 
			// chbxOptionMail
			// 
			this.chbxOptionMail.AutoSize = true;
			this.chbxOptionMail.BackColor = System.Drawing.Color.Transparent;
			this.chbxOptionMail.Location = new System.Drawing.Point(353, 9);
			this.chbxOptionMail.Name = "chbxOptionMail";
			this.chbxOptionMail.Size = new System.Drawing.Size(232, 16);
			this.chbxOptionMail.TabIndex = 10;
			this.chbxOptionMail.Text = "メールアドレスが含まれる企業情報のみ収集";
			this.chbxOptionMail.UseVisualStyleBackColor = false;
			this.chbxOptionMail.CheckedChanged += new System.EventHandler(this.chbxOptionMail_CheckedChanged);
			// 
			// companyInfoCountDisplay1
			// 
			this.companyInfoCountDisplay1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("companyInfoCountDisplay1.BackgroundImage")));
			this.companyInfoCountDisplay1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.companyInfoCountDisplay1.Location = new System.Drawing.Point(5, 422);
			this.companyInfoCountDisplay1.Name = "companyInfoCountDisplay1";
			this.companyInfoCountDisplay1.Size = new System.Drawing.Size(604, 92);
			this.companyInfoCountDisplay1.TabIndex = 11;
			// 
			// panel1
			// 
			this.panel1.BackgroundImage = Views.Properties.Resources.bk_option;
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.chbxOptionFax);
			this.panel1.Controls.Add(this.chbxOptionMail);
			this.panel1.Location = new System.Drawing.Point(5, 515);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(606, 32);
			this.panel1.TabIndex = 12;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label7.ForeColor = System.Drawing.Color.White;
			this.label7.Location = new System.Drawing.Point(6, 10);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(79, 12);
			this.label7.TabIndex = 13;
			this.label7.Text = "収集オプション";
			// 
			// DataGetterPanelBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.companyInfoCountDisplay1);
			this.Controls.Add(this.lblSiteName);
			this.Controls.Add(this.blockPanelByCource1);
			this.Controls.Add(this.btnGetData);
			this.Name = "DataGetterPanelBase";
			this.Load += new System.EventHandler(this.DataGetterPanelBase_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
