/*
 * Named feature values, each with an explicit numeric code.
 */
namespace Ixsato
{
    public enum enmFeatures
    {
        calsariaINSERT = 0x00,
        calsariaELEMENTS = 0x09,
        calsariaPROFESSIONAL = 0x8f,
        calsariaSPEC = 0xffff
    }
}
