/*
 * Request for the Hellowork source: it chooses a getter singleton by dataType and, in getDataFunc,
 * passes its search properties to that getter, storing the result in gotData.
 */
using System;
using System.Collections.Generic;
using CommonTypes;
using Data;
using Utility;
using HtmlDocument;
using Views;
using System.Windows.Forms;

namespace DataGetter
{
	public class DataRequestHellowork : DataRequest
	{
		public override SourceWebSite targetSite
		{
			get { return SourceWebSite.Hellowork; }
		}

		protected override DataGetter usingGetter
		{
			get
			{
				// Industry and Job share the job getter; any other type throws.
				switch (dataType)
				{
					case DataType.CompanyInfo:
						return DataGetterForHellowork.instance;
					case DataType.Industry:
						return DataGetterForHelloworkJob.instance;
					case DataType.Job:
						return DataGetterForHelloworkJob.instance;
					default:
						throw new NotImplementedException(); // 実装漏れ
				}
			}
		}

		public DataRequestHellowork(IAgentMonitor monitor, IDataGetterPanel client, DataType type)
			: base(monitor, client, type) { }
		public WorkType workType { get; set; }
		public string salary { get; set; } // 全角でストリングに
		public string jobKndVal { get; set; }
		public string jobDetailVal { get; set; }
		public string industryVal { get; set; }
		public string industryDetailVal { get; set; }
		public string areaVal { get; set; }
		public bool fresh { get; set; }
		public string keyword { get; set; }
		public List<EmployType> employTypes { get; set; }

		protected override void getDataFunc()
		{
			switch (dataType)
			{
				case DataType.CompanyInfo:
					List<CompanyInfo> ret = null;
					// Because of the finally, gotData is set even if getData throws, to whatever
					// the out parameter held then, or null if it was never assigned.
					try
					{
						DataGetterForHellowork.instance.getData(
								workType,
								salary,
								jobKndVal,
								jobDetailVal,
								industryVal,
								industryDetailVal,
								areaVal,
								fresh,
								keyword,
								employTypes,
								out ret
						);
					}
					finally
					{
						gotData = ret;
					}
					break;

				case DataType.Industry:
					TreeNode retIndustry;
					// Industry and Job return a TreeNode instead of a list, so gotData holds a
					// different type depending on dataType.
					DataGetterForHelloworkJob.instance.getIndustry(out retIndustry);
					gotData = retIndustry;
					return;

				case DataType.Job:
					TreeNode retJob;
					DataGetterForHelloworkJob.instance.getJob(out retJob);
					gotData = retJob;
					return;

				default:
					// Reached only for a dataType with no case here; usingGetter would already
					// throw for it.
					throw new ArgumentException("想定外データタイプ");
			}
		}
	}
}
