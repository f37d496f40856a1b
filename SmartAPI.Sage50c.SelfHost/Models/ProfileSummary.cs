/*
 * Plain settable pair of two strings, ID and Name.
 */
namespace SmartAPI.Sage50c.SelfHost.Models
{
    public class ProfileSummary
    {
        public string ID { get; set; }
        public string Name { get; set; }
    }
}
