/*
 * Contracts used to pass search requests and results around. IDataRequest exposes a request's
 * monitor, data type, expressions, target site, fax and mail options and two tree nodes. IMainData
 * accepts result lists and reports how many were newly added.
 */
using System.Collections.Generic;
using CommonTypes;
using System.Windows.Forms;
using Utility;

namespace Data{
    public delegate void delegateNoArg();
    public interface IDataRequest
    {
        CommonTypes.IAgentMonitor agentMontior{get;}
        DataType dataType{get;}
        string reqExpression{get;}

        string fullReqExpression { get;}
        SourceWebSite targetSite{get;}
        bool optionFax{get;}
        bool optionMail{get;}
        TreeNode node1{get;}
        TreeNode node2 { get;}
    }
    public interface IMainData
    {
        void addData(List<CompanyInfo> data, out int newAddedDataNum, bool withCheck, IDataRequest req);
        void setAllDataFlag(bool flag);
    }
}
