/*
 * Serializable snapshot of UI state: tree node data per site and data type, plus application
 * settings, with company records routed into the shared MainData instance. The per-site list
 * properties return null from their getters. Their setters, called while deserializing, turn
 * non-empty lists into TreeNodeSaveDeta entries appended to treeNodeDatas. Saving therefore
 * carries tree data only through treeNodeDatas and applicationSettings.
 */
using System.Collections.Generic;
using CommonTypes;
using Utility;
using System.Windows.Forms;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.Serialization;

namespace Data
{
    [DataContract]
    [KnownType(typeof(TreeNode))]
    public class SaveData_UI
    {
        /// <summary>
        /// Both backing fields can be null after deserialization, because the data contract
        /// serializer does not run constructors. The getters create empty instances on first read.
        /// </summary>
        private List<TreeNodeSaveDeta> m_treeNodeDatas;
        private ApplicationSettings m_applicationSettings;
        [DataMember]
        public List<TreeNodeSaveDeta> treeNodeDatas
        {
            get
            {
                if (m_treeNodeDatas == null)
                {
                    m_treeNodeDatas = new List<TreeNodeSaveDeta>();
                }
                return m_treeNodeDatas;
            }
            // Assigning replaces the whole list, which discards entries that the per-site setters
            // appended earlier on the same object. A null value is replaced by an empty list on
            // the next read.
            set { m_treeNodeDatas = value; }
        }
        [DataMember]
        public ApplicationSettings applicationSettings
        {
            get
            {
                if (m_applicationSettings == null)
                {
                    m_applicationSettings = new ApplicationSettings();
                }
                return m_applicationSettings;
            }
            // The setter is private, but the data contract serializer can still use it when
            // reading settings back.
            private set { m_applicationSettings = value; }
        }
        [DataMember]
        public List<TreeNodeData> itpIndustryNodeDatas//inside trend project
        {
            // Always null, so this property never supplies saved data; only its setter is used, to
            // import.
            get { return null; }
            set
            {
                // Null or empty lists are ignored, so a site with no nodes adds no entry.
                if ((value != null) && (value.Count > 0))
                {
                    // Tags the imported nodes with Itp and Industry. Each sibling setter below
                    // does the same with its own site and data type pair.
                    treeNodeDatas.Add(new TreeNodeSaveDeta(SourceWebSite.Itp, DataType.Industry, value));
                }
            }
        }
        [DataMember]
        public List<TreeNodeData> itpAddressNodeDatas//inside trend project
        {
            get { return null; }
            set
            {
                if ((value != null) && (value.Count > 0))
                {
                    treeNodeDatas.Add(new TreeNodeSaveDeta(SourceWebSite.Itp, DataType.Address, value));
                }
            }
        }
        [DataMember]
        public List<TreeNodeData> atHomeAddressNodeDatas//at home telephone
        {
            get { return null; }
            set
            {
                if ((value != null) && (value.Count > 0))
                {
                    treeNodeDatas.Add(new TreeNodeSaveDeta(SourceWebSite.AtHome, DataType.Address, value));
                }
            }
        }
        [DataMember]
        public List<TreeNodeData> helloworkIndustryNodeDatas//hellowork
        {
            get { return null; }
            set
            {
                if ((value != null) && (value.Count > 0))
                {
                    // Hellowork has two setters, Industry and Job, and each one yields its own
                    // entry.
                    treeNodeDatas.Add(new TreeNodeSaveDeta(SourceWebSite.Hellowork, DataType.Industry, value));
                }
            }
        }
        [DataMember]
        public List<TreeNodeData> helloworkJobNodeDatas//hellowork
        {
            get { return null; }
            set
            {
                if ((value != null) && (value.Count > 0))
                {
                    treeNodeDatas.Add(new TreeNodeSaveDeta(SourceWebSite.Hellowork, DataType.Job, value));
                }
            }
        }
        [DataMember]
        public List<TreeNodeData> rakutenGenreNodeDatas//rakuten
        {
            get { return null; }
            set
            {
                if ((value != null) && (value.Count > 0))
                {
                    treeNodeDatas.Add(new TreeNodeSaveDeta(SourceWebSite.Rakuten, DataType.Genre, value));
                }
            }
        }
        [DataMember]
        public List<TreeNodeData> townworkAddressNodeDatas//townwork
        {
            get { return null; }
            set
            {
                if ((value != null) && (value.Count > 0))
                {
                    treeNodeDatas.Add(new TreeNodeSaveDeta(SourceWebSite.Townwork, DataType.Address, value));
                }
            }
        }
        [DataMember]
        public List<TreeNodeData> gnaviAddressNodeDatas//gnavi
        {
            get { return null; }
            set
            {
                if ((value != null) && (value.Count > 0))
                {
                    treeNodeDatas.Add(new TreeNodeSaveDeta(SourceWebSite.Gnavi, DataType.Address, value));
                }
            }
        }
        [DataMember]
        public List<TreeNodeData> rakutenTravelAddressNodeDatas//rakutentravel
        {
            get { return null; }
            set
            {
                if ((value != null) && (value.Count > 0))
                {
                    treeNodeDatas.Add(new TreeNodeSaveDeta(SourceWebSite.RakutenTravel, DataType.Address, value));
                }
            }
        }
        [DataMember]
        public List<TreeNodeData> gooNetAddressNodeDatas//goonet
        {
            get { return null; }
            set
            {
                if ((value != null) && (value.Count > 0))
                {
                    treeNodeDatas.Add(new TreeNodeSaveDeta(SourceWebSite.GooNet, DataType.Address, value));
                }
            }
        }
        [DataMember]
        public List<TreeNodeData> FooMooAddressNodeDatas//foomoo
        {
            get { return null; }
            set
            {
                if ((value != null) && (value.Count > 0))
                {
                    // Each call appends one more entry; duplicates are not checked.
                    treeNodeDatas.Add(new TreeNodeSaveDeta(SourceWebSite.FooMoo, DataType.Address, value));
                }
            }
        }

        [DataMember]
        public List<CompanyInfo> mainCompanyInfos
        {
            // Company records are never written through this property.
            get { return null; }
            set
            {
                // A null or empty list leaves MainData's current records in place rather than
                // clearing them.
                if ((value != null) && (value.Count > 0))
                {
                    // Writes straight into the MainData singleton, so deserializing a SaveData_UI
                    // replaces the program-wide company list as a side effect.
                    MainData.instance.companyInfos = value;
                }
            }
        }

    }
}
