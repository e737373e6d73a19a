/*
 * Runs searches over the company records in MainData.instance.companyInfos and asks for the
 * results to be shown. The simple tab applies the fax, mail, URL, source-site and date filters
 * first, then requires every space-separated keyword to appear in some property. The detailed tab
 * chains the five SearchBar conditions in order. Both searches record the result in each record's
 * flag and send the whole list with a displayCompanyInfos command. Flags are set on the records
 * themselves, so each search overwrites the previous result, and pressing Return on the tab
 * control runs the search of the selected tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonTypes;
using System.Text.RegularExpressions;
using Data;
using Communication;

namespace Views
{
    /// <summary>
    /// Both searches share m_searchedInfos. Each search reassigns it from MainData before setting
    /// any flag, so no search depends on what an earlier one left behind.
    /// </summary>
    public class LocalSearchView : UserControl
    {
        private System.ComponentModel.IContainer components;
        private SearchBar searchBar1;
        private SearchBar searchBar2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private SearchBar searchBar3;
        private SearchBar searchBar4;
        private SearchBar searchBar5;
        private BasicWidget.SSButtonSizable btnDetailSearch;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private BasicWidget.SSButtonSizable btnSimpleSearch;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtSimpleKeyword;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chbxFax;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckedListBox chlistSourceSite;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.DateTimePicker dateStart;
        private System.Windows.Forms.DateTimePicker dateEnd;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chbxUrl;
        private System.Windows.Forms.CheckBox chbxMail;

        /// <summary>
        /// Holds the records of the last search, and each record's flag marks whether it matched.
        /// </summary>
        private List<CompanyInfo> m_searchedInfos; //検索された情報（検索結果がチェックされている）

        public LocalSearchView()
        {
            InitializeComponent();

            // Until the first search this stays an empty list. Each search replaces it with the
            // list returned by MainData.instance.companyInfos.
            this.m_searchedInfos = new List<CompanyInfo>();

            // The first bar has no previous condition, so its selector is hidden and fixed to and.
            searchBar1.setLogicEnable(false);
            searchBar1.logicType = LogicType.AND;

            // These defaults replace the companyName that InitializeComponent sets on every bar.
            searchBar1.targetProperty = SearchableProperty.name;
            searchBar2.targetProperty = SearchableProperty.comment;
            searchBar3.targetProperty = SearchableProperty.foundationDate;
            searchBar4.targetProperty = SearchableProperty.industry;
            searchBar5.targetProperty = SearchableProperty.address;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnDetailSearch = new BasicWidget.SSButtonSizable();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dateStart = new System.Windows.Forms.DateTimePicker();
            this.dateEnd = new System.Windows.Forms.DateTimePicker();
            this.chlistSourceSite = new System.Windows.Forms.CheckedListBox();
            this.chbxUrl = new System.Windows.Forms.CheckBox();
            this.chbxMail = new System.Windows.Forms.CheckBox();
            this.chbxFax = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSimpleSearch = new BasicWidget.SSButtonSizable();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSimpleKeyword = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.searchBar1 = new SearchBar();
            this.searchBar2 = new SearchBar();
            this.searchBar3 = new SearchBar();
            this.searchBar4 = new SearchBar();
            this.searchBar5 = new SearchBar();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.CausesValidation = false;
            this.label1.Location = new System.Drawing.Point(135, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "検索項目";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.CausesValidation = false;
            this.label3.Location = new System.Drawing.Point(266, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "キーワード";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.CausesValidation = false;
            this.label4.Location = new System.Drawing.Point(464, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "一致条件";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.CausesValidation = false;
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "検索方法";
            // 
            // btnDetailSearch
            // 
            this.btnDetailSearch.Location = new System.Drawing.Point(483, 218);
            this.btnDetailSearch.Name = "btnDetailSearch";
            this.btnDetailSearch.Size = new System.Drawing.Size(100, 30);
            this.btnDetailSearch.TabIndex = 5;
            this.btnDetailSearch.Text = "検索";
            this.btnDetailSearch.UseVisualStyleBackColor = true;
            this.btnDetailSearch.Click += new System.EventHandler(this.btnDetailSearch_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(612, 441);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControl1_KeyDown);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.textBox1);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.btnSimpleSearch);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.txtSimpleKeyword);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(604, 416);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "かんたん検索";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(26, 55);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(352, 17);
            this.textBox1.TabIndex = 5;
            this.textBox1.Text = "※全データを表示する場合は、キーワードに何も入れずに検索してください";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.dateStart);
            this.groupBox1.Controls.Add(this.dateEnd);
            this.groupBox1.Controls.Add(this.chlistSourceSite);
            this.groupBox1.Controls.Add(this.chbxUrl);
            this.groupBox1.Controls.Add(this.chbxMail);
            this.groupBox1.Controls.Add(this.chbxFax);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Location = new System.Drawing.Point(26, 84);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(329, 294);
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
            // dateStart
            // 
            this.dateStart.Checked = false;
            this.dateStart.Location = new System.Drawing.Point(6, 52);
            this.dateStart.Name = "dateStart";
            this.dateStart.ShowCheckBox = true;
            this.dateStart.Size = new System.Drawing.Size(124, 19);
            this.dateStart.TabIndex = 6;
            this.toolTip1.SetToolTip(this.dateStart, "日付で絞り込む場合は、日付ボックスにチェックを入れて日付を選択します。\r\n開始日と終了日どちらか片方のみの指定もできます。");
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
            // 
            // chlistSourceSite
            // 
            this.chlistSourceSite.FormattingEnabled = true;
            this.chlistSourceSite.Location = new System.Drawing.Point(6, 89);
            this.chlistSourceSite.Name = "chlistSourceSite";
            this.chlistSourceSite.Size = new System.Drawing.Size(188, 200);
            this.chlistSourceSite.TabIndex = 6;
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
            this.btnSimpleSearch.Location = new System.Drawing.Point(361, 348);
            this.btnSimpleSearch.Name = "btnSimpleSearch";
            this.btnSimpleSearch.Size = new System.Drawing.Size(100, 30);
            this.btnSimpleSearch.TabIndex = 2;
            this.btnSimpleSearch.Text = "検索";
            this.btnSimpleSearch.UseVisualStyleBackColor = true;
            this.btnSimpleSearch.Click += new System.EventHandler(this.btnSimpleSearch_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "キーワード";
            // 
            // txtSimpleKeyword
            // 
            this.txtSimpleKeyword.Location = new System.Drawing.Point(26, 30);
            this.txtSimpleKeyword.Name = "txtSimpleKeyword";
            this.txtSimpleKeyword.Size = new System.Drawing.Size(314, 19);
            this.txtSimpleKeyword.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.btnDetailSearch);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.searchBar1);
            this.tabPage2.Controls.Add(this.searchBar2);
            this.tabPage2.Controls.Add(this.searchBar3);
            this.tabPage2.Controls.Add(this.searchBar4);
            this.tabPage2.Controls.Add(this.searchBar5);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(604, 416);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "詳細検索";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // searchBar1
            // 
            this.searchBar1.compareType = CompareType.Contain;
            this.searchBar1.keyword = "";
            this.searchBar1.Location = new System.Drawing.Point(3, 18);
            this.searchBar1.logicType = LogicType.AND;
            this.searchBar1.Name = "searchBar1";
            this.searchBar1.Size = new System.Drawing.Size(581, 34);
            this.searchBar1.TabIndex = 0;
            this.searchBar1.targetProperty = SearchableProperty.name;
            // 
            // searchBar2
            // 
            this.searchBar2.compareType = CompareType.Contain;
            this.searchBar2.keyword = "";
            this.searchBar2.Location = new System.Drawing.Point(3, 58);
            this.searchBar2.logicType = LogicType.AND;
            this.searchBar2.Name = "searchBar2";
            this.searchBar2.Size = new System.Drawing.Size(581, 34);
            this.searchBar2.TabIndex = 1;
            this.searchBar2.targetProperty = SearchableProperty.name;
            // 
            // searchBar3
            // 
            this.searchBar3.compareType = CompareType.Contain;
            this.searchBar3.keyword = "";
            this.searchBar3.Location = new System.Drawing.Point(3, 98);
            this.searchBar3.logicType = LogicType.AND;
            this.searchBar3.Name = "searchBar3";
            this.searchBar3.Size = new System.Drawing.Size(581, 34);
            this.searchBar3.TabIndex = 2;
            this.searchBar3.targetProperty = SearchableProperty.name;
            // 
            // searchBar4
            // 
            this.searchBar4.compareType = CompareType.Contain;
            this.searchBar4.keyword = "";
            this.searchBar4.Location = new System.Drawing.Point(3, 138);
            this.searchBar4.logicType = LogicType.AND;
            this.searchBar4.Name = "searchBar4";
            this.searchBar4.Size = new System.Drawing.Size(581, 34);
            this.searchBar4.TabIndex = 3;
            this.searchBar4.targetProperty = SearchableProperty.name;
            // 
            // searchBar5
            // 
            this.searchBar5.compareType = CompareType.Contain;
            this.searchBar5.keyword = "";
            this.searchBar5.Location = new System.Drawing.Point(3, 178);
            this.searchBar5.logicType = LogicType.AND;
            this.searchBar5.Name = "searchBar5";
            this.searchBar5.Size = new System.Drawing.Size(581, 34);
            this.searchBar5.TabIndex = 4;
            this.searchBar5.targetProperty = SearchableProperty.name;
            // 
            // LocalSearchView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "LocalSearchView";
            this.Size = new System.Drawing.Size(612, 441);
            this.Load += new System.EventHandler(this.LocalSearchView_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
        }

        private void LocalSearchView_Load(object sender, EventArgs e)
        {
            // Cleared first so that a repeated Load does not list the sites twice.
            chlistSourceSite.Items.Clear();
            // Sites are listed in the order DataAPI.visibleSites yields them. The items are
            // SourceWebSite values, which btnSimpleSearch_Click relies on when it enumerates
            // CheckedItems as SourceWebSite.
            foreach (SourceWebSite site in DataAPI.visibleSites)
            {
                // none is not offered as a choice.
                if (site == SourceWebSite.Nothing) continue;
                chlistSourceSite.Items.Add(site);
            }
        }

        /// <summary>
        /// 検索が起動した際の処理
        /// </summary>
        private void btnDetailSearch_Click(object sender, EventArgs e)
        {
            // The list is read from MainData at each click, so records added since the last search
            // are included.
            this.m_searchedInfos = MainData.instance.companyInfos;
            foreach (CompanyInfo info in this.m_searchedInfos)
            {
                // Starting with every flag true lets the first and step narrow from the full set.
                info.flag = true; 
            }

            // Steps run top to bottom with no precedence, and each reads the flags the previous
            // one left. So "A and B or C" behaves as "(A and B) or C".
            searchOneStep(searchBar1);
            // Each later bar may be and or or, as set in its own selector, and applies to the
            // flags left by the bar above it.
            searchOneStep(searchBar2);
            searchOneStep(searchBar3);
            searchOneStep(searchBar4);
            searchOneStep(searchBar5);
            {
                // The full list goes out with flags set, not a filtered copy, so the receiver must
                // read the flags to know which records matched.
                Command cmd = new Command(CommandName.displayCompanyInfos);
                cmd.dataObj1 = this.m_searchedInfos;
                CommandPort.sendCommand(ref cmd);
            }
        }

        /// <summary>
        /// 一つの検索項目で検索を実施
        /// </summary>
        private void searchOneStep(SearchBar searchLogic)
        {
            // A bar with an empty keyword is skipped entirely, together with its and/or choice.
            if(string.IsNullOrEmpty(searchLogic.keyword))
            {
                return;
            }

            // This reads the list the caller has just loaded and reset. Calling it on its own
            // would combine with whatever flags the records already carry.
            foreach (CompanyInfo info in this.m_searchedInfos)
            {
                // An or step tests every record, and an and step tests only those still flagged. A
                // record dropped earlier can come back only through a later or step.
                if (searchLogic.logicType == LogicType.OR || (searchLogic.logicType == LogicType.AND && info.flag) )
                {
                    // Stays false only if the switch below finds no match. Every listed property
                    // and every compare type assigns it or throws.
                    bool isMatch = false;

                    switch (searchLogic.targetProperty)
                    {
                        case SearchableProperty.name:
                        case SearchableProperty.comment:
                        case SearchableProperty.foundationDate:
                        case SearchableProperty.address:
                        case SearchableProperty.tel:
                        case SearchableProperty.presidentName:
                        case SearchableProperty.fax:
                        case SearchableProperty.stock:
                        case SearchableProperty.industry:
                            {
                                // The enum member's name is the property name passed to
                                // getPropertyValueStringByName, so a renamed enum member would
                                // also need a matching name there.
                                string value = info.getPropertyValueStringByName(searchLogic.targetProperty.ToString());

                                switch (searchLogic.compareType)
                                {
                                    // string.Contains is ordinal and case-sensitive, so full-width
                                    // and half-width letters do not match each other.
                                    case CompareType.Contain: isMatch = value.Contains(searchLogic.keyword); break;
                                    case CompareType.NotContain: isMatch = ! value.Contains(searchLogic.keyword); break;
                                    // Fit is an exact, case-sensitive whole-value comparison. For
                                    // example, the keyword "東京" does not fit the value "東京都".
                                    case CompareType.Fit: isMatch = (value == searchLogic.keyword); break;
                            		default: throw new System.NotImplementedException();
                                }
                                break;
                            }
						// Any SearchableProperty not listed above throws. A new enum member needs
						// a case here before a bar can select it.
						default: throw new System.NotImplementedException();
                    }

                    // Example: bar1 is name contains "A" and keeps records 1 and 2. Bar2 is or,
                    // comment contains "B", and adds record 3. Bar3 is and, industry contains "C",
                    // tests only records 1 to 3, and clears those without "C".
                    if (searchLogic.logicType == LogicType.AND)
                    {
                        info.flag = isMatch;
                    }
                    else if (searchLogic.logicType == LogicType.OR )
                    {
                        // An or step only adds hits and never clears a flag.
                        info.flag = isMatch || info.flag;
                    }
                    else throw new System.NotImplementedException();
                }

            }

        }

        /// <summary>
        /// かんたん検索がクリックされた
        /// </summary>
        private void btnSimpleSearch_Click(object sender, EventArgs e)
        {
            // Full-width spaces become half-width so that both kinds separate keywords.
            // Consecutive spaces still give empty keywords, for example "東京  IT" gives "東京", "",
            // "IT", and an empty keyword matches any value.
            string strWord = txtSimpleKeyword.Text.Replace("　", " ");
            // The pattern is a single literal space, so this splits on each space as
            // string.Split(' ') would. A leading or trailing space yields an empty first or last
            // keyword.
            string[] keywords = Regex.Split(strWord, " ");
            
            this.m_searchedInfos = MainData.instance.companyInfos;
            foreach (CompanyInfo info in this.m_searchedInfos)
            {
                // The flag is reset per record before its filters run, so each record's result
                // depends only on the current inputs.
                info.flag = true;

                //メール、FAX、HPによる絞込みが必要な場合はここで処理
                if ((chbxFax.Checked == true) && (string.IsNullOrEmpty(info.fax) == true))
                {
                    // The fax, mail and URL checks only clear the flag, so together they require
                    // every checked field to be non-empty.
                    info.flag = false;
                }
                if ((chbxMail.Checked == true) && (string.IsNullOrEmpty(info.mail) == true))
                {
                    info.flag = false;
                }
                if ((chbxUrl.Checked == true) && (string.IsNullOrEmpty(info.url) == true))
                {
                    info.flag = false;
                }

                // Checked sites are alternatives: one matching source site is enough. With nothing
                // checked the site filter is off.
                if ((info.flag == true) && (chlistSourceSite.CheckedItems.Count > 0))
                {
                    info.flag = false;
                    // The loop does not stop at the first hit, but the result is the same because
                    // it only ever sets the flag to true.
                    foreach (SourceWebSite site in chlistSourceSite.CheckedItems)
                    {
                        if (info.sourceSites.Contains(site))
                        {
                            info.flag = true;
                        }
                    }
                }

                // The date and keyword stages run only while the flag is still true, which skips
                // work for records already excluded.
                if (info.flag == true)
                {
                    if (dateStart.Checked == true)
                    {
                        // Only the date part is compared and both bounds are inclusive. Either
                        // bound may be left unchecked.
                        if ((info.date.Date < dateStart.Value.Date))
                        {
                            info.flag = false;
                        }
                    }

                    if (dateEnd.Checked == true)
                    {
                        if ((info.date.Date > dateEnd.Value.Date))
                        {
                            info.flag = false;
                        }
                    }
                }

                if (info.flag == true)
                {
                    // Empty input splits to a single "". That skips the keyword filter, so every
                    // record passing the other filters stays flagged.
                    if ((keywords.Length != 1) || (keywords[0] != ""))
                    {
                        // The keyword search looks through every SearchableProperty name. This
                        // differs from the detailed search, which handles only the properties
                        // listed in its switch.
                        string[] targetpropertyNameArray = Enum.GetNames(typeof(SearchableProperty));
                        bool isallkeyMatch = false;
                        // Every keyword must appear in at least one property. "東京 IT" keeps a
                        // record with 東京 in its address and IT in its business content.
                        foreach (string keyword in keywords)
                        {
                            // The flag restarts at false for each keyword. It becomes true only
                            // when some property contains that keyword, and one missing keyword
                            // excludes the record.
                            isallkeyMatch = false;
                            foreach (string propertyName in targetpropertyNameArray)
                            {
                                string value = info.getPropertyValueStringByName(propertyName);

                                // An empty keyword, from consecutive spaces, is contained in every
                                // string, so it always counts as found.
                                if (value.Contains(keyword))
                                {
                                    isallkeyMatch = true;
                                    break;
                                }
                            }
                            if (isallkeyMatch == false)
                            {
                                info.flag = false;
                                break;
                            }
                        }
                    }
                }
            }

            {
                // The whole list is sent, not only the flagged records.
                Command cmd = new Command(CommandName.displayCompanyInfos);
                cmd.dataObj1 = this.m_searchedInfos;
                CommandPort.sendCommand(ref cmd);
            }
        }

        /// <summary>
        ///  タブ押下イベント
        /// </summary>
        private void tabControl1_KeyDown(object sender, KeyEventArgs e)
        {
            //リターンキー押下の場合
            if (e.KeyCode == Keys.Return)
            {
                // Index 0 is the simple tab and 1 the detailed tab. A new tab needs a case here,
                // or Return throws.
                switch (tabControl1.SelectedIndex)
                {
                    case 0:
                        // PerformClick runs the same Click handler as a mouse click, so Return and
                        // the button give the same result.
                        btnSimpleSearch.PerformClick();
                        break;

                    case 1:
                        // PerformClick has an effect only when the button can be clicked, so a
                        // disabled or hidden button ignores Return.
                        btnDetailSearch.PerformClick();
                        break;

                    default: throw new System.NotImplementedException();
                }
            }
        }
    }
}
