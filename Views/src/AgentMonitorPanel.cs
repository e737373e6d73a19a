/*
 * Shows the progress of the shared DataGetAgent: a count of all remaining requests, a read-only
 * log, and one ProgressPanel for each source site whose worker thread is busy. Updates come in
 * through outputLog and the agent's finishingOneThread event, and both end in reflectAgentToUI,
 * which moves itself onto the UI thread with Invoke before it touches any control. m_progresses
 * keeps the per-site panels in step with the agent's busy threads, and m_endReported makes the
 * save-and-report step run once each time the agent goes idle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Data;
using System.Xml.Linq;
using CommonTypes;

namespace Views
{
    public partial class AgentMonitorPanel : SideViewBase,IAgentMonitor
    {
        /// <summary>
        /// The setter only ever raises the bar's maximum, so the value never passes it, except at
        /// zero, where the maximum drops to 1. For example, setting 10, then 4, then 0 leaves the
        /// maximum at 10, then still 10, then 1.
        /// </summary>
        public int allTaskNum
        {
            get
            {
                // Returns the bar's value, which is the last number set here.
                return barAllTaskNum.value;
            }
            set
            {
                if (barAllTaskNum.maximum < value)
                {
                    barAllTaskNum.maximum = value;
                }
                else if(value == 0)
                {
                    barAllTaskNum.maximum = 1;
                }
                barAllTaskNum.value = value;
                txtAllTaskNum.Text = value.ToString();
            }
        }

        /// <summary>
        /// One panel per site. Entries are added and removed only in reflectAgentToUI, on the UI
        /// thread.
        /// </summary>
        Dictionary<SourceWebSite, ProgressPanel> m_progresses;
        /// <summary>
        /// Set once the end of a run has been saved and reported. It is cleared as soon as any
        /// thread is busy again.
        /// </summary>
        private bool m_endReported;
        public AgentMonitorPanel()
        {
            InitializeComponent();
            m_progresses = new Dictionary<SourceWebSite,ProgressPanel>();
            
        }

        private void AgentMonitorPanel_Load(object sender, EventArgs e)
        {
            // Whatever thread raises this event, reflectAgentToUI switches to the UI thread by
            // itself.
            DataGetter.DataGetAgent.instance.finishingOneThread += (o, arg) =>
            {
                reflectAgentToUI();
            };
        }

        private void AgentMonitorPanel_SizeChanged(object sender, EventArgs e)
        {
            // Fixes the width to the cancel button's right edge plus four of its right margins.
            // For example, a right edge of 368 and a right margin of 3 give 380, so any resize
            // snaps back to that width.
            var minw = btnCancel.Right + btnCancel.Margin.Right*4;
            MinimumSize = new Size(minw, 0);
            Width = minw;
        }

        public void setProgress(SourceWebSite site,ProgressInfo info)
        {
            // The dictionary indexer throws KeyNotFoundException if the site has no panel, which
            // happens when its thread was not busy at the last refresh.
            m_progresses[site].setProgress(info);
        }

        public void outputLog(string text)
        {   
            // Invoke blocks the calling thread until the UI thread has run this method again with
            // the same text.
            if(InvokeRequired)
            {
                Invoke(new DelegateString(outputLog), text);   
                return;
            }

            // Appends the line, then moves the caret to the end so the newest line scrolls into
            // view. Rewriting the whole text each time lays out every line again, which on Mono
            // kept the UI thread too busy to paint while a collection ran.
            txtLog.AppendText(text + System.Environment.NewLine);
            txtLog.SelectionStart = this.txtLog.Text.Length;
            txtLog.ScrollToCaret();
            // Each log line also refreshes the counts and panels.
            reflectAgentToUI();
        }

        //ここから下は、UIスレッドとの同期が必要
        private void reflectAgentToUI()
        {
            if (InvokeRequired)
            {
                Invoke(new DelegateNoArg(reflectAgentToUI));
                return;
            }

            var agent = DataGetter.DataGetAgent.instance;
            // Goes through the allTaskNum setter, so the bar's maximum and the text box are
            // updated too.
            allTaskNum = agent.allTaskNum;

            // A busy site gets a panel, created on first sight, and its task count refreshed. An
            // idle site loses its panel, and disposing the panel also takes it out of
            // panelProgresses.
            foreach (SourceWebSite s in agent.targetSites)
            {
                var taskNum = agent.getThreadTaskNum(s);
                if(agent.isThreadBusy(s))
                {
                    if(m_progresses.ContainsKey(s) == false)
                    {
                        var p = new ProgressPanel(s);
                        m_progresses.Add(s,p);
                        panelProgresses.Controls.Add(p);

                    }
                    m_progresses[s].taskNum = taskNum;
                }
                else
                {
                    if(m_progresses.ContainsKey(s))
                    {
                        var temp = m_progresses[s];
                        m_progresses.Remove(s);
                        temp.Dispose();
                    }
                }

                // A panel is shown only while its site's current request belongs to this monitor.
                // When there is no current request, the panel keeps its previous visibility.
                if(m_progresses.ContainsKey(s))
                {
                    var req = agent.getThreadCurrentRequest(s);
                    if(req!=null)
                    {
                        if(req.agentMontior == this)
                        {
                            m_progresses[s].Visible = true;    
                        }
                        else
                        {
                            m_progresses[s].Visible = false;    
                        }
                        
                    }
                }
                
                
            }
            // Runs once each time the agent becomes idle, whether reached from outputLog or a thread finish.
            // It saves the data and sends the end report, then waits until a thread is busy again.
            if(agent.existBusyThread)
            {
                // Cleared here so the next transition to idle saves and reports again.
                m_endReported = false;
            }
            else if(m_endReported == false)
            {
                m_endReported = true;
                DataAPI.instance.saveData_CompanyInfos();
                DataAPI.instance.reportSender.sendReport(DataAPI.instance.userName,DataAPI.instance.userPass,ReportType.DataGetAllEnd, "全取得終了", MainData.instance.companyInfos.Count, false);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Asks the agent to cancel every thread. The panels are updated later, through the
            // agent's callbacks.
            DataGetter.DataGetAgent.instance.cancelAllThread();
        }
    }
}
