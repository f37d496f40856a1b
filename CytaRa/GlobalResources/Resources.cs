/*
 * Gives the SSCC module's user-facing messages, in Portuguese, as get-only properties: one for a
 * company prefix with non-digits, one for a serial reference out of range, and one for a result
 * that is not 18 digits long.
 */
namespace CytaRa.GlobalResources
{
    /// <summary>
    /// Messages of the SSCC module.
    /// </summary>
    public static class Resources
    {
        public static string ErrorInvalidCompanyPrefix => "O prefixo da empresa (GS1) só pode conter dígitos.";

        public static string ErrorInvalidSerialReference => "A referência de série tem de estar entre 1 e 999999999.";

        public static string ErrorInvalidSSCCNumber => "O número SSCC gerado não tem 18 dígitos: o prefixo da empresa é demasiado longo para a referência de série.";
    }
}
