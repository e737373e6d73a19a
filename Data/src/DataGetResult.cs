/*
 * Records one data-fetch run: the site, the request expression, the number of records fetched and
 * how many were new, and the time of the run. The setters are private, so the values are fixed at
 * construction apart from deserialisation.
 */
using System;
using CommonTypes;
using System.Runtime.Serialization;

namespace Data
{
    [DataContract]
    public class DataGetResult
    {
        [DataMember]
        public SourceWebSite site { get; private set; }

        [DataMember]
        public string requestExpression { get; private set; }

        [DataMember]
        public int getDataNum { get; private set; }

        [DataMember]
        public int newDataNum { get; private set; }

        [DataMember]
        public DateTime time { get; private set; }

        public DataGetResult( SourceWebSite s, string exp, int getNum, int newNum )
        {
            site = s;
            requestExpression = exp;
            getDataNum = getNum;
            newDataNum = newNum;
            // Uses local time when the result is created, not the time the run started.
            time = DateTime.Now;
        }
    }
}
