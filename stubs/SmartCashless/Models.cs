// Stand-in for SmartCashless's types (SmartDigit.SmartCashless.Sage.*): providers, period states, the profile contract, container and results, messages.
using System;
using System.Collections.Generic;
using SmartDigit.SmartCashless.Sage.Interfaces;

namespace SmartDigit.SmartCashless.Sage.Enums
{
    public static class Enums
    {
        public enum Provider
        {
            Undefined = 0,
            PaymentTerminal = 1
        }

        public enum TpaPeriodState
        {
            Undefined = 0,
            Open = 1,
            Close = 2
        }
    }
}

namespace SmartDigit.SmartCashless.Sage.Interfaces
{
    using SmartDigit.SmartCashless.Sage.Enums;

    /// <summary>A payment-terminal profile.</summary>
    public interface IProviderSettings
    {
        string ID { get; set; }
        string ProfileName { get; set; }
        Enums.Provider ProviderID { get; set; }
    }
}

namespace SmartDigit.SmartCashless.Sage.Models
{
    using SmartDigit.SmartCashless.Sage.Enums;

    /// <summary>The settings of a profile on the payment terminal.</summary>
    public class PaymentTerminalSettings : IProviderSettings
    {
        public string ID { get; set; } = Guid.NewGuid().ToString();
        public string ProfileName { get; set; }
        public Enums.Provider ProviderID { get; set; } = Enums.Provider.PaymentTerminal;
    }

    /// <summary>The profiles stored for the company.</summary>
    public class ProfileContainer
    {
        public List<IProviderSettings> Profiles { get; set; } = new List<IProviderSettings>();
    }

    public class PerformTransactionResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}

namespace SmartDigit.SmartCashless.Sage.Localization
{
    public static class Global
    {
        public static string ProfileNotFound => "Profile not found";
    }
}
