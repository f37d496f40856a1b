/*
 * Holds a fixed table from integer ids to the English strings the Torrestir provider uses for
 * request pieces, error texts and log lines, and exposes it through one accessor. The static
 * initializer fills the dictionary once, on first use of the class, and after that it is only
 * read, so all callers share one instance without locking. The ids are arbitrary keys, not
 * positions or offsets, and a lookup must use an id that appears in the table. Several texts are
 * composite format strings whose placeholders the caller fills.
 */
using System.Collections.Generic;

namespace CytaRa.Provider.Torrestir
{
    /// <summary>
    /// String table of the Torrestir controller: the texts it logs and the constant parts of its requests, by position in the table.
    /// </summary>
    internal static class TorrestirTexts
    {
        /// <summary>
        /// Keys must stay unique. The collection initializer calls Add for each entry, and a
        /// repeated key throws during static initialization, which makes every later use of the
        /// class fail with a TypeInitializationException. Values may repeat, as "; " does under two
        /// ids.
        /// </summary>
        private static readonly Dictionary<int, string> _texts = new Dictionary<int, string>
        {
            // Requests
            { 39972, "?client=" },
            { 39989, "&user=" },
            { 633, "&password=" },
            { 40172, "GET" },
            { 695, "POST" },
            { 1002, "Authorization" },
            { 1029, "Bearer " },
            { 1127, "application/json" },
            { 1258, "@@TrackingCode@@" },
            { 1291, "{0}{1}{2}-{3}.{4}" },
            { 1401, "zpl" },
            { 1859, " " },
            { 2039, "-" },
            { 8917, "^[A-Za-z]{2}" },
            { 7366, "Manifest_" },
            { 7385, ".pdf" },
            { 10544, "Authentication with Torrestir failed." },
            { 7541, "Manifest returned no error message." },
            { 7663, "Manifest error: " },
            { 7749, "Error creating manifest: " },
            { 11070, "Error in shipment: " },

            // Values shown in the log
            { 3817, "NULL" },
            { 3826, "; " },
            { 10246, "; " },
            { 8277, "********" },
            { 8294, "<empty>" },
            { 9611, "false" },
            { 9622, "true" },
            { 9944, "<no value>" },
            { 40405, "<received>" },
            { 11297, "none" },

            // Authentication
            { 39739, "---------- Torrestir: authentication start ----------" },
            { 3532, "Authentication URL: " },
            { 39844, "Account: {0}" },
            { 39869, "User: " },
            { 39882, "Password: " },
            { 39903, "Building the authentication query" },
            { 40002, "Authentication query: " },
            { 40067, "Sending the authentication request" },
            { 40179, "Authentication took {0} ms." },
            { 40246, "Authentication returned: {0}" },
            { 40305, "Authentication message: " },
            { 40356, "Authentication role: " },
            { 40426, "Session token: " },
            { 40459, "Authentication answer: " },
            { 40504, "Authentication gave no answer." },
            { 40549, "Authenticated: session token and role received." },
            { 40699, "Authentication failed." },
            { 40839, "Authentication answer ok: {0}, role: {1}, token: {2}" },
            { 40924, "---------- Torrestir: authentication end ----------" },
            { 41025, "---------- Torrestir: authentication error ----------" },
            { 41138, "Inner exception message: " },
            { 41171, "---------- Torrestir: authentication error end ----------" },

            // Manifest
            { 7175, "---------- Torrestir: manifest start ----------" },
            { 7282, "Manifest request: " },
            { 7329, "Manifest answer: " },
            { 7394, "Manifest received, file name '" },
            { 7536, "'." },
            { 7606, "Manifest not received: " },
            { 7696, "Error creating manifest: " },
            { 7802, "---------- Torrestir: manifest end ----------" },

            // Shipment
            { 7905, "---------- Torrestir: shipment start ----------" },
            { 8010, "Reference: " },
            { 8055, "Company: " },
            { 8074, "User: " },
            { 8139, "Account: {0}" },
            { 8218, "Password: " },
            { 8309, "Base URL: " },
            { 8358, "Authentication path: " },
            { 8415, "Shipment path: " },
            { 8480, "No session token yet: authenticating." },
            { 8575, "Authentication URL: " },
            { 8638, "Authentication done." },
            { 8699, "Using the session token already received." },
            { 8800, "Building the shipment request." },
            { 8942, "Shipment request built." },
            { 9072, "Shipment request: " },
            { 9119, "---------- Torrestir: sending shipment ----------" },
            { 6368, "URL: " },
            { 6379, "METHOD: " },
            { 6396, "CONTENT TYPE: " },
            { 6425, "TIMEOUT: {0}" },
            { 9212, "----------------------------------------" },
            { 9299, "HEADERS SENT: " },
            { 9328, "REQUEST BODY: " },
            { 9357, "----------------------------------------" },
            { 9426, "---------- Torrestir: shipment answered ----------" },
            { 9521, "Shipment took {0} ms." },
            { 9574, "Response received:" },
            { 9631, "Response message: " },
            { 9684, "Response: " },
            { 9721, "Error response: " },
            { 3722, "Exception: " },
            { 3745, "Exception message: " },
            { 9768, "----------------------------------------" },
            { 9871, "Tracking number: " },
            { 9965, "Expedition response built." },
            { 10074, "Expedition response: " },
            { 10129, "Torrestir returned error {0}: {1}" },
            { 10251, "Torrestir returned {0} validation errors: {1}" },
            { 10378, "Not authenticated with Torrestir: the shipment was not sent." },
            { 10627, "---------- Torrestir: shipment error ----------" },
            { 10740, "Exception type: " },
            { 10773, "Exception message: " },
            { 10812, "Stack trace: " },
            { 10857, "Inner exception type: " },
            { 10900, "Inner exception message: " },
            { 10949, "---------- Torrestir: shipment error end ----------" },
            { 11111, "---------- Torrestir: shipment end ----------" },
            { 11212, "Shipment finished. Success: {0}. Messages: {1}" },

            // Printing
            { 11306, "TorrestirController.Print(): " },
            { 869, "\nInner exception: " },
            { 906, "\nStack trace: " },
            { 935, "\n" }
        };

        /// <summary>
        /// This is a plain indexer lookup. An id missing from the table throws KeyNotFoundException
        /// instead of giving null or an empty string, so a new caller needs its entry added above
        /// first.
        /// </summary>
        public static string GlobalText(int id) => _texts[id];
    }
}
