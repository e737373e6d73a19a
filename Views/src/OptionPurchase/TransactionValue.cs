namespace OptionPurchase
{
    /// <summary>
    /// FAX・メールオプションの購入内容
    /// </summary>
    public class TransactionValue
    {
        public string userName { get; set; }
        /// <summary>
        /// The fax and mail options are separate flags, so one purchase may carry either, both or
        /// neither.
        /// </summary>
        public bool optionFax { get; set; }
        public bool optionMail { get; set; }
    }
}
