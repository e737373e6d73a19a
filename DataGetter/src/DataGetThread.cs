/*
 * Runs queued data requests for one source site on a background worker, one at a time and in
 * arrival order. enqueueRequest marks a request active, queues it under a lock, and starts the
 * worker if it is idle, raising startingThread first. The worker drains the queue, fetching and
 * post-processing each request, then raises finishingThread with the requests it finished.
 * cancelRequest empties the queue and cancels the request in progress; the queue object itself is
 * the lock shared by both threads.
 */
using System;
using System.Collections.Generic;
using CommonTypes;

namespace DataGetter
{
    class DataGetThread:System.ComponentModel.BackgroundWorker
    {
        public event EventHandler<DataGetThreadEventArgs> startingThread;
        public event EventHandler<DataGetThreadEventArgs> finishingThread;

        CommonTypes.SourceWebSite m_targetSite;
        /// <summary>
        /// Requests completed in the current run. The list is cleared when each run starts, and
        /// this same instance is what finishingThread receives.
        /// </summary>
        List<DataRequest> m_finishedRequests;

        public int taskNum
        {
            get { return requestQueue.Count; }
        }

        public Queue<DataRequest> requestQueue
        {
            get;
            private set;
        }

        /// <summary>
        /// The request the worker is processing now, or null between requests; cancelRequest uses
        /// it to reach the request in progress.
        /// </summary>
        public DataRequest workingRequest
        {
            get;
            private set;
        }

        public DataGetThread(CommonTypes.SourceWebSite site)
        {
            m_targetSite = site;
            requestQueue = new Queue<DataRequest>();
            m_finishedRequests = new List<DataRequest>();
            this.DoWork += new System.ComponentModel.DoWorkEventHandler(DataGetThread_DoWork);
            this.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(DataGetThread_RunWorkerCompleted);
            this.WorkerSupportsCancellation = true;
            this.WorkerReportsProgress = true;
        }

        public void enqueueRequest(DataRequest request)
        {
            request.updateCotrolState(true);
            lock (requestQueue) requestQueue.Enqueue(request);
            // Only an idle worker is started; a running worker picks up the new request because it
            // rechecks the queue before it stops.
            if (!this.IsBusy)
            {
                if (startingThread != null)
                {
                    // Subscribers get a copy of the queue, so later dequeues by the worker do not
                    // change the list they hold.
                    startingThread(
                        this, 
                        new DataGetThreadEventArgs(
                            m_targetSite,
                            new List<DataRequest>(requestQueue)));
                }
                this.RunWorkerAsync();
            }
        }

        public void cancelRequest()
        {
            lock (requestQueue)
            {
                // Each dropped request is marked inactive, as DoWork does for finished requests,
                // because it will never run.
                while(requestQueue.Count > 0)
                {
                    DataRequest request = requestQueue.Dequeue();
                    request.updateCotrolState(false);
                }
            }

            if (workingRequest != null)
            {
                workingRequest.cancel();
            }
        }

        private void DataGetThread_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            m_finishedRequests.Clear();
            while (true)
            {
                lock (requestQueue)
                {
                    // The emptiness check and the dequeue share one lock, so a concurrent
                    // cancelRequest cannot empty the queue between them.
                    if (requestQueue.Count == 0) break;
                    workingRequest = requestQueue.Dequeue();
                }
                workingRequest.getData();
                if (workingRequest.gotData != null)
                {
                    // A failure in post-processing is logged and the loop goes on, so the
                    // remaining queued requests still run.
                    try
                    {
                        workingRequest.postGetData();
                    }
                    catch (Exception ex)
                    {
                        DataGetAgent.instance.outputAgentMonitorLog("後処理でエラー: " + ex.Message);
                    }
                }
                workingRequest.updateCotrolState(false);
                m_finishedRequests.Add(workingRequest);
                workingRequest = null;
            }
        }

        private void DataGetThread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (finishingThread != null)
            {
                finishingThread(
                    this,
                    new DataGetThreadEventArgs(
                        m_targetSite,
                        m_finishedRequests));
            }
        }
    }
}
