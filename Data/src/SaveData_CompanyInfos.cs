/*
 * Exposes the singleton's company list as a data-contract member, so serializing saves MainData's
 * list and deserializing replaces it, ignoring a null list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace Data {
    [KnownType(typeof(TreeNode))]
    [DataContract]
    public class SaveData_CompanyInfos {
        [DataMember]
        public List<CompanyInfo> mainCompanyInfos {
            get {
                return MainData.instance.companyInfos;
            }
            set {
                if (value == null) return;
                MainData.instance.companyInfos = value;
            }
        }
    }
}
