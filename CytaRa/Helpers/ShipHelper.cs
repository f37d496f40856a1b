/*
 * Supports shipping work through two independent operations that share the ISmartApp given to the
 * constructor. PrintLabel finds the hardware row for the current workstation and a given hardware
 * ID, uses its Description as the printer name, and sends an existing file to that printer.
 * GetProviderToWork picks a carrier controller by the profile's ship type and fills it from the
 * profile's Carrier settings. Those settings are turned into the carrier's typed settings class,
 * either by deserializing a JObject or by a direct cast. The controller then takes the first
 * authentication entry and the account matching the current workstation.
 */
using System;
using System.IO;
using System.Linq;
using SmartFramework.Core.Utilities;
using SmartFramework.Sage50c.EF;
using SmartFramework.Sage50c.Interfaces;
using CytaRa.Interfaces;
using CytaRa.Models;
using CytaRa.Models.CTT;
using CytaRa.Models.DHL;
using CytaRa.Models.DPDRest;
using CytaRa.Models.Nacex;
using CytaRa.Models.Torrestir;
using CytaRa.Models.UPS;
using CytaRa.Models.Viadireta;
using CytaRa.Models.Vasp;
using CytaRa.Provider.CTT;
using CytaRa.Provider.DHL;
using CytaRa.Provider.DPDRest;
using CytaRa.Provider.Nacex;
using CytaRa.Provider.Torrestir;
using CytaRa.Provider.UPS;
using CytaRa.Provider.ViaDireta;
using CytaRa.Provider.Vasp;

namespace CytaRa.Helpers
{
	public class ShipHelper
	{
		/// <summary>
		/// Application context supplying the connection string, workstation info and logger, and
		/// passed on to each controller.
		/// </summary>
		private ISmartApp smartApp = null;

		#region Construtores

