/*
 * Keeps a saved, newest-first log of data-fetch runs, with the CSV exports that go with them. When
 * DataGetAgent finishes a thread that requested CompanyInfo, the handler takes the company records
 * sourced from that site out of MainData. It writes them to a uniquely named CSV and records a
 * DataGetLogForSpecialized entry. The log list is read lazily from a NetDataContractSerializer
 * file, written back after each change, and every change raises changedLogs. Each entry can copy
 * its CSV files to a path the caller chooses.
 */
using CommonTypes;
using Data;
using DataGetter;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Utility;

namespace DataGetLog {
    /// <summary>
    /// 通信ログA
    /// </summary>
    public class DataGetLogAPI {
        private EventHandler m_changedLogs;
        public event EventHandler changedLogs {
            add { m_changedLogs += value; }
            remove { m_changedLogs -= value; }
        }

        public string saveDataPath { get; set; }
        public string csvFolderPath { get; set; }

        private List<DataGetLogForSpecialized> m_results;
        public IList<DataGetLogForSpecialized> dataGetResults {
            // Wraps the lazily loaded list, so callers cannot modify it but still see entries
            // added later.
            get { return this.results.AsReadOnly(); }
        }
        protected List<DataGetLogForSpecialized> results {
            get {
                // Once loaded, the list is cached, so the file is read at most once per instance.
                if (m_results != null)
                    return m_results;
                try {
                    if (System.IO.File.Exists(this.saveDataPath)) {
                        using (System.IO.Stream stream = System.IO.File.OpenRead(this.saveDataPath)) {
                            m_results = (List<DataGetLogForSpecialized>)m_serializer.Deserialize(stream);
                        }
                    }
                }
                catch (Exception) {
                    // If deserialization throws, or the file is missing, the log starts as an
                    // empty list instead of failing.
                    m_results = null;
                }

                if (m_results == null) {
                    m_results = new List<DataGetLogForSpecialized>();
                }
                return m_results;
            }
        }

        protected System.Runtime.Serialization.NetDataContractSerializer m_serializer;

        protected object m_fileWriteLocker;

        /// <summary>
        /// Creates the CSV folder when it is missing and subscribes to the agent's per-thread
        /// completion event, so logging starts as soon as this object exists.
        /// </summary>
        public DataGetLogAPI(string filePath, string csvFolderPath) {
            m_fileWriteLocker = new object();

            this.saveDataPath = filePath;
            this.csvFolderPath = csvFolderPath;
            if(!System.IO.Directory.Exists(this.csvFolderPath)) {
                System.IO.Directory.CreateDirectory(this.csvFolderPath);
            }
            this.m_serializer = new System.Runtime.Serialization.NetDataContractSerializer();

            DataGetter.DataGetAgent.instance.finishingOneThread += new EventHandler<DataGetThreadEventArgs>(instance_finishingOneThread);
        }

        private void instance_finishingOneThread(object sender, DataGetThreadEventArgs e) {

            bool hasData = false;
            // Continues only if at least one request in the finished thread asked for CompanyInfo.
            foreach (DataRequest req in e.requests) {
                if (req.dataType == DataType.CompanyInfo) {
                    hasData = true;
                }
            }
            if (!hasData) {
                return;
            }

            List<CompanyInfo> targetData = new List<CompanyInfo>();
            // Collects the records whose sourceSites include the finishing site.
            foreach (CompanyInfo info in MainData.instance.companyInfos) {
                if (info.sourceSites.Contains(e.site)) {
                    targetData.Add(info);
                }
            }
            // The matched records are removed from the shared list while it is locked, so they are
            // exported here only once.
            lock (MainData.instance.companyInfos) {
                foreach (Data.CompanyInfo info in targetData) {
                    Data.MainData.instance.companyInfos.Remove(info);
                }
            }
            // If the site produced no matching records, no CSV or log entry is made.
            if (targetData.Count == 0) {
                return;
            }

            // Serializes the file-name choice and the log update across concurrently finishing
            // threads.
            lock (m_fileWriteLocker) {
                int num = 2;
                // The timestamp has minute resolution, so two runs in the same minute can collide;
                // the loop below then tries base_2.csv, base_3.csv and so on until a free name is
                // found.
                string csvSavePath = this.csvFolderPath + @"\Urizoデータリスト_" + e.site.ToString() + "_" + DateTime.Now.ToString("yyyyMMdd_HHmm");
                string csvSavePath2 = csvSavePath + ".csv";
                while (System.IO.File.Exists(csvSavePath2)) {
                    csvSavePath2 = csvSavePath + "_" + num + ".csv";
                    ++num;
                }
                Data.DataAPI.instance.saveCompanyInfosToCSV(csvSavePath2, targetData, new BasicWidget.ProgressDialogDummy(), 50000);

                // The CSV paths come from DataAPI.saveFilePaths as it stands after the save above.
                DataGetLogForSpecialized res = new DataGetLogForSpecialized(e.site, e.requests, targetData.Count, Data.DataAPI.instance.saveFilePaths.ToArray());
                this.@add(res);
            }
        }

