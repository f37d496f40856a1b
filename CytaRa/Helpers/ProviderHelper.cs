/*
 * Reads the stored profiles setting as a string. When the engine is online it comes from the
 * SS_Systemsettings row named CytaRaProfilesSettings; when offline it comes from the offline
 * provider's generic settings under "CytaRa.Setups"/"Profile".
 */
using SmartFramework.Sage50c.Interfaces;

namespace CytaRa.Helpers
{
	public class ProviderHelper
	{
		private readonly ISmartApp _smartApp = null;

		#region Construtores

		/// <summary>
		/// Construtor de classes.
		/// </summary>
		/// <param name="smartApp">Interface de SmartApp.</param>
		public ProviderHelper(ISmartApp smartApp)
		{
			this._smartApp = smartApp;
		}

		#endregion

		public string ReadProfilesDataBase()
		{
			string result = string.Empty;

			if (this._smartApp.Engine.SystemSettings.Offline == false)
			{
				using (var dtOriginal = this._smartApp.SageControllers.Query.DynamicSqlQueryV2("SELECT * FROM SS_Systemsettings WHERE SettingName = 'CytaRaProfilesSettings'"))
				{
					// If several rows match, the loop leaves the value of the last one; with no
					// matching row the result stays an empty string.
					foreach (System.Data.DataRow row in dtOriginal.Rows)
					{
						result = row["SettingValue"].ToString();
					}
				}
			}
			else
			{
				result = this._smartApp.Engine.DSOCache.ConfGenericProvider.GetGenericSettingValue("CytaRa.Setups", "Profile", this._smartApp.Engine.DataManager.OfflineProvider);
			}

			return result;
		}
	}
}
