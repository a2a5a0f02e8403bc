namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// The link speeds a PHY can offer.
    /// </summary>
    public enum Speed
    {
        Auto,
        TenBaseT_FullDuplex,
        TenBaseT_HalfDuplex,
        HundredBaseT_FullDuplex,
        HundredBaseT_HalfDuplex,
        ThousandBaseT_FullDuplex,
        ThousandBaseT_HalfDuplex,
        Auto100G
    }
}