        /// <summary>
        /// Inserts at index 0 to keep the newest entry first, rewrites the whole file, then
        /// notifies listeners with null event args.
        /// </summary>
        public void @add(DataGetLogForSpecialized r) {
            this.results.Insert(0, r);
            this.saveData();
            if (this.m_changedLogs != null) {
                this.m_changedLogs(this, null);
            }
        }
        public void clearAll() {
            // Recursively deletes every exported CSV, recreates the folder empty, then empties and
            // saves the log.
            System.IO.Directory.Delete(this.csvFolderPath, true);
            System.IO.Directory.CreateDirectory(this.csvFolderPath);
            this.results.Clear();
            this.saveData();
            if (this.m_changedLogs != null) {
                this.m_changedLogs(this, null);
            }
        }
        public void saveData() {
            // If the list was never loaded there is nothing to write, and the file is left
            // untouched; File.Create below truncates any existing file.
            if (this.m_results == null) {
                return;
            }
            using (System.IO.Stream stream = System.IO.File.Create(this.saveDataPath)) {
                this.m_serializer.Serialize(stream, this.results);
            }
        }
    }


    /// <summary>
    /// 通信ログA
    /// </summary>
    [DataContract]
    public class DataGetLogForSpecialized {
        /// <summary>
        /// WebサイトID
        /// </summary>
        [DataMember]
        public SourceWebSite site { get; private set; }

        /// <summary>
        /// This is not a DataMember, so it is computed for display and never serialized.
        /// </summary>
        public string siteName { get { return EnumUtl.getDisplayName(site); } }

        /// <summary>
        /// Webサイトリクエスト文字列1
        /// </summary>
        [DataMember]
        public string requestExpression1 { get; private set; }
        /// <summary>
        /// Webサイトリクエスト文字列2
        /// </summary>
        [DataMember]
        public string requestExpression2 { get; private set; }
        /// <summary>
        /// 取得データ数
        /// </summary>
        [DataMember]
        public int dataNum { get; private set; }
        /// <summary>
        /// 取得日時
        /// </summary>
        [DataMember]
        public DateTime dateTime { get; private set; }
        /// <summary>
        /// 保存先CSVパスリスト
        /// </summary>
        [DataMember]
        public string[] csvPaths { get; private set; }


        /// <summary>
        /// The timestamp is taken when the entry is created, not when the data was fetched.
        /// </summary>
        public DataGetLogForSpecialized(SourceWebSite s, IList<DataRequest> reqs, int dataNum, string[] csvPaths) {
            this.site = s;
            this.csvPaths = csvPaths;
            this.dateTime = DateTime.Now;
            this.dataNum = dataNum;

            //文字列化
            this.requestExpression1 = "";
            this.requestExpression2 = "";
            // A separator follows every value, so requests with str1 "a" and "b" give "a, b, ".
            foreach(DataRequest req in reqs) {
                this.requestExpression1 += req.str1 + ", ";
                this.requestExpression2 += req.str2 + ", ";
            }
        }

        public string[] saveLogToCSV(string path) {
            // With a single CSV, it is copied to path, overwriting any file already there.
            if(this.csvPaths.Length == 1) {
                System.IO.File.Copy(this.csvPaths[0], path, true);
                return new string[] { this.csvPaths[0] };
            }
            else if(this.csvPaths.Length > 1) {
                // With several CSVs, path is used as a pattern: "out.csv" with two files gives
                // out_0.csv and out_1.csv in the same folder. These copies do not overwrite, so an
                // existing target throws.
                List<string> p = new List<string>();
                string fileName = System.IO.Path.GetFileNameWithoutExtension(path);
                string ext = System.IO.Path.GetExtension(path);
                // GetDirectoryName returns null for a root path; the empty fallback makes Combine
                // yield a relative file name.
                string dir = System.IO.Path.GetDirectoryName(path) ?? "";
                for(int i = 0; i < this.csvPaths.Length; ++i) {
                    string f = System.IO.Path.Combine(dir, fileName + "_" + i + ext);
                    System.IO.File.Copy(this.csvPaths[i], f);
                    p.Add(f);
                }
                return p.ToArray();
            }
            // An entry with no CSV paths copies nothing and returns an empty array.
            return new string[0];
        }
    }
}
