/*
 * Holds the single in-memory list of company records and controls how new batches enter it. In
 * addData, a batch may first be enhanced through the enhance getter, then filtered by the
 * request's mail and fax options. Each record is then matched against the stored ones so that
 * duplicates merge instead of being added, and the rest are capped by per-source, trial and
 * overall quotas before being appended. A usage report follows, and its result becomes the stored
 * remaining quota. The instance stays null until init runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;

namespace Data {
    public class MainData : IMainData {
        //Singleton
        private static MainData m_instance = null;
        /// <summary>
        /// Starts as an empty lambda so it can be invoked without a null check when nothing has
        /// subscribed.
        /// </summary>
        public event delegateNoArg dataChanged = () => {};
        private List<CompanyInfo> m_companyInfos;
        /// <summary>
        /// Also the lock object for whole addData calls, so two batches are never enhanced,
        /// filtered and counted at the same time.
        /// </summary>
        private EnhanceDataGetter m_telFaxGetter;

        public static MainData instance {
            get { return m_instance; }
        }

        /// <summary>
        /// The getter returns the live list itself, which is also the object addData, clearData and
        /// setAllDataFlag lock on.
        /// </summary>
        public List<CompanyInfo> companyInfos {
            get {
                return m_companyInfos;
            }
            set {
                m_companyInfos = value;
                dataChanged();
            }
        }

        /// <summary>
        /// Evaluated lazily, so it reflects the list at enumeration time rather than when the
        /// property was read.
        /// </summary>
        public IEnumerable<CompanyInfo> flaggedCompanyInfos {
            get {
                foreach (CompanyInfo info in companyInfos) {
                    if (info.flag) yield return info;
                }
            }
        }

        /// <summary>
        /// Only the first call creates the instance, so later calls and their appDef are ignored.
        /// </summary>
        public static void init(Activation.AppDefinesBase appDef) {
            if (m_instance != null) return;
            m_instance = new MainData(appDef);
        }

        private MainData(Activation.AppDefinesBase appDef) {
            m_companyInfos = new List<CompanyInfo>();

            m_telFaxGetter = new EnhanceDataGetter(appDef.enhanceApiUrl);
        }

        /// <summary>
        /// newAddedDataNum counts records appended, not those merged into existing ones. withCheck
        /// turns on enhancement, quota limits and the DataGet report. req may be null, which skips
        /// the mail and fax filters and leaves the report's condition and site empty.
        /// </summary>
        public void addData(List<CompanyInfo> data, out int newAddedDataNum, bool withCheck, IDataRequest req) {
            // Taken before enhancement and filtering; this original batch size is what the report
            // sends as DataNum.
            int addedNum = data.Count;
            bool withUnique = true;

            if (data.Count == 0) {
                newAddedDataNum = 0;
                return;
            }

            int telNum = 0, urlNum = 0, mailNum = 0;

            lock (m_telFaxGetter) {
                // Any enhancement exception is swallowed, so the batch is still added without the
                // extra tel, URL or mail data.
                if (withCheck && DataAPI.instance.activationValues.withEnhance) {
                    try {
                        m_telFaxGetter.getEnhanceData(data, out telNum, out urlNum, out mailNum);
                        if (telNum > 0) DataAPI.instance.outputAgentMonitorLog("FAX増強機能により" + telNum + "件のFAX番号を増強");
                        if (mailNum > 0) DataAPI.instance.outputAgentMonitorLog("Mail増強機能により" + mailNum + "件のメールアドレスを増強");
                        if (urlNum > 0) DataAPI.instance.outputAgentMonitorLog("URL増強機能により" + urlNum + "件のURLを増強");
                    }
                    catch (Exception) { }
                }
                // Filtering runs after enhancement, so records whose mail or fax was just filled
                // in are kept.
                if (req != null && req.optionMail) data.RemoveAll(info => string.IsNullOrEmpty(info.mail));
                if (req != null && req.optionFax) data.RemoveAll(info => string.IsNullOrEmpty(info.fax));
                if (data.Count == 0) {
                    newAddedDataNum = 0;
                    return;
                }

                // Snapshot used to work out how many records this call appended, for the report.
                int previousDatanum = companyInfos.Count;

                int newDataNum = 0;

                if (withUnique)
                    newDataNum = getNewDataNum(data);
                else
                    newDataNum = data.Count;
                if (data.Count > 0) {
                    var mainSource = data[0].mainSource;
                    int gotDataNum = DataAPI.instance.activationValues.getGotNum(mainSource);
                    if (newDataNum > (DataAPI.instance.applicationSettings.getSettingLimitNum(mainSource) - gotDataNum)) {
                        newDataNum = DataAPI.instance.applicationSettings.getSettingLimitNum(mainSource) - gotDataNum;
                        if (newDataNum < 0) newDataNum = 0;
                    }
                    if (DataAPI.instance.activationValues.isTrial) {
                        int remainCanGetNum = DataAPI.instance.activationValues.remainAllowedGetNumOnTrial(mainSource);
                        if (newDataNum > remainCanGetNum) newDataNum = remainCanGetNum;
                    }
                }

                // Local copy of the overall quota, decremented once per appended record. A
                // negative value is never decremented and never equals zero, so it never stops
                // adding; with 2 left, the third new record and all after it are skipped.
                int remainGettableNum = DataAPI.instance.activationValues.remainGettableNum;

                lock (companyInfos) {
                    List<CompanyInfo> registData = new List<CompanyInfo>();
                    // Each incoming record is compared only with stored ones, not with others in
                    // the same batch. A match is merged into the stored record, so registData
                    // holds only unmatched records.
                    if (withUnique) {
                        foreach (CompanyInfo info in data) {
                            bool same = false;
                            foreach (CompanyInfo oldinfo in companyInfos) {
                                if (oldinfo.isSameCompany(info)) {
                                    oldinfo.merge(info);
                                    same = true;
                                    break;
                                }
                            }
                            if (!same) {
                                registData.Add(info);
                            }
                        }
                    }
                    else {
                        registData.AddRange(data);
                    }

                    bool isTrial = DataAPI.instance.activationValues.isTrial;
                    // Read once before the loop, so the trial cap counts only records added by
                    // this call: with 3 allowed, the loop breaks when newAddedDataNum reaches 3.
                    int remainAllowedOnTrial = DataAPI.instance.activationValues.remainAllowedGetNumOnTrial(data[0].mainSource);

                    newAddedDataNum = 0;
                    foreach (CompanyInfo info in registData) {
                        // Without checks, nothing is counted against quotas and setGotNum is not
                        // updated.
                        if (!withCheck) {
                            companyInfos.Add(info);
                            ++newAddedDataNum;
                        }
                        else {
                            // FreeMode appends without consuming per-source counts or the overall
                            // quota.
                            if (DataAPI.instance.activationValues.activateState == Activation.ActivationState.FreeMode) {
                                companyInfos.Add(info);
                                ++newAddedDataNum;
                                continue;
                            }
                            int gotNum = DataAPI.instance.activationValues.getGotNum(info.mainSource);
                            // continue rather than break, so the rest of registData is skipped
                            // silently once the quota hits zero.
                            if (remainGettableNum == 0) continue;
                            // break ends the whole loop, so later records are dropped even if they
                            // come from another source.
                            if (DataAPI.instance.applicationSettings.isOverLimit(info.mainSource, gotNum)) {
                                DataAPI.instance.outputAgentMonitorLog(EnumUtl.getDisplayName(info.mainSource) + "の取得データ数が設定されている上限数に達しました。");
                                break;
                            }
                            if (isTrial && remainAllowedOnTrial == newAddedDataNum) {
                                DataAPI.instance.outputAgentMonitorLog(EnumUtl.getDisplayName(info.mainSource) + "の取得データ数が無料版の上限数に達しました。");
                                break;
                            }

                            companyInfos.Add(info);
                            ++newAddedDataNum;
                            if (remainGettableNum > 0) --remainGettableNum;
                            // The count is stored per record, so the next getGotNum and
                            // isOverLimit see it.
                            DataAPI.instance.activationValues.setGotNum(info.mainSource, gotNum + 1);
                        }
                    }
                }

                // No report is sent in FreeMode or InvalidUser states.
                if (DataAPI.instance.activationValues.activateState == Activation.ActivationState.FreeMode
                    || DataAPI.instance.activationValues.activateState == Activation.ActivationState.InvalidUser) {
                }
                else {
                    if (withCheck) {
                        string rep_val = "データ取得: ";
                        string rep_cond = "";
                        string rep_site = "";
                        if (req != null) {
                            rep_val += req.fullReqExpression;
                            rep_cond = req.reqExpression;
                            rep_site = req.targetSite.ToString();
                        }

                        // Merges don't change the list size, so this counts only appended records.
                        int new_addedNum = companyInfos.Count - previousDatanum;
                        var customValues = new Dictionary<string, string> {
                            { "DataNum", addedNum.ToString() },
                            { "Condition", rep_cond },
                            { "SiteName", rep_site },
                        };
                        // The report's return value replaces the stored overall quota, overriding
                        // the locally decremented count.
                        int reportResult = DataAPI.instance.reportSender.sendReport(DataAPI.instance.userName, DataAPI.instance.userPass, ReportType.DataGet, rep_val, companyInfos.Count, new_addedNum, false, customValues);
                        DataAPI.instance.activationValues.remainGettableNum = reportResult;
                    }
                    else {
                        string rep_val = "データ追加(NoCheck)";
                        DataAPI.instance.reportSender.sendReport(DataAPI.instance.userName, DataAPI.instance.userPass, ReportType.None, rep_val, companyInfos.Count, false);

                    }
                }

            }
            // Raised after both locks are released, even when only merges happened, but not on the
            // early returns for an empty batch.
            dataChanged();
        }

        /// <summary>
        /// Appends without locking, matching, quotas or reporting.
        /// </summary>
        public void addDataWithNoCheck(List<CompanyInfo> data) {
            companyInfos.AddRange(data);
            dataChanged();
        }

        /// <summary>
        /// The count is read before clearing so the report can state how many records were removed.
        /// </summary>
        public void clearData() {
            int previousDataNum = companyInfos.Count;
            lock (companyInfos) {
                companyInfos.Clear();
                // Runs under the same lock as the clear, so no record is added between emptying
                // the list and resetting the max ID.
                CompanyInfo.resetMaxID();
                dataChanged();
            }
            DataAPI.instance.reportSender.sendReport(DataAPI.instance.userName, DataAPI.instance.userPass, ReportType.None, "Data cleared: " + previousDataNum, companyInfos.Count, true);
        }

        /// <summary>
        /// Changes flags in place and does not raise dataChanged.
        /// </summary>
        public void setAllDataFlag(bool flag) {
            lock (companyInfos) {
                foreach (CompanyInfo info in companyInfos) {
                    info.flag = flag;
                }
            }
        }

        /// <summary>
        /// Uses the same isSameCompany test as addData; for example, 5 incoming records with 2
        /// already stored gives 3.
        /// </summary>
        private int getNewDataNum(IList<CompanyInfo> data) {
            int newData = 0;
            lock (companyInfos) {
                foreach (CompanyInfo info in data) {
                    bool existSame = false;
                    foreach (CompanyInfo oldInfo in companyInfos) {
                        if (oldInfo.isSameCompany(info)) {
                            existSame = true;
                            break;
                        }
                    }
                    if (!existSame) ++newData;
                }
            }
            return newData;
        }
    }
}
