namespace SmartAPI.Sage50c.SelfHost.Models
{
    public enum PerformTransactionRequestCashFlow
    {
        Plus = '+',
        Minus = '-'
    }
}
