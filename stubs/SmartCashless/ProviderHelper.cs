// Stand-in for SmartCashless's ProviderHelper (SmartDigit.SmartCashless.Sage.Helpers): profiles kept as JSON in the Sage company's settings
// (online in SS_Systemsettings "SmartCashlessProfilesSettings", offline in the generic settings "SmartCashless.Setups"/"Profile");
// transactions and periods go to the payment terminal, whose receipt is printed when a printer is named.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using S50cData22;
using SmartDigit.SmartCashless.Sage.Devices;
using SmartDigit.SmartCashless.Sage.Interfaces;
using SmartDigit.SmartCashless.Sage.Localization;
using SmartDigit.SmartCashless.Sage.Models;
using SmartFramework.Core.Interfaces;
using SmartFramework.Core.Printers;

namespace SmartDigit.SmartCashless.Sage.Helpers
{
    using SmartDigit.SmartCashless.Sage.Enums;

    public class ProviderHelper
    {
        private const string SettingName = "SmartCashlessProfilesSettings", Section = "SmartCashless.Setups", Key = "Profile";

        private readonly ISmartApp _smartApp;
        private readonly PaymentTerminal _terminal = new PaymentTerminal();

        public ProviderHelper(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        private S50cBL22.SageEngine Engine => ((SmartFramework.Sage50c.Interfaces.ISmartApp)_smartApp).Engine;

        private DataProvider Provider(bool offline) => offline ? Engine.DataManager.OfflineProvider : Engine.DataManager.MainProvider;

        /// <summary>The settings of a profile of the given provider, read from its JSON; null for a provider without settings.</summary>
        public static IProviderSettings DeserializeSettings(Enums.Provider provider, string json)
        {
            switch (provider)
            {
                case Enums.Provider.PaymentTerminal:
                    var settings = JsonConvert.DeserializeObject<PaymentTerminalSettings>(json);
                    if (settings != null) settings.ProviderID = provider;
                    return settings;
                default:
                    return null;
            }
        }

        public ProfileContainer ReadProfilesDataBase(bool offline)
        {
            DataProvider provider = Provider(offline);
            SQLFormatter f = provider.SQLFormatter;
            string json = offline
                ? Engine.DSOCache.ConfGenericProvider.GetGenericSettingValue(Section, Key, provider)
                : provider.Query("SELECT SettingValue FROM SS_Systemsettings WHERE SettingName = " + f.SQLValue(SqlDataTypes.String, SettingName))
                    .Rows.Cast<System.Data.DataRow>().Select(r => r[0] as string).LastOrDefault();
            var container = new ProfileContainer();
            if (!string.IsNullOrEmpty(json))
                foreach (JObject profile in JObject.Parse(json)["Profiles"]?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                {
                    IProviderSettings settings = DeserializeSettings(profile["ProviderID"]?.ToObject<Enums.Provider>() ?? Enums.Provider.Undefined, profile.ToString());
                    if (settings != null) container.Profiles.Add(settings);
                }
            return container;
        }

        private void Write(ProfileContainer container, bool offline)
        {
            DataProvider provider = Provider(offline);
            SQLFormatter f = provider.SQLFormatter;
            string json = f.SQLValue(SqlDataTypes.String, JsonConvert.SerializeObject(container));
            if (offline)
                provider.Execute("DELETE FROM ConfGenericSettings WHERE Section = " + f.SQLValue(SqlDataTypes.String, Section) + " AND SettingKey = " + f.SQLValue(SqlDataTypes.String, Key)
                    + "; INSERT INTO ConfGenericSettings (Section, SettingKey, SettingValue) VALUES (" + f.SQLValue(SqlDataTypes.String, Section) + ", " + f.SQLValue(SqlDataTypes.String, Key) + ", " + json + ")");
            else
                provider.Execute("DELETE FROM SS_Systemsettings WHERE SettingName = " + f.SQLValue(SqlDataTypes.String, SettingName)
                    + "; INSERT INTO SS_Systemsettings (SettingName, SettingValue) VALUES (" + f.SQLValue(SqlDataTypes.String, SettingName) + ", " + json + ")");
        }

        /// <summary>Stores the profile under the name, replacing the one with the same name or ID.</summary>
        public bool SaveProvider(IProviderSettings settings, string profileName, bool offline)
        {
            ProfileContainer container = ReadProfilesDataBase(offline);
            container.Profiles.RemoveAll(p => p.ProfileName == profileName || p.ID == settings.ID);
            settings.ProfileName = profileName;
            container.Profiles.Add(settings);
            Write(container, offline);
            return true;
        }

        /// <summary>Removes the profile with that ID or name; false when there is none.</summary>
        public bool DeleteProvider(string profileIdOrName, bool offline)
        {
            ProfileContainer container = ReadProfilesDataBase(offline);
            if (container.Profiles.RemoveAll(p => p.ID == profileIdOrName || p.ProfileName == profileIdOrName) == 0)
                return false;
            Write(container, offline);
            return true;
        }

        /// <summary>A payment ("+") or refund ("-") on the profile's terminal.</summary>
        public PerformTransactionResult PerformTransaction(string cashFlow, decimal transactionAmount, IProviderSettings settings, string customData,
            string printer, string workstationID, bool offline)
        {
            Tuple<bool, string> answer = _terminal.Transaction(cashFlow, transactionAmount, settings.ProfileName, workstationID);
            PrintReceipt(answer, printer, customData);
            return new PerformTransactionResult { Success = answer.Item1, Message = answer.Item2 };
        }

        /// <summary>Opens or closes the period of the terminal of the profile with that ID or name.</summary>
        public Task<Tuple<bool, string>> PerformPeriod(Enums.TpaPeriodState state, string profileIdOrName, bool offline, string workstationID,
            string customData, string printer)
        {
            return Task.Run(() =>
            {
                IProviderSettings settings = ReadProfilesDataBase(offline).Profiles.Find(p => p.ID == profileIdOrName || p.ProfileName == profileIdOrName);
                if (settings == null)
                    return Tuple.Create(false, Global.ProfileNotFound);
                Tuple<bool, string> answer = _terminal.Period(state, settings.ProfileName, workstationID);
                PrintReceipt(answer, printer, customData);
                return answer;
            });
        }

        private void PrintReceipt(Tuple<bool, string> answer, string printer, string customData)
        {
            if (!answer.Item1 || string.IsNullOrEmpty(printer))
                return;
            string receipt = Path.Combine(Path.GetTempPath(), "receipt-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(receipt, answer.Item2 + Environment.NewLine + customData);
            new WindowsPrinter(_smartApp).Print(printer, receipt);
            File.Delete(receipt);
        }
    }
}
