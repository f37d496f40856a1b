// Stand-in for SmartFramework's application object (ISmartApp) that an add-in gets from the framework, with its settings store and SQL query controller.
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using NLog;
using S50cBL22;
using S50cData22;
using SmartFramework.Core.Models;
using SmartFramework.Sage50c.Controllers;

namespace SmartFramework.Core.Interfaces
{
    public interface ISmartApp
    {
        Logger Logger { get; }
        string _appName { get; }
        bool Debug { get; set; }
        List<License> License { get; }
        LocalSettings Settings { get; }
    }
}

namespace SmartFramework.Sage50c.Interfaces
{
    public interface ISmartApp : SmartFramework.Core.Interfaces.ISmartApp
    {
        SageEngine Engine { get; }
        string _connectionString { get; }
        SageControllers SageControllers { get; }
    }
}

namespace SmartFramework.Sage50c
{
    using SmartFramework.Sage50c.Interfaces;

    /// <summary>The application of one add-in running in the Sage 50c stand-in.</summary>
    public class SageSmartApp : ISmartApp
    {
        public SageSmartApp(SageEngine engine, string appName)
        {
            Engine = engine;
            _appName = appName;
            _connectionString = engine.ConnectionString;
            Logger = LogManager.GetLogger(appName);
            Settings = new LocalSettings(this);
            SageControllers = new SageControllers(this);
        }

        public Logger Logger { get; }
        public string _appName { get; }
        public bool Debug { get; set; }

        /// <summary>The licences the framework found for the company: the stand-in grants none.</summary>
        public List<License> License { get; } = new List<License>();

        public LocalSettings Settings { get; }
        public SageEngine Engine { get; }
        public string _connectionString { get; }
        public SageControllers SageControllers { get; }
    }

    /// <summary>The application the framework's host started.</summary>
    public static class Shared
    {
        public static ISmartApp SmartApp { get; set; }
    }
}

namespace SmartFramework.Core.Models
{
    using SmartFramework.Sage50c.Interfaces;

    /// <summary>
    /// The add-in's settings, kept as JSON in the company database: online in SS_Systemsettings under "&lt;app&gt;ProfilesSettings",
    /// offline in the generic settings under section "&lt;app&gt;.Setups", key "Profile".
    /// </summary>
    public class LocalSettings
    {
        private readonly ISmartApp _smartApp;

        public LocalSettings(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        private string SettingName => _smartApp._appName + "ProfilesSettings";
        private string Section => _smartApp._appName + ".Setups";
        private const string Key = "Profile";

        public T GetLocalSettings<T>()
        {
            string json;
            if (_smartApp.Engine.SystemSettings.Offline)
                json = _smartApp.Engine.DSOCache.ConfGenericProvider.GetGenericSettingValue(Section, Key, _smartApp.Engine.DataManager.OfflineProvider);
            else
            {
                DataProvider provider = _smartApp.Engine.DataManager.MainProvider;
                DataTable table = provider.Query("SELECT SettingValue FROM SS_Systemsettings WHERE SettingName = "
                    + provider.SQLFormatter.SQLValue(SqlDataTypes.String, SettingName));
                json = table.Rows.Count > 0 ? table.Rows[table.Rows.Count - 1][0] as string : null;
            }
            return string.IsNullOrEmpty(json) ? Activator.CreateInstance<T>() : JsonConvert.DeserializeObject<T>(json);
        }

        public void SetLocalSetttings(object settings)
        {
            string json = JsonConvert.SerializeObject(settings);
            bool offline = _smartApp.Engine.SystemSettings.Offline;
            DataProvider provider = offline ? _smartApp.Engine.DataManager.OfflineProvider : _smartApp.Engine.DataManager.MainProvider;
            SQLFormatter f = provider.SQLFormatter;
            if (offline)
                provider.Execute("DELETE FROM ConfGenericSettings WHERE Section = " + f.SQLValue(SqlDataTypes.String, Section) + " AND SettingKey = " + f.SQLValue(SqlDataTypes.String, Key)
                    + "; INSERT INTO ConfGenericSettings (Section, SettingKey, SettingValue) VALUES (" + f.SQLValue(SqlDataTypes.String, Section) + ", "
                    + f.SQLValue(SqlDataTypes.String, Key) + ", " + f.SQLValue(SqlDataTypes.String, json) + ")");
            else
                provider.Execute("DELETE FROM SS_Systemsettings WHERE SettingName = " + f.SQLValue(SqlDataTypes.String, SettingName)
                    + "; INSERT INTO SS_Systemsettings (SettingName, SettingValue) VALUES (" + f.SQLValue(SqlDataTypes.String, SettingName) + ", " + f.SQLValue(SqlDataTypes.String, json) + ")");
        }
    }
}

namespace SmartFramework.Sage50c.Controllers
{
    using SmartFramework.Sage50c.Interfaces;

    public class SageControllers
    {
        public SageControllers(ISmartApp smartApp)
        {
            Query = new QueryController(smartApp);
        }

        public QueryController Query { get; }
    }

    public class QueryController
    {
        private readonly ISmartApp _smartApp;

        public QueryController(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        /// <summary>Runs a query on the company database and returns its rows.</summary>
        public DataTable DynamicSqlQueryV2(string sql, int timeout = 30)
        {
            var table = new DataTable();
            using (var connection = new SageDbConnection(_smartApp._connectionString))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                command.CommandTimeout = timeout;
                using (var reader = command.ExecuteReader())
                {
                    table.Load(reader);
                }
            }
            return table;
        }
    }
}
