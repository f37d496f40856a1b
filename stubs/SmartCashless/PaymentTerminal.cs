// Stand-in for the payment terminal (TPA) that SmartCashless drives: a plain device that answers from the sign, amount,
// profile and workstation it is given, and refuses what a terminal refuses.
using System;
using System.Globalization;

namespace SmartDigit.SmartCashless.Sage.Devices
{
    using SmartDigit.SmartCashless.Sage.Enums;

    public class PaymentTerminal
    {
        /// <summary>A payment ("+") or a refund ("-") of the amount.</summary>
        public Tuple<bool, string> Transaction(string cashFlow, decimal amount, string profileName, string workstationID)
        {
            if (cashFlow != "+" && cashFlow != "-")
                return Tuple.Create(false, "Unknown operation '" + cashFlow + "'");
            if (amount <= 0)
                return Tuple.Create(false, "Invalid amount " + amount.ToString(CultureInfo.InvariantCulture));
            return Tuple.Create(true, (cashFlow == "+" ? "Payment" : "Refund") + " of " + amount.ToString("0.00", CultureInfo.InvariantCulture)
                + " approved on terminal '" + profileName + "', workstation " + workstationID);
        }

        /// <summary>Opens or closes the terminal's accounting period.</summary>
        public Tuple<bool, string> Period(Enums.TpaPeriodState state, string profileName, string workstationID)
        {
            if (state == Enums.TpaPeriodState.Undefined)
                return Tuple.Create(false, "No period operation given");
            return Tuple.Create(true, "Period " + (state == Enums.TpaPeriodState.Open ? "opened" : "closed")
                + " on terminal '" + profileName + "', workstation " + workstationID);
        }
    }
}
