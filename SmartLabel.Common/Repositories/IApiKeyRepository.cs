using System.Threading.Tasks;

using SmartLabelWeb.Models;

namespace SmartLabelWeb.Repositories
{
    /// <summary>
    /// Lookup of API keys by the token a client presents.
    /// </summary>
    public interface IApiKeyRepository
    {
        /// <summary>
        /// Gets the API key registered under the given token, or null when none is.
        /// </summary>
        Task<ApiKey?> GetApiKey(string apiKeyToken);
    }
}
