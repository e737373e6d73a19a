/*
 * Keeps one DataGetThread per SourceWebSite, created on first access through the indexer. It
 * re-raises each thread's start and finish events through its own events, so a listener subscribes
 * once here for every site. threads and targetSites return array copies of the dictionary at the
 * moment of the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CommonTypes;
using Data;
using Utility;

namespace DataGetter
{
	/// <summary>
	/// DataGetThreadクラスのリストです
	/// </summary>
	internal class DataGetThreadList
	{
		/// <summary>
		/// Forwarded handlers receive the originating DataGetThread as sender, not this list.
		/// </summary>
		public event EventHandler<DataGetThreadEventArgs> startingThread;
		public event EventHandler<DataGetThreadEventArgs> finishingThread;

		private Dictionary<SourceWebSite, DataGetThread> m_threads;

		/// <summary>
		/// スレッドのリストを返します
		/// </summary>
		public DataGetThread[] threads
		{
			get { return m_threads.Values.ToArray<DataGetThread>(); }
		}

		/// <summary>
		/// 特定のサイトが処理対象のスレッドへの、インデックスアクセサです
		/// </summary>
		public DataGetThread this[SourceWebSite site]
		{
			get
			{
				if (!m_threads.ContainsKey(site))
				{
					// Creating and subscribing in one place wires each stored thread to the
					// forwarding handlers exactly once; merely reading the indexer for a new site
					// adds an entry.
					m_threads[site] = new DataGetThread(site);
					m_threads[site].finishingThread += new EventHandler<DataGetThreadEventArgs>(DataGetThreads_finishingThread);
					m_threads[site].startingThread += new EventHandler<DataGetThreadEventArgs>(DataGetThreads_startingThread);
				}
				return m_threads[site];
			}
		}

		public SourceWebSite[] targetSites
		{
			get { return m_threads.Keys.ToArray<SourceWebSite>(); }
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public DataGetThreadList()
		{
			m_threads = new Dictionary<SourceWebSite, DataGetThread>();
		}

		private void DataGetThreads_startingThread(object sender, DataGetThreadEventArgs e)
		{
			// With no subscribers the event is null, and the forward is skipped.
			if (startingThread != null)
			{
				startingThread(sender, e);
			}
		}

		private void DataGetThreads_finishingThread(object sender, DataGetThreadEventArgs e)
		{
			if (finishingThread != null)
			{
				finishingThread(sender, e);
			}
		}
	}
}
