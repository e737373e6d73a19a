/*
 * Handles a data request for one site by choosing that site's singleton getters from dataType. A
 * CompanyInfo request passes str1 as the URL and str2 as the address label to the company getter.
 * An Industry request builds a TreeNode through the address getter. Either result ends up in
 * gotData.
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
  public class DataRequestDoda : DataRequest
  {
    public override SourceWebSite targetSite
    {
      get { return SourceWebSite.Doda; }
    }
 /// <summary>
 /// Mirrors the dispatch in getDataFunc. Any other DataType throws InvalidOperationException.
 /// </summary>
 protected override DataGetter usingGetter
    {
      get
      {
        switch (dataType)
        {
          case DataType.CompanyInfo:
            return DataGetterForDoda.instance;
          case DataType.Industry:
            return DataGetterForDodaAddress.instance;
          default:
            throw new System.InvalidOperationException();
        }
      }
    }

    public DataRequestDoda(IAgentMonitor monitor, IDataGetterPanel client, DataType type)
      : base(monitor, client, type)
    {
    }

    public DataRequestDoda(IDataGetterPanel client, DataType type, string url, string AddressName)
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
            DataGetterForDoda.instance.getData(url, addr,out ret);
          }
          finally
          {
            // Runs even when getData throws, so gotData gets ret's state at that point, or null if
            // it was never assigned.
            gotData = ret;
          }
        }
        break;
        case DataType.Industry:
        {
          TreeNode industryNode;
          DataGetterForDodaAddress.instance.getAddress(out industryNode);
          gotData = industryNode;
        }
        break;
        default:
          // Any other data type throws ArgumentException.
          throw new System.ArgumentException();
      }
    }
  }
}
