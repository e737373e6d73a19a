/*
 * Holds a purchase's user name and quantity, with the price looked up from a fixed table.
 */
using System.Collections.Generic;

namespace GettableNumPurchase
{
    public class TransactionValue
    {
        public string userName { get; set; }
        public int num { get; set; }
        /// <summary>
        /// Throws KeyNotFoundException unless num is 10000, 30000 or 50000; the default 10000 gives
        /// 10500.
        /// </summary>
        public int price { get {
            return prices[num];
        } }


        public static readonly Dictionary<int, int> prices;

        static TransactionValue()
        {
            prices = new Dictionary<int, int>() {
                { 10000, 10500 },
				{ 30000, 27000 },
                { 50000, 42000 }
            };
        }

        public TransactionValue() {
            num = 10000;
        }
    }
}
