/*
 * Serves requests for one site by dispatching on dataType. CompanyInfo goes to the company
 * getter's getData with str1 as the URL and str2 as the address label. Industry goes to the
 * address getter, which returns a TreeNode. The result of either branch is stored in gotData for
 * the base class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CommonTypes;
using Data;
using Views;
using Utility;
using DataGetter;
 
namespace DataGetter
{
  public class DataRequestDomoNet : DataRequest
  {
    public override SourceWebSite targetSite
    {
      get { return SourceWebSite.DomoNet; }
    }
 /// <summary>
 /// Returns the getter matching dataType, following the same cases as getDataFunc. Any other type
 /// throws InvalidOperationException.
 /// </summary>
 protected override DataGetter usingGetter
    {
      get
      {
        switch (dataType)
        {
          case DataType.CompanyInfo:
            return DataGetterForDomoNet.instance;
          case DataType.Industry:
            return DataGetterForDomoNetAddress.instance;
          default:
            throw new System.InvalidOperationException();
        }
      }
    }

    public DataRequestDomoNet(IAgentMonitor monitor, IDataGetterPanel client, DataType type)
      : base(monitor, client, type)
    {
    }

    public DataRequestDomoNet(IDataGetterPanel client, DataType type, string url, string AddressName)
      : base(client, type, url, AddressName)
    {
    }

    protected override void getDataFunc()
    {
      switch (dataType)
      {
        case DataType.CompanyInfo:
        {
          IList<CompanyInfo> ret = null;
          try
          {
            string url = str1;
            string addr = str2;
            DataGetterForDomoNet.instance.getData(url, addr,out ret);
          }
          finally
          {
            // Assigned in finally, so even a failed fetch leaves gotData with ret's current value,
            // which is null if getData never set it.
            gotData = ret;
          }
        }
        break;
        case DataType.Industry:
        {
          TreeNode industryNode;
          DataGetterForDomoNetAddress.instance.getAddress(out industryNode);
          gotData = industryNode;
        }
        break;
        default:
          // Data types without a branch throw ArgumentException.
          throw new System.ArgumentException();
      }
    }
  }
}
