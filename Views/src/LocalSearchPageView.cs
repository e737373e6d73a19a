/*
 * A WinForms page that exports company records, either all of them or a filtered set chosen by
 * contact fields, source sites, a date range and keywords. Each filter control change calls
 * updateTargetNum, which sets m_searchAgain and starts a BackgroundWorker running searchHelper.
 * That pass sets each record's flag, rebuilds m_searchedInfos and writes the count to lblTargetNum
 * through Invoke. m_searchAgain is shared between the UI thread and the worker: it makes an
 * unfinished pass restart, and RunWorkerCompleted starts another run if the flag is set after the
 * last pass. The export button waits for the worker to go idle, saves m_searchedInfos and sends a
 * report built from getCondition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading;

using Data;
using CommonTypes;
using BasicWidget;
using Utility;

namespace Views
{
	public class LocalSearchPageView : MainViewBase
	{
		/// <summary>
		/// Never stored; the mode property derives it from the radio buttons each time it is read.
		/// </summary>
		private enum Mode
		{
			All,
			Search
		}

		/// <summary>
		/// Records flagged by the last complete pass; the worker writes it and the export reads it
		/// once the worker is idle.
		/// </summary>
		List<CompanyInfo>	m_searchedInfos;
		float				rowHeight;
		BackgroundWorker	m_worker;
		/// <summary>
		/// Set by the UI thread on every change and cleared by the worker at the start of each
		/// pass.
		/// </summary>
		bool				m_searchAgain;

		/// <summary>
		/// The URL box's designer Left, captured in the constructor so preparePageView can restore
		/// it after moving the box.
		/// </summary>
		readonly int		kChbxUrlLeft;

		/// <summary>
		/// Any state other than rdbtnAll checked, including both buttons unchecked, counts as
		/// Search.
		/// </summary>
		private Mode mode
		{
			get
			{
				if (rdbtnAll.Checked)
					return Mode.All;
				else
					return Mode.Search;
			}
		}

		public LocalSearchPageView()
		{
			InitializeComponent();
			// This must run before rdbtnAll.Checked is set below, because that handler zeroes this
			// row; read later, rowHeight would be 0 and Search mode could never show the filters.
			rowHeight = tableLayoutPanel1.RowStyles[1].Height;

			m_searchedInfos = new List<CompanyInfo>();
			m_worker	= new BackgroundWorker();
			m_worker.DoWork += (sender,e)=>{
				searchHelper();
			};
			// Covers a change that arrives after searchHelper's final while test; the handle check
			// stops a rerun once the handle is gone.
			m_worker.RunWorkerCompleted += (sender,e)=>{
				if (m_searchAgain && this.IsHandleCreated)
					m_worker.RunWorkerAsync();
			};
			kChbxUrlLeft	= chbxUrl.Left;
			// Setting this fires CheckedChanged, but no count starts yet because the handle does
			// not exist. Load starts the first count.
			rdbtnAll.Checked = true;

		}

		/*------------------------------------------------------------------------

		画面初期化

		------------------------------------------------------------------------*/

		private void LocalSearchView_Load(object sender, EventArgs e)
		{
			Application.DoEvents();

			// ソースサイトのリストアップ
			chlistSourceSite.Items.Clear();
			// Nothing is left out so it is never offered as a site to filter on.
			foreach (SourceWebSite siteName in DataAPI.visibleSites)
			{
				if (siteName != SourceWebSite.Nothing)
				{
					chlistSourceSite.Items.Add(siteName);
				}
			}

			// The handle exists by now, so unlike the constructor's call this one starts a count.
			updateTargetNum();
		}

		public override void preparePageView()
		{
			base.preparePageView();
			// The purchase button is shown only for trial activations.
			btnPurchase.Visible = DataAPI.instance.activationValues.isTrial;
			if (DataAPI.instance.activationValues.edition == Activation.TorvotiaEdition.LIGHTPLUS)
			{
				// This edition hides the mail box and moves the URL box into its slot.
				// kChbxUrlLeft restores the designer position otherwise.
				chbxUrl.Left = chbxMail.Left;
				chbxMail.Visible = false; // belowURL check box will be of the left
			}
			else
			{
				chbxUrl.Left = kChbxUrlLeft;
				chbxMail.Visible = true;
			}
			updateTargetNum();
		}

		public void updateTargetNum()
		{
			// The flag is set even when the worker is busy; the running pass or its completion sees it and recounts.
			// The handle check keeps the worker from starting before Invoke can reach the UI.
			m_searchAgain = true;
			if (!m_worker.IsBusy && this.IsHandleCreated)
				m_worker.RunWorkerAsync();
		}

		/// <summary>
		/// Builds the filter description sent with the export report. For example, keyword "a b"
		/// with only fax checked, no sites and no dates gives "#keyword={a b} #bool={fax } #site={}
		/// ".
		/// </summary>
		public string getCondition()
		{
			if (mode == Mode.All)
				return "All";
			else
			{
				String condition = "";
				// Full-width spaces become plain spaces, so both kinds separate keywords.
				string keyword = txtSimpleKeyword.Text.Replace("　"," ");
				if (!string.IsNullOrEmpty(keyword))
				{
					condition = condition + "#keyword={" + keyword + "} ";
				}
				// The #bool and #site sections are always written, even when empty. Keyword and
				// date sections appear only when set.
				condition = condition + "#bool={";
				if (chbxFax.Checked)
				{
					condition = condition + "fax ";
				}
				if (chbxMail.Checked)
				{
					condition = condition + "mail ";
				}
				if (chbxUrl.Checked)
				{
					condition = condition + "url ";
				}
				condition = condition + "} ";

				condition = condition + "#site={";
				foreach (SourceWebSite c in chlistSourceSite.CheckedItems)
				{
					// Sites are written by display name, while searchHelper compares the enum
					// values themselves.
					condition = condition + EnumUtl.getDisplayName(c) + " ";
				}
				condition = condition + "} ";

				if (dateStart.Checked)
				{
					// ToShortDateString follows the current culture, so the text format depends on
					// the machine's settings.
					condition = condition + "#date_start={" + dateStart.Value.Date.ToShortDateString() + "} ";
				}

				if (dateEnd.Checked)
				{
					condition = condition + "#date_end={" + dateEnd.Value.Date.ToShortDateString() + "} ";
				}

				return condition;
			}
		}

		/*------------------------------------------------------------------------

		抽出機能

		------------------------------------------------------------------------*/

		private void updateTableVisible()
		{
			switch (mode)
			{
				case Mode.All:
					// A height of zero hides the filter group in All mode; rowHeight holds the
					// designer height to bring it back.
					tableLayoutPanel1.RowStyles[1].Height = 0;
					break;
				case Mode.Search:
					tableLayoutPanel1.RowStyles[1].Height = rowHeight;
					break;
			}
			updateTargetNum();
		}

		/// <summary>
		/// searchHelper calls this from the worker thread, so the label is set through Invoke there
		/// and directly on the UI thread.
		/// </summary>
		private void updateTargetNumText(string txt)
		{
			if (InvokeRequired)
			{
				Invoke(new Action(()=>{
					lblTargetNum.Text = txt;
				}));
			}
			else
				lblTargetNum.Text = txt;
		}

		/// <summary>
		/// Runs on the worker thread. Each record's flag is set here and the flagged ones are
		/// gathered afterwards, so the list is rebuilt only after a full pass.
		/// </summary>
		private void searchHelper()
		{
			// Without a handle the Invoke calls below could not reach the UI.
			if (!IsHandleCreated)
				return;

			updateTargetNumText("計算中・・・");

			do
			{
				// Cleared before the pass, so any change during it sets the flag again and the
				// pass restarts.
				m_searchAgain = false;
				string keyword = txtSimpleKeyword.Text.Replace("　", " ");
				string[] keywords = Regex.Split(keyword, " ");	// split with " " >> AND condition

				// Flags are written onto the shared record objects, so a record's flag is only
				// meaningful after a complete pass.
				List<CompanyInfo> infos = MainData.instance.companyInfos;
				bool restart = false;
				// The flag is checked per record so a new change abandons the pass quickly instead
				// of finishing stale work.
				foreach (CompanyInfo info in infos)
				{
					if (m_searchAgain)
					{
						restart = true;
						break;
					}

					// In All mode no filter runs, so every flag stays true and every record is
					// exported.
					info.flag = true;
					if (mode != Mode.All) //絞り込みモード
					{
						if(chbxFax.Checked)
						{
							if(string.IsNullOrEmpty(info.fax))
								info.flag = false;
						}
						if(chbxMail.Checked)
						{
							if(string.IsNullOrEmpty(info.mail))
								info.flag = false;
						}
						if(chbxUrl.Checked)
						{
							if(string.IsNullOrEmpty(info.url))
								info.flag = false;
						}
						// With any site checked, a record stays only if it came from at least one
						// of them; with none checked, sites are not filtered.
						if (info.flag && chlistSourceSite.CheckedItems.Count > 0)
						{
							info.flag = false;

							foreach (SourceWebSite sourceName in chlistSourceSite.CheckedItems)
							{
								if (info.sourceSites.Contains(sourceName))
								{
									info.flag = true;
								}
							}
						}
						if (info.flag)
						{
							// The date pickers are read on the UI thread. Both bounds compare
							// dates only and are inclusive, and an unchecked picker leaves that
							// side open.
							this.Invoke(new Action(()=>{
								if (dateStart.Checked && info.date.Date < dateStart.Value.Date)
								{
									info.flag = false;
								}
								if (dateEnd.Checked && info.date.Date > dateEnd.Value.Date)
								{
									info.flag = false;
								}
							}));
						}
						
						if (info.flag)
						{
							// An empty box splits to a single empty string, which means no keyword
							// filter.
							if(!(keywords.Length == 1 && keywords[0] == ""))
							{
								// Each keyword is matched with string.Contains, which is
								// case-sensitive, against every SearchableProperty value.
								string[]	propNames = System.Enum.GetNames(typeof(SearchableProperty));
								bool		flagMatchAll;
								
								flagMatchAll = false;
								// Every keyword must appear in at least one searchable property.
								// For example "tokyo cafe" keeps a record only if both words are
								// found somewhere. An empty entry left by doubled spaces matches
								// every record.
								foreach(string kw in keywords)
								{
									flagMatchAll = false;
									foreach (string propName in propNames)
									{
										//対象:固定長リスト
										string value = info.getPropertyValueStringByName(propName);
										if (value.Contains(kw))
										{
											flagMatchAll = true;
											break;
										}
									}
									if (!flagMatchAll)
									{
										info.flag = false;
										break;
									}
								}
							}
						}
					}
				}
				// On a restart, continue jumps to the while test, which is still true, so the loop
				// runs again with the current settings.
				if (restart)
					continue;

				// The list is replaced only here, after a complete pass, so an abandoned pass
				// never leaves it half built.
				m_searchedInfos.Clear();
				foreach (CompanyInfo info in infos)
				{
					if (info.flag)
					{
						m_searchedInfos.Add(info);
					}
				}
				// Shown as the count followed by the counter suffix, replacing the in-progress
				// text.
				updateTargetNumText(m_searchedInfos.Count + "件");
			} while (m_searchAgain);
		}

		/// <summary>
		/// Both radio buttons use this handler, so one switch of mode raises it twice; the second
		/// call only sets m_searchAgain again.
		/// </summary>
		private void radioButtons_CheckedChanged(object sender, EventArgs e)
		{
			updateTableVisible();
		}

		/*------------------------------------------------------------------------

		書き出し

		------------------------------------------------------------------------*/

		private void btnSimpleSearch_Click(object sender, EventArgs e)
		{
			// Waits, polling every 100 ms, for the running count to finish so the export uses a
			// complete list. Cancelling returns without exporting or reporting.
			if (m_worker.IsBusy)
			{
				// Set inside the polling lambda when the dialog's cancel button is seen.
				bool canceded = false;
				ProgressDialog.instance.setMessage("出力の準備をしています・・・\r\n\r\n数分経ってもこの画面から進まない場合は一旦キャンセルし、\r\n対象件数が表示されるまで待ってからお試しください。");
				ProgressDialog.instance.showAsyncNonGuiThread(()=>{
					while(m_worker.IsBusy)
					{
						Thread.Sleep(100);
						if (ProgressDialog.instance.isCancelButtonClicked)
						{
							canceded = true;
							break;
						}
					}
				},true,false);
				if(canceded)
					return;
			}

			// Exports the current m_searchedInfos; in All mode this holds every record, because
			// each flag was set true.
			FileAPI.instance.saveCompanyInfosAsUserFile(m_searchedInfos);
			// The report carries the condition text from getCondition and the number of exported
			// records.
			DataAPI.instance.reportSender.sendReport_dataOutput(
				DataAPI.instance.userName,
				DataAPI.instance.userPass,
				getCondition(),
				m_searchedInfos.Count
			);
		}

		private void tabControl1_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter anywhere the handler is attached starts the export, as if the button were
			// clicked.
			if (e.KeyCode == Keys.Enter)
			{
				btnSimpleSearch.PerformClick();
			}
		}

		private void checkboxs_CheckedChanged(object sender, EventArgs e)
		{
			updateTargetNum();
		}

		private void date_ValueChanged(object sender, EventArgs e)
		{
			updateTargetNum();
		}

		private void chlistSourceSite_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			updateTargetNum();
		}

		private void txtSimpleKeyword_TextChanged(object sender, EventArgs e)
		{
			updateTargetNum();
		}

		private void btnPurchase_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start(DataAPI.instance.appDefines.purchaseUrl("AppLocalSearchPage"));
		}

		#region Designer

		/// <summary>
		/// Holds designer components such as toolTip1, which Dispose releases.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private BasicWidget.SSButtonFixed btnSimpleSearch;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtSimpleKeyword;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chbxFax;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckedListBox chlistSourceSite;
		private System.Windows.Forms.DateTimePicker dateStart;
		private System.Windows.Forms.DateTimePicker dateEnd;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox chbxUrl;
		private System.Windows.Forms.CheckBox chbxMail;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton rdbtnSearch;
		private System.Windows.Forms.RadioButton rdbtnAll;
		private System.Windows.Forms.Label lblTargetNum;
		private System.Windows.Forms.Label label1;
		private BasicWidget.SSButtonFixed btnPurchase;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Row 1 of tableLayoutPanel1 holds groupBox1 at an absolute height of 337; the constructor
		/// copies that value into rowHeight before any mode change zeroes it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocalSearchPageView));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtSimpleKeyword = new System.Windows.Forms.TextBox();
			this.dateStart = new System.Windows.Forms.DateTimePicker();
			this.dateEnd = new System.Windows.Forms.DateTimePicker();
			this.chlistSourceSite = new System.Windows.Forms.CheckedListBox();
			this.chbxUrl = new System.Windows.Forms.CheckBox();
			this.chbxMail = new System.Windows.Forms.CheckBox();
			this.chbxFax = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.btnSimpleSearch = new BasicWidget.SSButtonFixed();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblTargetNum = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnPurchase = new BasicWidget.SSButtonFixed();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rdbtnSearch = new System.Windows.Forms.RadioButton();
			this.rdbtnAll = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.txtSimpleKeyword);
			this.groupBox1.Controls.Add(this.dateStart);
			this.groupBox1.Controls.Add(this.dateEnd);
			this.groupBox1.Controls.Add(this.chlistSourceSite);
			this.groupBox1.Controls.Add(this.chbxUrl);
			this.groupBox1.Controls.Add(this.chbxMail);
			this.groupBox1.Controls.Add(this.chbxFax);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Location = new System.Drawing.Point(3, 65);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(443, 331);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "絞り込み";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(4, 37);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(41, 12);
			this.label8.TabIndex = 7;
			this.label8.Text = "取得日";
			this.toolTip1.SetToolTip(this.label8, "日付で絞り込む場合は、日付ボックスにチェックを入れて日付を選択します。\r\n開始日と終了日どちらか片方のみの指定もできます。");
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 292);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(53, 12);
			this.label5.TabIndex = 0;
			this.label5.Text = "キーワード";
			// 
			// txtSimpleKeyword
			// 
			this.txtSimpleKeyword.Location = new System.Drawing.Point(8, 307);
			this.txtSimpleKeyword.Name = "txtSimpleKeyword";
			this.txtSimpleKeyword.Size = new System.Drawing.Size(314, 19);
			this.txtSimpleKeyword.TabIndex = 1;
			this.txtSimpleKeyword.TextChanged += new System.EventHandler(this.txtSimpleKeyword_TextChanged);
			// 
			// dateStart
			// 
			this.dateStart.Checked = false;
			this.dateStart.Location = new System.Drawing.Point(6, 52);
			this.dateStart.Name = "dateStart";
			this.dateStart.ShowCheckBox = true;
			this.dateStart.Size = new System.Drawing.Size(124, 19);
			this.dateStart.TabIndex = 6;
			this.toolTip1.SetToolTip(this.dateStart, "日付で絞り込む場合は、日付ボックスにチェックを入れて日付を選択します。\r\n開始日と終了日どちらか片方のみの指定もできます。");
			this.dateStart.ValueChanged += new System.EventHandler(this.date_ValueChanged);
			// 
			// dateEnd
			// 
			this.dateEnd.Checked = false;
			this.dateEnd.Location = new System.Drawing.Point(159, 52);
			this.dateEnd.Name = "dateEnd";
			this.dateEnd.ShowCheckBox = true;
			this.dateEnd.Size = new System.Drawing.Size(124, 19);
			this.dateEnd.TabIndex = 6;
			this.toolTip1.SetToolTip(this.dateEnd, "日付で絞り込む場合は、日付ボックスにチェックを入れて日付を選択します。\r\n開始日と終了日どちらか片方のみの指定もできます。");
			this.dateEnd.ValueChanged += new System.EventHandler(this.date_ValueChanged);
			// 
			// chlistSourceSite
			// 
			this.chlistSourceSite.FormattingEnabled = true;
			this.chlistSourceSite.Location = new System.Drawing.Point(6, 89);
			this.chlistSourceSite.Name = "chlistSourceSite";
			this.chlistSourceSite.Size = new System.Drawing.Size(188, 200);
			this.chlistSourceSite.TabIndex = 6;
			this.chlistSourceSite.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chlistSourceSite_ItemCheck);
			// 
			// chbxUrl
			// 
			this.chbxUrl.AutoSize = true;
			this.chbxUrl.Location = new System.Drawing.Point(212, 18);
			this.chbxUrl.Name = "chbxUrl";
			this.chbxUrl.Size = new System.Drawing.Size(102, 16);
			this.chbxUrl.TabIndex = 3;
			this.chbxUrl.Text = "ホームページあり";
			this.chbxUrl.UseVisualStyleBackColor = true;
			this.chbxUrl.CheckedChanged += new System.EventHandler(this.checkboxs_CheckedChanged);
			// 
			// chbxMail
			// 
			this.chbxMail.AutoSize = true;
			this.chbxMail.Location = new System.Drawing.Point(100, 18);
			this.chbxMail.Name = "chbxMail";
			this.chbxMail.Size = new System.Drawing.Size(106, 16);
			this.chbxMail.TabIndex = 3;
			this.chbxMail.Text = "メールアドレスあり";
			this.chbxMail.UseVisualStyleBackColor = true;
			this.chbxMail.CheckedChanged += new System.EventHandler(this.checkboxs_CheckedChanged);
			// 
			// chbxFax
			// 
			this.chbxFax.AutoSize = true;
			this.chbxFax.Location = new System.Drawing.Point(6, 18);
			this.chbxFax.Name = "chbxFax";
			this.chbxFax.Size = new System.Drawing.Size(88, 16);
			this.chbxFax.TabIndex = 3;
			this.chbxFax.Text = "FAX番号あり";
			this.chbxFax.UseVisualStyleBackColor = true;
			this.chbxFax.CheckedChanged += new System.EventHandler(this.checkboxs_CheckedChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(136, 55);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(17, 12);
			this.label7.TabIndex = 5;
			this.label7.Text = "～";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 74);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(45, 12);
			this.label6.TabIndex = 5;
			this.label6.Text = "データ元";
			// 
			// btnSimpleSearch
			// 
			this.btnSimpleSearch.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
			this.btnSimpleSearch.ForeColor = System.Drawing.Color.Black;
			this.btnSimpleSearch.imgDisable = ((System.Drawing.Bitmap)(resources.GetObject("btnSimpleSearch.imgDisable")));
			this.btnSimpleSearch.imgMouseDown = global::Views.Properties.Resources.btn_output_normal;
			this.btnSimpleSearch.imgMouseOver = global::Views.Properties.Resources.btn_output_mouseover;
			this.btnSimpleSearch.imgNormal = global::Views.Properties.Resources.btn_output_normal;
			this.btnSimpleSearch.Location = new System.Drawing.Point(3, 45);
			this.btnSimpleSearch.mouseOveredColor = System.Drawing.Color.FromArgb(233, 233, 101);
			this.btnSimpleSearch.Name = "btnSimpleSearch";
			this.btnSimpleSearch.Size = new System.Drawing.Size(310, 71);
			this.btnSimpleSearch.TabIndex = 2;
			this.btnSimpleSearch.textOffsetHeight = 12;
			this.btnSimpleSearch.UseVisualStyleBackColor = true;
			this.btnSimpleSearch.Click += new System.EventHandler(this.btnSimpleSearch_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 337F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(599, 618);
			this.tableLayoutPanel1.TabIndex = 6;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lblTargetNum);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.btnPurchase);
			this.panel2.Controls.Add(this.btnSimpleSearch);
			this.panel2.Location = new System.Drawing.Point(3, 402);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(591, 213);
			this.panel2.TabIndex = 7;
			// 
			// lblTargetNum
			// 
			this.lblTargetNum.AutoSize = true;
			this.lblTargetNum.Font = new System.Drawing.Font("MS UI Gothic", 12F);
			this.lblTargetNum.ForeColor = System.Drawing.Color.Blue;
			this.lblTargetNum.Location = new System.Drawing.Point(90, 7);
			this.lblTargetNum.Name = "lblTargetNum";
			this.lblTargetNum.Size = new System.Drawing.Size(32, 16);
			this.lblTargetNum.TabIndex = 6;
			this.lblTargetNum.Text = "000";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F);
			this.label1.Location = new System.Drawing.Point(4, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "対象件数：";
			// 
			// btnPurchase
			// 
			this.btnPurchase.ForeColor = System.Drawing.Color.White;
			this.btnPurchase.imgDisable = ((System.Drawing.Bitmap)(resources.GetObject("btnPurchase.imgDisable")));
			this.btnPurchase.imgMouseDown = ((System.Drawing.Bitmap)(resources.GetObject("btnPurchase.imgMouseDown")));
			this.btnPurchase.imgMouseOver = global::Views.Properties.Resources.btn_topPage04_kounyu_mouseover;
			this.btnPurchase.imgNormal = global::Views.Properties.Resources.btn_topPage04_kounyu_normal;
			this.btnPurchase.Location = new System.Drawing.Point(2, 140);
			this.btnPurchase.mouseOveredColor = System.Drawing.Color.FromArgb(233, 233, 101);
			this.btnPurchase.Name = "btnPurchase";
			this.btnPurchase.Size = new System.Drawing.Size(582, 57);
			this.btnPurchase.TabIndex = 8;
			this.btnPurchase.textOffsetHeight = 8;
			this.btnPurchase.UseVisualStyleBackColor = true;
			this.btnPurchase.Visible = false;
			this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rdbtnSearch);
			this.panel1.Controls.Add(this.rdbtnAll);
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(200, 56);
			this.panel1.TabIndex = 7;
			// 
			// rdbtnSearch
			// 
			this.rdbtnSearch.AutoSize = true;
			this.rdbtnSearch.Font = new System.Drawing.Font("MS UI Gothic", 12F);
			this.rdbtnSearch.Location = new System.Drawing.Point(2, 29);
			this.rdbtnSearch.Name = "rdbtnSearch";
			this.rdbtnSearch.Size = new System.Drawing.Size(170, 20);
			this.rdbtnSearch.TabIndex = 0;
			this.rdbtnSearch.TabStop = true;
			this.rdbtnSearch.Text = "条件を絞り込んで出力";
			this.rdbtnSearch.UseVisualStyleBackColor = true;
			this.rdbtnSearch.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
			// 
			// rdbtnAll
			// 
			this.rdbtnAll.AutoSize = true;
			this.rdbtnAll.Font = new System.Drawing.Font("MS UI Gothic", 12F);
			this.rdbtnAll.Location = new System.Drawing.Point(2, 3);
			this.rdbtnAll.Name = "rdbtnAll";
			this.rdbtnAll.Size = new System.Drawing.Size(123, 20);
			this.rdbtnAll.TabIndex = 0;
			this.rdbtnAll.TabStop = true;
			this.rdbtnAll.Text = "全データを出力";
			this.rdbtnAll.UseVisualStyleBackColor = true;
			this.rdbtnAll.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
			// 
			// LocalSearchPageView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "LocalSearchPageView";
			this.Size = new System.Drawing.Size(794, 624);
			this.Load += new System.EventHandler(this.LocalSearchView_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
