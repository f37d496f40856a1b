using SmartFramework.Core.Models;
using CytaRa.Models;
using System.Threading.Tasks;

namespace CytaRa.Interfaces
{
    public interface IProvider
    {
        ShipType ShipType { get; set; }

        ICarrierAuthentication Authentication { get; set; }

        ICarrierAccount Account { get; set; }

        bool CanAttachDocuments { get; }

        bool CanAttachDocumentsSage { get; }

        bool CanSendEmails { get; }

        ExpeditionResponse Issue(Expedition package, CompanyType company);

        ExpeditionResponse OnIssue(ExpeditionResponse expeditionResponse);

        bool Print(string fileName);

        ExpeditionResponse TestConnection(CompanyType company);

        Task<object> TestConnectionV2();

    }
}
