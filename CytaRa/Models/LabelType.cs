/*
 * Label kinds numbered from 1; Palete shares Mono's value 1.
 */
namespace CytaRa.Models
{
    public enum LabelType
    {
        Mono = 1,
        Mista = 2,
        Palete = Mono
    }
}
