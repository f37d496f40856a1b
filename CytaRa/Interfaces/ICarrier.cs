/*
 * Defines the contracts for shipping carriers and their providers. A carrier keeps lists of
 * authentications and accounts, while a provider works with one authentication and one account at
 * a time and offers connection tests, issuing an expedition and printing a file. Provider settings
 * are loaded from and saved as untyped objects, each tagged with a ShipType.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using CytaRa.Models;

namespace CytaRa.Interfaces
{
    public interface ICarrier
    {
        List<ICarrierAuthentication> Authentications { get; set; }
        List<ICarrierAccount> Accounts { get; set; }


    }
    public interface ICarrierAccount
    {
        int CarrierID { get; set; }
        int WorkstationID { get; set; }
        int HardwareID { get; set; }
        int PrintFileTypeID { get; set; }
        Bitmap Image { get; }
    }

    public interface ICarrierAuthentication
    {
        string CustomsDeclarationID { get; set; }
    }
    public interface IProvider
    {
        ShipType ShipType { get; set; }
        bool CanAttachDocuments { get; }
        bool CanAttachDocumentsSage { get; }
        bool CanSendEmails { get; }
        ICarrierAuthentication Authentication { get; set; }
        ICarrierAccount Account { get; set; }
        ExpeditionResponse TestConnection(SmartFramework.Core.Models.CompanyType company);
        Task<object> TestConnectionV2();

        ExpeditionResponse Issue(Expedition expeditionObj, SmartFramework.Core.Models.CompanyType company);
        ExpeditionResponse OnIssue(ExpeditionResponse expeditionResponse);
        bool Print(string fileName);
    }

    public interface IProviderSettings
    {
        ShipType ShipType { get; set; }
        void LoadSettings(object settings);
        object Save();
    }
    /// <summary>
    /// Aliases share numbers with their targets: Undefined equals None (0), Nacex equals NACEX (6)
    /// and Vasp equals VASP (7), so ToString on a shared value may give either name.
    /// </summary>
    public enum ShipType
    {
        None = 0,
        CTT = 1,
        ViaDireta = 3,
        UPS = 4,
        DHL = 5,
        NACEX = 6,
        VASP = 7,
        TNT = 8,
        DPDRest = 9,
        Torrestir = 10,
        DPDNetherlands = 11,
        FedexBenelux = 12,
        Undefined = None,
        Nacex = NACEX,
        Vasp = VASP
    }
}
