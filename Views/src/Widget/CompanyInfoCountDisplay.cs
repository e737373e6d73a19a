/*
 * Shows estimated company-record counts (total, phone, address, fax, email, web) and refreshes
 * them off the UI thread. Load builds a getter and a BackgroundWorker. updateCount stores the site
 * and conditions and starts the worker. DoWork swaps the count labels for spinners, calls sendData
 * until no newer parameters arrive, then redraws through updateDisplay on the UI thread. The count
 * fields and m_paramUpdated are shared between the UI thread and the worker, and updateCount needs
 * Load to have created m_worker first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using Utility;

using Data;

using CommonTypes;
using Views.Widget;


namespace Views.Widget
{
    public class CompanyInfoCountDisplay : UserControl
    {
        /// <summary>
        /// Designer left edges. kEmailLeft is the slot the web column moves into when the email
        /// column is hidden.
        /// </summary>
        readonly int kEmailLeft;
        readonly int kWebLeft;
        readonly int kLabel8Left;
        readonly int kLinkLabelLeft;

        /// <summary>
        /// Write-only. True restores designer positions and the normal background. False hides the
        /// email column, moves the web labels into its slot and shifts label8 and linkLabel1 40
        /// pixels left, so at designer size label8 goes from 321 to 281.
        /// </summary>
        public bool emailVisible
        {
            set
            {
                lblEmail.Visible = lblPureEmail.Visible = lblAddEmail.Visible = value;
                if (value)
                {
                    this.lblWeb.Left = kWebLeft;
                    this.lblAddWeb.Left = kWebLeft;
                    this.lblPureWeb.Left = kWebLeft;
                    this.label8.Left = kLabel8Left;
                    this.linkLabel1.Left = kLinkLabelLeft;
                    this.BackgroundImage = Properties.Resources.bk_companyInfoCountDisplay;
                    this.Controls.Add(this.picWait6);
                }
                else
                {
                    this.lblWeb.Left = kEmailLeft;
                    this.lblAddWeb.Left = kEmailLeft;
                    this.lblPureWeb.Left = kEmailLeft;
                    this.label8.Left = kLabel8Left - 40;
                    this.linkLabel1.Left = kLinkLabelLeft - 40;
                    this.BackgroundImage = Properties.Resources.bk_companyInfoCountDisplay_urizoex;
                    // picWait6 keeps its designer position beside the web column, so it is taken
                    // off the control when that column moves into the email slot. It stays in
                    // m_waitCursors.
                    this.Controls.Remove(this.picWait6);
                }
            }
        }
        public CompanyInfoCountDisplay()
        {
            InitializeComponent();
            // Starts as a success so the error notice stays hidden until a fetch fails.
            m_getSuccess = true;
            // Designer positions are captured before emailVisible can shift anything. Its setter
            // moves controls relative to these values.
            kEmailLeft = lblEmail.Left;
            kWebLeft = lblWeb.Left;
            kLabel8Left = label8.Left;
            kLinkLabelLeft = linkLabel1.Left;
            m_waitCursors = new List<PictureBox>() { picWait1, picWait2, picWait3, picWait4, picWait5, picWait6 };
            m_labels = new List<Label>() { lblCount, lblPureTel, lblPureAddress, lblPureFax, lblPureEmail, lblPureWeb, lblAddFax, lblAddEmail, lblAddWeb };
        }

        /// <summary>
        /// The display sits in a page at its designer's size, so its labels keep their designer
        /// places too (see MainViewBase.ScaleChildren).
        /// </summary>
        protected override bool ScaleChildren
        {
            get { return false; }
        }

        /// <summary>
        /// updateDisplay runs first, so the labels show zeros and the notice line before any fetch.
        /// In design mode or without a DataAPI instance, m_getter and m_worker stay null.
        /// </summary>
        void CompanyInfoCountDisplay_Load(object sender, EventArgs e)
        {
            updateDisplay();

            if (this.DesignMode)
                return;

            if (DataAPI.instance == null)
                return;

            // The getter and worker exist only at run time with a DataAPI instance. updateCount
            // depends on m_worker.
            m_getter = new CompanyInfoCountGetter(DataAPI.instance.appDefines.companyInfoCountApiUrl);
            m_worker = new BackgroundWorker();
            m_worker.DoWork += new DoWorkEventHandler(m_worker_DoWork);
            m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_worker_RunWorkerCompleted);
        }

        CompanyInfoCountGetter m_getter;
        BackgroundWorker m_worker;

        /// <summary>
        /// The latest request parameters. updateCount writes them on the UI thread and the worker
        /// reads them on its own thread.
        /// </summary>
        SourceWebSite m_site;
        IEnumerable<string> m_conditions1;
        IEnumerable<string> m_conditions2;

        /// <summary>
        /// Set by updateCount, cleared at the start of each DoWork iteration, and checked again by
        /// the completion handler.
        /// </summary>
        bool m_paramUpdated;

        /// <summary>
        /// Totals and pure counts, filled through sendData's out parameters. updateDisplay shows
        /// the difference between each total and its pure count as the added figure.
        /// </summary>
        int m_count;
        int m_fax;
        int m_email;
        int m_web;

        int m_pureTel;
        int m_pureAddress;
        int m_pureFax;
        int m_pureEmail;
        int m_pureWeb;

        /// <summary>
        /// Result of the last sendData call. It decides whether lblError or lblMessage is shown.
        /// </summary>
        bool m_getSuccess;

        /// <summary>
        /// The count labels and spinners share positions, so one list is always hidden while the
        /// other is shown.
        /// </summary>
        List<Label> m_labels;
        List<PictureBox> m_waitCursors;

        public void setZero()
        {
            // When m_count is already 0, nothing is reset or redrawn, so an error notice still
            // showing stays shown.
            if (m_count == 0 )
                return;

            m_count = m_fax = m_email = m_web = m_pureTel = m_pureAddress = m_pureFax = m_pureEmail = m_pureWeb = 0;
            m_getSuccess = true;
            updateDisplay();
        }

        public void updateCount(SourceWebSite site, IEnumerable<string> conditions1, IEnumerable<string> conditions2)
        {
            // A hidden control drops the request entirely: nothing is stored, so no fetch happens
            // later when it becomes visible.
            if (!this.Visible)
                return;

            m_site = site;
            m_conditions1 = conditions1;
            m_conditions2 = conditions2;

            m_paramUpdated = true;

            // While a fetch runs, only the fields above are replaced. The running loop or its
            // completion handler picks them up, so a second concurrent worker run is never started.
            if(!m_worker.IsBusy)
                m_worker.RunWorkerAsync();
        }

        /// <summary>
        /// Can be called from either thread. Invoke blocks the worker until the UI thread has
        /// redrawn, so the fields it reads are not changed by the worker during the redraw.
        /// </summary>
        void updateDisplay()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(updateDisplay));
                return;
            }
            // Phone and address labels show pure counts. The fax, email and web labels show the
            // totals, and the smaller added labels below them show the extra.
            lblCount.Text = TextUtl.convertNumericString(m_count);
            lblPureTel.Text = TextUtl.convertNumericString(m_pureTel);
            lblPureAddress.Text = TextUtl.convertNumericString(m_pureAddress);
            lblPureFax.Text = TextUtl.convertNumericString(m_fax);
            lblPureEmail.Text = TextUtl.convertNumericString(m_email);
            lblPureWeb.Text = TextUtl.convertNumericString(m_web);

            // The "added" figure is total minus pure. For example, m_fax 120 and m_pureFax 100
            // give "うち20件増強".
            lblAddFax.Text = "うち" + TextUtl.convertNumericString(m_fax - m_pureFax) + "件増強";
            lblAddEmail.Text = "うち" + TextUtl.convertNumericString(m_email - m_pureEmail) + "件増強";
            lblAddWeb.Text = "うち" + TextUtl.convertNumericString(m_web - m_pureWeb) + "件増強";

            // Reverses the first step of DoWork: counts are shown again and spinners hidden.
            foreach (var label in m_labels)
                label.Visible = true;

            foreach (var cursor in m_waitCursors)
                cursor.Visible = false;

            // Both notes sit at the same point (82,75), so exactly one of them is visible.
            lblError.Visible = !m_getSuccess;
            lblMessage.Visible = m_getSuccess;
        }

        void m_worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs off the UI thread, so label and spinner visibility must be marshalled.
            // Counts are hidden and spinners shown before the first request.
            this.Invoke(new Action(() =>
            {
                foreach (var label in m_labels)
                    label.Visible = false;

                foreach (var cursor in m_waitCursors)
                    cursor.Visible = true;
            }));

            // Loop until no new parameters arrive mid-fetch. Clearing the flag before sendData
            // means an updateCount call during the request sets it again and triggers one more
            // fetch with the latest site and conditions.
            do
            {
                m_paramUpdated = false;
                // C# requires sendData to assign every out argument before it returns normally, so
                // each iteration replaces all nine counts, even when it reports failure.
                m_getSuccess = m_getter.sendData(
                    m_site,
                    m_conditions1,
                    m_conditions2,
                    out m_count, out m_fax, out m_email, out m_web,
                    out m_pureTel, out m_pureAddress, out m_pureFax, out m_pureEmail, out m_pureWeb
                    );
            } while (m_paramUpdated);

            updateDisplay();

            // The report is sent after every completed fetch loop, whether or not it succeeded.
            DataAPI.instance.reportSender.sendReport_InfoCountShown(DataAPI.instance.userName, DataAPI.instance.userPass);
        }

        /// <summary>
        /// Handles an updateCount call that set the flag after the loop had exited but while IsBusy
        /// was still true, so updateCount could not start a run itself.
        /// </summary>
        void m_worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_paramUpdated && !m_worker.IsBusy)
                m_worker.RunWorkerAsync();
        }

        /// <summary>
        /// Opens the inquiry page built from baseUrl with the system's default handler.
        /// </summary>
        void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(DataAPI.instance.appDefines.baseUrl + "inquiry/show/crawl/1");
        }

        IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Child controls are disposed by base.Dispose through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for the 604×92 control. The spinners start hidden over the count
        /// positions, picWait6 sits beside the web column, lblError starts hidden, and the Load
        /// handler is attached at the end.
        /// </summary>
        void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.lblEmail = new Label();
            this.lblWeb = new Label();
            this.label7 = new Label();
            this.linkLabel1 = new LinkLabel();
            this.lblCount = new Label();
            this.lblPureTel = new Label();
            this.lblPureAddress = new Label();
            this.lblPureFax = new Label();
            this.lblPureEmail = new Label();
            this.lblPureWeb = new Label();
            this.lblAddFax = new Label();
            this.lblAddEmail = new Label();
            this.lblAddWeb = new Label();
            this.picWait1 = new PictureBox();
            this.picWait2 = new PictureBox();
            this.picWait3 = new PictureBox();
            this.picWait5 = new PictureBox();
            this.picWait4 = new PictureBox();
            this.picWait6 = new PictureBox();
            this.label8 = new Label();
            this.lblMessage = new Label();
            this.lblError = new Label();
            ((ISupportInitialize)(this.picWait1)).BeginInit();
            ((ISupportInitialize)(this.picWait2)).BeginInit();
            ((ISupportInitialize)(this.picWait3)).BeginInit();
            ((ISupportInitialize)(this.picWait5)).BeginInit();
            ((ISupportInitialize)(this.picWait4)).BeginInit();
            ((ISupportInitialize)(this.picWait6)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(127, 11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "収集件数";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(217, 19);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "電話番号";
            // 
            // label3
            // 
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(283, 19);
            this.label3.Name = "label3";
            this.label3.Size = new Size(80, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "住所";
            this.label3.TextAlign = ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(377, 19);
            this.label4.Name = "label4";
            this.label4.Size = new Size(51, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "FAX番号";
            // 
            // lblEmail
            // 
            this.lblEmail.BackColor = Color.Transparent;
            this.lblEmail.Location = new Point(442, 19);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new Size(80, 12);
            this.lblEmail.TabIndex = 1;
            this.lblEmail.Text = "メールアドレス";
            this.lblEmail.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblWeb
            // 
            this.lblWeb.BackColor = Color.Transparent;
            this.lblWeb.Location = new Point(524, 19);
            this.lblWeb.Name = "lblWeb";
            this.lblWeb.Size = new Size(80, 12);
            this.lblWeb.TabIndex = 1;
            this.lblWeb.Text = "URL";
            this.lblWeb.TextAlign = ContentAlignment.TopCenter;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label7.ForeColor = Color.White;
            this.label7.Location = new Point(6, 24);
            this.label7.Name = "label7";
            this.label7.Size = new Size(88, 24);
            this.label7.TabIndex = 1;
            this.label7.Text = "収集可能な\r\n想定データ件数";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = Color.Transparent;
            this.linkLabel1.Location = new Point(390, 3);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(95, 12);
            this.linkLabel1.TabIndex = 3;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "(データ増強とは？)";
            this.linkLabel1.UseMnemonic = false;
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lblCount
            // 
            this.lblCount.BackColor = Color.Transparent;
            this.lblCount.Location = new Point(115, 46);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new Size(80, 12);
            this.lblCount.TabIndex = 1;
            this.lblCount.Text = "データ件数";
            this.lblCount.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblPureTel
            // 
            this.lblPureTel.BackColor = Color.Transparent;
            this.lblPureTel.Location = new Point(202, 46);
            this.lblPureTel.Name = "lblPureTel";
            this.lblPureTel.Size = new Size(80, 12);
            this.lblPureTel.TabIndex = 1;
            this.lblPureTel.Text = "電話番号";
            this.lblPureTel.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblPureAddress
            // 
            this.lblPureAddress.BackColor = Color.Transparent;
            this.lblPureAddress.Location = new Point(283, 46);
            this.lblPureAddress.Name = "lblPureAddress";
            this.lblPureAddress.Size = new Size(80, 12);
            this.lblPureAddress.TabIndex = 1;
            this.lblPureAddress.Text = "住所";
            this.lblPureAddress.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblPureFax
            // 
            this.lblPureFax.BackColor = Color.Transparent;
            this.lblPureFax.Location = new Point(363, 38);
            this.lblPureFax.Name = "lblPureFax";
            this.lblPureFax.Size = new Size(80, 12);
            this.lblPureFax.TabIndex = 1;
            this.lblPureFax.Text = "FAX番号";
            this.lblPureFax.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblPureEmail
            // 
            this.lblPureEmail.BackColor = Color.Transparent;
            this.lblPureEmail.Location = new Point(443, 38);
            this.lblPureEmail.Name = "lblPureEmail";
            this.lblPureEmail.Size = new Size(80, 12);
            this.lblPureEmail.TabIndex = 1;
            this.lblPureEmail.Text = "メールアドレス";
            this.lblPureEmail.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblPureWeb
            // 
            this.lblPureWeb.BackColor = Color.Transparent;
            this.lblPureWeb.Location = new Point(524, 38);
            this.lblPureWeb.Name = "lblPureWeb";
            this.lblPureWeb.Size = new Size(80, 12);
            this.lblPureWeb.TabIndex = 1;
            this.lblPureWeb.Text = "URL";
            this.lblPureWeb.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblAddFax
            // 
            this.lblAddFax.BackColor = Color.Transparent;
            this.lblAddFax.Font = new Font("MS UI Gothic", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lblAddFax.Location = new Point(363, 57);
            this.lblAddFax.Name = "lblAddFax";
            this.lblAddFax.Size = new Size(80, 12);
            this.lblAddFax.TabIndex = 1;
            this.lblAddFax.Text = "FAX番号";
            this.lblAddFax.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblAddEmail
            // 
            this.lblAddEmail.BackColor = Color.Transparent;
            this.lblAddEmail.Font = new Font("MS UI Gothic", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lblAddEmail.Location = new Point(442, 57);
            this.lblAddEmail.Name = "lblAddEmail";
            this.lblAddEmail.Size = new Size(80, 12);
            this.lblAddEmail.TabIndex = 1;
            this.lblAddEmail.Text = "メールアドレス";
            this.lblAddEmail.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblAddWeb
            // 
            this.lblAddWeb.BackColor = Color.Transparent;
            this.lblAddWeb.Font = new Font("MS UI Gothic", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lblAddWeb.Location = new Point(524, 57);
            this.lblAddWeb.Name = "lblAddWeb";
            this.lblAddWeb.Size = new Size(80, 12);
            this.lblAddWeb.TabIndex = 1;
            this.lblAddWeb.Text = "URL";
            this.lblAddWeb.TextAlign = ContentAlignment.TopCenter;
            // 
            // picWait1
            // 
            this.picWait1.Image = Properties.Resources.wait_cursor;
            this.picWait1.Location = new Point(146, 44);
            this.picWait1.Name = "picWait1";
            this.picWait1.Size = new Size(16, 16);
            this.picWait1.TabIndex = 4;
            this.picWait1.TabStop = false;
            this.picWait1.Visible = false;
            // 
            // picWait2
            // 
            this.picWait2.Image = Properties.Resources.wait_cursor;
            this.picWait2.Location = new Point(233, 44);
            this.picWait2.Name = "picWait2";
            this.picWait2.Size = new Size(16, 16);
            this.picWait2.TabIndex = 4;
            this.picWait2.TabStop = false;
            this.picWait2.Visible = false;
            // 
            // picWait3
            // 
            this.picWait3.Image = Properties.Resources.wait_cursor;
            this.picWait3.Location = new Point(313, 44);
            this.picWait3.Name = "picWait3";
            this.picWait3.Size = new Size(16, 16);
            this.picWait3.TabIndex = 4;
            this.picWait3.TabStop = false;
            this.picWait3.Visible = false;
            // 
            // picWait5
            // 
            this.picWait5.Image = Properties.Resources.wait_cursor;
            this.picWait5.Location = new Point(474, 44);
            this.picWait5.Name = "picWait5";
            this.picWait5.Size = new Size(16, 16);
            this.picWait5.TabIndex = 4;
            this.picWait5.TabStop = false;
            this.picWait5.Visible = false;
            // 
            // picWait4
            // 
            this.picWait4.Image = Properties.Resources.wait_cursor;
            this.picWait4.Location = new Point(392, 44);
            this.picWait4.Name = "picWait4";
            this.picWait4.Size = new Size(16, 16);
            this.picWait4.TabIndex = 4;
            this.picWait4.TabStop = false;
            this.picWait4.Visible = false;
            // 
            // picWait6
            // 
            this.picWait6.Image = Properties.Resources.wait_cursor;
            this.picWait6.Location = new Point(553, 44);
            this.picWait6.Name = "picWait6";
            this.picWait6.Size = new Size(16, 16);
            this.picWait6.TabIndex = 4;
            this.picWait6.TabStop = false;
            this.picWait6.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.Location = new Point(321, 3);
            this.label8.Name = "label8";
            this.label8.Size = new Size(67, 12);
            this.label8.TabIndex = 1;
            this.label8.Text = "データの内訳";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = Color.Transparent;
            this.lblMessage.Location = new Point(82, 75);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(519, 12);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "※データ件数は過去弊社計測時の数値です。現在の収集件数とは異なる場合がございます。ご了承ください。";
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.BackColor = Color.Transparent;
            this.lblError.ForeColor = Color.Red;
            this.lblError.Location = new Point(82, 75);
            this.lblError.Name = "lblError";
            this.lblError.Size = new Size(376, 12);
            this.lblError.TabIndex = 1;
            this.lblError.Text = "※想定データ件数の取得に失敗しました。チェックの数を減らしてお試しください。";
            this.lblError.Visible = false;
            // 
            // CompanyInfoCountDisplay
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = Properties.Resources.bk_companyInfoCountDisplay;
            this.BackgroundImageLayout = ImageLayout.None;
            this.Controls.Add(this.picWait6);
            this.Controls.Add(this.picWait5);
            this.Controls.Add(this.picWait4);
            this.Controls.Add(this.picWait2);
            this.Controls.Add(this.picWait3);
            this.Controls.Add(this.picWait1);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.lblAddWeb);
            this.Controls.Add(this.lblPureWeb);
            this.Controls.Add(this.lblWeb);
            this.Controls.Add(this.lblAddEmail);
            this.Controls.Add(this.lblPureEmail);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.lblAddFax);
            this.Controls.Add(this.lblPureFax);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblPureAddress);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblPureTel);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.label1);
            this.Name = "CompanyInfoCountDisplay";
            this.Size = new Size(604, 92);
            this.Load += new EventHandler(this.CompanyInfoCountDisplay_Load);
            ((ISupportInitialize)(this.picWait1)).EndInit();
            ((ISupportInitialize)(this.picWait2)).EndInit();
            ((ISupportInitialize)(this.picWait3)).EndInit();
            ((ISupportInitialize)(this.picWait5)).EndInit();
            ((ISupportInitialize)(this.picWait4)).EndInit();
            ((ISupportInitialize)(this.picWait6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls created by InitializeComponent. The Left values of lblEmail, lblWeb, label8 and
        /// linkLabel1 are captured in the constructor for emailVisible.
        /// </summary>
        Label label1;
        Label label2;
        Label label3;
        Label label4;
        Label lblEmail;
        Label lblWeb;
        Label label7;
        LinkLabel linkLabel1;
        Label lblCount;
        Label lblPureTel;
        Label lblPureAddress;
        Label lblPureFax;
        Label lblPureEmail;
        Label lblPureWeb;
        Label lblAddFax;
        Label lblAddEmail;
        Label lblAddWeb;
        PictureBox picWait1;
        PictureBox picWait2;
        PictureBox picWait3;
        PictureBox picWait5;
        PictureBox picWait4;
        PictureBox picWait6;
        Label label8;
        Label lblMessage;
        Label lblError;
    }
}
