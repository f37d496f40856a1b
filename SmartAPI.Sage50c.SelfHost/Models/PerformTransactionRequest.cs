/*
 * Request body for a cashless transaction: profile, direction, amount, extra data and printer.
 */
namespace SmartAPI.Sage50c.SelfHost.Models
{
    public class PerformTransactionRequest
    {
        public string ProfileID { get; set; }
        public PerformTransactionRequestCashFlow CashFlow { get; set; }
        public decimal TransactionAmount { get; set; }
        public string CustomData { get; set; }
        public string Printer { get; set; }
    }

    /// <summary>
    /// Values are character codes, so casting back to char yields '+' or '-'.
    /// </summary>
    public enum PerformTransactionRequestCashFlow
    {
        Plus = '+',
        Minus = '-'
    }
}
