/*
 * Sends data requests to one worker per source site and passes the workers' start and finish
 * events on to subscribers. DataGetAgent exists only after init, and the constructor wires the
 * thread list's events to handlers that raise them again with the agent as sender. Company-info
 * requests pass a per-site limit check before they are queued. The query members read each site's
 * task count, current request and busy flag.
 */
using System;
using System.Collections.Generic;
using CommonTypes;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace DataGetter
{
    public class DataGetThreadEventArgs : EventArgs
    {
        public CommonTypes.SourceWebSite site { get; private set; }

        List<DataRequest> m_requests;
        /// <summary>
        /// AsReadOnly wraps the list passed to the constructor rather than copying it, so later
        /// changes to that list show through.
        /// </summary>
        public IList<DataRequest> requests { get { return (m_requests.AsReadOnly()); } }

        public DataGetThreadEventArgs(
            CommonTypes.SourceWebSite s,
            List<DataRequest> req)
        {
            site = s;
            m_requests = req;
        }
    }

    public class DataGetAgent
    {
        public event EventHandler<DataGetThreadEventArgs> startingOneThread;
        public event EventHandler<DataGetThreadEventArgs> finishingOneThread;

        // singleton pattern

        static DataGetAgent m_instance;
        /// <summary>
        /// Null until init runs; each init call builds a new agent, and subscribers of the previous
        /// one are not carried over.
        /// </summary>
        public static DataGetAgent instance { get { return (m_instance); } }
        
        // for exit by App.Current.exit

        public bool m_exit = false;

        // members

        private DataGetThreadList m_dataGetThreads;

        private IAgentMonitor m_agentMonitor;

        private DataGetAgent(
			IAgentMonitor monitor
			)
        {
            m_agentMonitor = monitor;
            m_dataGetThreads = new DataGetThreadList();
            m_dataGetThreads.finishingThread += new EventHandler<DataGetThreadEventArgs>(DataGetAgent_finishingThread);
            m_dataGetThreads.startingThread += new EventHandler<DataGetThreadEventArgs>(DataGetAgent_startingThread);
            return;
        }

        public static
            void init(IAgentMonitor monitor)
        {
            m_instance = new DataGetAgent(monitor);
            return;
        }

        void DataGetAgent_startingThread(object sender, DataGetThreadEventArgs e)
        {
            // An event with no subscribers is null, so it is raised only when someone is
            // listening.
            if (startingOneThread != null)
                startingOneThread(this, e);
            return;
        }

        void DataGetAgent_finishingThread(object sender, DataGetThreadEventArgs e)
        {
            if (finishingOneThread != null)
                finishingOneThread(this, e);
            return;
        }

        public bool enqueueDataRequest(DataRequest request)
        {            
            // Only company-info requests are checked against the limit and given the fax and mail
            // option flags; other data types are queued directly.
            if (request.dataType == CommonTypes.DataType.CompanyInfo)
            {
                if (Data.DataAPI.instance.isLimitGetNum(request.targetSite))
                {
                    // Shows a modal box on the calling thread and then returns false, so the
                    // request is never queued.
                    MessageBox.Show(Utility.EnumUtl.getDisplayName(request.targetSite) + "は取得限界数に達しています。プランの変更により取得限界数を増やすことができます。",
                        "取得限界",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return false;
                }

				request.optionFax = Data.DataAPI.instance.usingOptionFax;
				request.optionMail = Data.DataAPI.instance.usingOptionEmail;
            }

          
            // The indexer picks the worker that belongs to the request's site.
            m_dataGetThreads[request.targetSite].enqueueRequest(request);

            // Logged through the request's own monitor, not through m_agentMonitor.
            request.agentMontior.outputLog(
                Utility.EnumUtl.getDisplayName(request.targetSite) +
                "へのリクエスト(" + request.reqExpression + ")を追加"
                );
            return (true);
        }

        public void cancelAllThread()
        {

            foreach (CommonTypes.SourceWebSite targetSite in m_dataGetThreads.targetSites)
            {
                cancelThread(targetSite);
            }
            return;
        }

        public void cancelThread(CommonTypes.SourceWebSite site)
        {
            m_dataGetThreads[site].cancelRequest();
            return;
        }

        public void outputAgentMonitorLog(string text)
        {
            m_agentMonitor.outputLog(text);
        }

        public int allTaskNum
        {
            get
            {
                int taskNum = 0;
                // Sums pending tasks over all workers; workers holding 3 and 2 give 5.
                foreach (DataGetThread dataGetThread in m_dataGetThreads.threads)
                {
                    taskNum += dataGetThread.taskNum;
                }

                return taskNum;
            }
        }

        public bool existBusyThread
        {
            get
            {
                // Returns at the first busy worker without checking the rest.
                foreach (DataGetThread dataGetThread in m_dataGetThreads.threads)
                {
                    if (dataGetThread.IsBusy == true)
                        return true;
                }

                return false;
            }
        }
		
        public CommonTypes.SourceWebSite[] targetSites 
		{ 
			get{return(m_dataGetThreads.targetSites);} 
		}

        public int getThreadTaskNum(CommonTypes.SourceWebSite site)
        {
            return (m_dataGetThreads[site].taskNum);
        }

        public Data.IDataRequest getThreadCurrentRequest(CommonTypes.SourceWebSite site)
        {
            return (m_dataGetThreads[site].workingRequest);
        }

        public bool isThreadBusy(CommonTypes.SourceWebSite site)
        {
            return (m_dataGetThreads[site].IsBusy);
        }
    }
}