		/// <summary>
		/// Construtor de classes.
		/// </summary>
		/// <param name="smartApp">Interface de SmartApp.</param>
		public ShipHelper(ISmartApp smartApp)
		{
			this.smartApp = smartApp;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Returns true only when a printer name was found, the file exists and WindowsPrint.Print
		/// returned without throwing. Any exception is logged and yields false.
		/// </summary>
		public bool PrintLabel(int hardwareID, string fileName)
		{
			bool success = false;

			try
			{
				string printerName = string.Empty;

				// The connection is disposed right after the lookup, before any printing starts.
				using (DatabaseConnection cn = new DatabaseConnection(this.smartApp._connectionString))
				{
					// Matches on both the current workstation and the hardware ID. If several rows
					// match, the first is used; if none match, printerName stays empty and nothing
					// is printed.
					ConfWorkstationHardware prt = cn.ConfWorkstationHardwares.FirstOrDefault(w => w.WorkstationID == this.smartApp.Engine.SystemSettings.WorkstationInfo.WorkstationID && w.HardwareID == hardwareID);

					if (prt != null)
					{
						printerName = prt.Description;
					}
				}

				if (!string.IsNullOrEmpty(printerName))
				{
					// A missing file returns false without logging anything.
					if (File.Exists(fileName))
					{
						WindowsPrint.Print(printerName, fileName);
						success = true;
					}
				}
			}
			catch (Exception ex)
			{
				string msg = "{}" + ex.Message + Environment.NewLine
					+ (ex.InnerException != null ? ex.InnerException.Message : string.Empty) + Environment.NewLine
					+ ex.StackTrace + Environment.NewLine;

				this.smartApp.Logger.Error(msg);
			}

			return success;
		}

		/// <summary>
		/// Returns null when the profile is null or its ship type has no case below. With
		/// profile?.ShipType, a null profile gives a null switch value that matches no case.
		/// </summary>
		public IProvider GetProviderToWork(Profile<object> profile)
		{
			IProvider provider = null;

			switch (profile?.ShipType)
			{
				case ShipType.CTT:
					CTTCarrierSettings carrierSettingsCTT = null;

					// Carrier is typed as object. A JObject, as Json.NET produces for an
					// object-typed property, is rewritten to JSON with ToString and deserialized
					// into the typed settings. Any other value goes through an as cast, which
					// gives null when the type differs.
					if (profile.Carrier is Newtonsoft.Json.Linq.JObject)
					{
						carrierSettingsCTT = Newtonsoft.Json.JsonConvert.DeserializeObject<CTTCarrierSettings>(profile.Carrier.ToString());
					}
					else
					{
						carrierSettingsCTT = profile.Carrier as CTTCarrierSettings;
					}
					// Authentication is the first configured entry. Account is the first entry
					// whose WorkstationID equals the current workstation, or null when there is no
					// such entry.
					provider = new CTTController(this.smartApp)
					{
						Authentication = carrierSettingsCTT.Authentications.FirstOrDefault(),
						Account = carrierSettingsCTT.Accounts.Where(w => w.WorkstationID == this.smartApp.Engine.SystemSettings.WorkstationInfo.WorkstationID).FirstOrDefault()
					};
					break;
				// This case and the ones that follow repeat the CTT steps, each with its own
				// settings and controller types.
				case ShipType.DPDRest:
					DPDRestCarrierSettings carrierSettingsDPDRest = null;

					if (profile.Carrier is Newtonsoft.Json.Linq.JObject)
					{
						carrierSettingsDPDRest = Newtonsoft.Json.JsonConvert.DeserializeObject<DPDRestCarrierSettings>(profile.Carrier.ToString());
					}
					else
					{
						carrierSettingsDPDRest = profile.Carrier as DPDRestCarrierSettings;
					}
					provider = new DPDRestController(this.smartApp)
					{
						Authentication = carrierSettingsDPDRest.Authentications.FirstOrDefault(),
						Account = carrierSettingsDPDRest.Accounts.Where(w => w.WorkstationID == this.smartApp.Engine.SystemSettings.WorkstationInfo.WorkstationID).FirstOrDefault()
					};
					break;
				case ShipType.ViaDireta:
					ViaDiretaCarrierSettings carrierSettingsViaDireta = null;

					if (profile.Carrier is Newtonsoft.Json.Linq.JObject)
					{
						carrierSettingsViaDireta = Newtonsoft.Json.JsonConvert.DeserializeObject<ViaDiretaCarrierSettings>(profile.Carrier.ToString());
					}
					else
					{
						carrierSettingsViaDireta = profile.Carrier as ViaDiretaCarrierSettings;
					}

					provider = new ViaDiretaController(this.smartApp)
					{
						Authentication = carrierSettingsViaDireta.Authentications.FirstOrDefault(),
						Account = carrierSettingsViaDireta.Accounts.Where(w => w.WorkstationID == this.smartApp.Engine.SystemSettings.WorkstationInfo.WorkstationID).FirstOrDefault()
					};
					break;
				case ShipType.UPS:
					UPSCarrierSettings carrierSettingsUPS = null;

					if (profile.Carrier is Newtonsoft.Json.Linq.JObject)
					{
						carrierSettingsUPS = Newtonsoft.Json.JsonConvert.DeserializeObject<UPSCarrierSettings>(profile.Carrier.ToString());
					}
					else
					{
						carrierSettingsUPS = profile.Carrier as UPSCarrierSettings;
					}
					provider = new UPSController(this.smartApp)
					{
						Authentication = carrierSettingsUPS.Authentications.FirstOrDefault(),
						Account = carrierSettingsUPS.Accounts.Where(w => w.WorkstationID == this.smartApp.Engine.SystemSettings.WorkstationInfo.WorkstationID).FirstOrDefault()
					};
					break;
				case ShipType.DHL:
					DHLCarrierSettings carrierSettingsDHL = null;

					if (profile.Carrier is Newtonsoft.Json.Linq.JObject)
					{
						carrierSettingsDHL = Newtonsoft.Json.JsonConvert.DeserializeObject<DHLCarrierSettings>(profile.Carrier.ToString());
					}
					else
					{
						carrierSettingsDHL = profile.Carrier as DHLCarrierSettings;
					}
					provider = new DHLController(this.smartApp)
					{
						Authentication = carrierSettingsDHL.Authentications.FirstOrDefault(),
						Account = carrierSettingsDHL.Accounts.Where(w => w.WorkstationID == this.smartApp.Engine.SystemSettings.WorkstationInfo.WorkstationID).FirstOrDefault()
					};
					break;
				case ShipType.NACEX:
					NacexCarrierSettings carrierSettingsNacex = null;

					if (profile.Carrier is Newtonsoft.Json.Linq.JObject)
					{
						carrierSettingsNacex = Newtonsoft.Json.JsonConvert.DeserializeObject<NacexCarrierSettings>(profile.Carrier.ToString());
					}
					else
					{
						carrierSettingsNacex = profile.Carrier as NacexCarrierSettings;
					}

					provider = new NacexController(this.smartApp)
					{
						Authentication = carrierSettingsNacex.Authentications.FirstOrDefault(),
						Account = carrierSettingsNacex.Accounts.Where(w => w.WorkstationID == this.smartApp.Engine.SystemSettings.WorkstationInfo.WorkstationID).FirstOrDefault()
					};
					break;
				case ShipType.VASP:
					VaspCarrierSettings carrierSettingsVasp = null;

					if (profile.Carrier is Newtonsoft.Json.Linq.JObject)
					{
						carrierSettingsVasp = Newtonsoft.Json.JsonConvert.DeserializeObject<VaspCarrierSettings>(profile.Carrier.ToString());
					}
					else
					{
						carrierSettingsVasp = profile.Carrier as VaspCarrierSettings;
					}

					provider = new VaspController(this.smartApp)
					{
						Authentication = carrierSettingsVasp.Authentications.FirstOrDefault(),
						Account = carrierSettingsVasp.Accounts.Where(w => w.WorkstationID == this.smartApp.Engine.SystemSettings.WorkstationInfo.WorkstationID).FirstOrDefault()
					};
					break;
				case ShipType.Torrestir:
					TorrestirCarrierSettings carrierSettingsTorrestir = null;

					if (profile.Carrier is Newtonsoft.Json.Linq.JObject)
					{
						carrierSettingsTorrestir = Newtonsoft.Json.JsonConvert.DeserializeObject<TorrestirCarrierSettings>(profile.Carrier.ToString());
					}
					else
					{
						carrierSettingsTorrestir = profile.Carrier as TorrestirCarrierSettings;
					}

					provider = new TorrestirController(this.smartApp)
					{
						Authentication = carrierSettingsTorrestir.Authentications.FirstOrDefault(),
						Account = carrierSettingsTorrestir.Accounts.Where(w => w.WorkstationID == this.smartApp.Engine.SystemSettings.WorkstationInfo.WorkstationID).FirstOrDefault()
					};
					break;
				// The TNT types are written with their full namespaces because no using directive
				// imports them.
				case ShipType.TNT:
					CytaRa.Models.TNT.TNTCarrierSettings carrierSettingsTNT = null;

					if (profile.Carrier is Newtonsoft.Json.Linq.JObject)
					{
						carrierSettingsTNT = Newtonsoft.Json.JsonConvert.DeserializeObject<CytaRa.Models.TNT.TNTCarrierSettings>(profile.Carrier.ToString());
					}
					else
					{
						carrierSettingsTNT = profile.Carrier as CytaRa.Models.TNT.TNTCarrierSettings;
					}

					provider = new CytaRa.Provider.TNT.TNTController(this.smartApp)
					{
						Authentication = carrierSettingsTNT.Authentications.FirstOrDefault(),
						Account = carrierSettingsTNT.Accounts.Where(w => w.WorkstationID == this.smartApp.Engine.SystemSettings.WorkstationInfo.WorkstationID).FirstOrDefault()
					};
					break;
			}

			// At most one case assigns provider, so callers receive either that controller or
			// null.
			return provider;
		}
		#endregion
	}
}
