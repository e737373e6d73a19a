/*
 * Merges duplicate company records, orders them by score and writes them as a quoted CSV table.
 * innerMergeInfoList folds each record into the first kept record it matches, and drops records
 * that lack a name or lack both tel and uniqueId. sortByScore sorts in place through
 * CompanyInfoComparer. outputInternalCSV writes a header from CompanyInfo's public properties,
 * then one row per record over that same property list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Data
{
    public class CompanyInfoUtl
    {
        /// <summary>
        /// Every record is compared with each record kept so far. The caller's variable is rebound
        /// to a new list, and the list passed in keeps its contents. Example: with A (name, tel),
        /// A2 (A.isSameCompany(A2) true) and B (name only), the result is [A merged with A2].
        /// </summary>
        public static void innerMergeInfoList(ref List<CompanyInfo> infos)
        {
            var countedMailCompanyInfo = new List<CompanyInfo>();
            for (int i = 0; i < infos.Count; i++)
            {
                CompanyInfo toCheck = infos[i];
                bool checkEnded = false;
                foreach (var counted in countedMailCompanyInfo)
                {
                    if (counted.isSameCompany(toCheck))
                    {
                        counted.merge(toCheck);
                        checkEnded = true;
                        break;
                    }
                }
                // This runs after the merge loop, so a record without a name or contact keys can
                // still merge into an earlier kept record; it is only kept from becoming a new
                // entry.
                if (string.IsNullOrEmpty(toCheck.name) || (string.IsNullOrEmpty(toCheck.tel) && string.IsNullOrEmpty(toCheck.uniqueId)))
                {
                    checkEnded = true;
                }
                if (checkEnded == false)
                {
                    countedMailCompanyInfo.Add(toCheck);
                }
            }
            infos = countedMailCompanyInfo;
        }
        public static void sortByScore(List<CompanyInfo> infos)
        {
            infos.Sort(new CompanyInfoComparer());
        }
        
        public static void outputInternalCSV(IEnumerable<CompanyInfo> infos, StreamWriter sw)
        {
            Type type = typeof(CompanyInfo);
            String item;
            foreach (PropertyInfo pi in type.GetProperties())
            {
                item = pi.Name;
                if (item == "url")
                {
                    item = "web";
                }
                else if (item == "mail")
                {
                    item = "email";
                }
                else if (item == "foundationDate")
                {
                    item = "foundation_date_str";
                }
                else if (item == "stock")
                {
                    item = "stock_str";
                }
                else if (item == "employeeNum")
                {
                    item = "employee_num_str";
                }
                else if (item == "mainsource")
                {
                    item = "site";
                }
                else
                {
                    item = item.ToLower();
                }
                // Each field, including the last, is followed by a comma.
                sw.Write("\"" + item + "\",");
            }
            sw.Write("\n");
            string itemValue;
            foreach (CompanyInfo info in infos)
            {
                foreach (PropertyInfo pi in type.GetProperties())
                {
                    itemValue = info.getPropertyValueStringByName(pi.Name);
                    sw.Write("\"" + itemValue + "\",");
                }
                sw.Write("\n");
            }
        }
    }
    public class CompanyInfoComparer : IComparer<CompanyInfo>
    {
        public int Compare(CompanyInfo x, CompanyInfo y)
        {
            // Negative when x scores higher, so higher scores sort first: x=5, y=3 returns -2.
            return y.score - x.score;
        }
    }
}
