// Stand-in for the maker's Calsaria.Support library: the device families that the program names.
namespace Calsaria.Support
{
    /// <summary>
    /// Families of the maker's devices.
    /// </summary>
    public enum enmCalsariaDeviceType
    {
        Unknown,
        PreciTest,
        BA1000,
        InsertB5,
        PL1000,
        Excoder2000,
        ExcoderD2000,
        BBF1000,
        CalsariaB5,
        PL2000,
        MM2,
        ExcoderIonizer,
        ExcoderBall,
        BA2000,
        MicroGaugeTrafo,
        P40,
        IonizerD2000,
        MM8036E,
        Wynis,
        MM8024E_USB,
        MA2002,
        IMD1000,
        N40,
        DigiStation,
        ExcoderDS,
        BA4000
    }
}
