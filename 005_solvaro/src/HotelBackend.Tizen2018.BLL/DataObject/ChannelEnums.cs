namespace HotelBackend.Tizen2018.BLL.DataObject
{
    // Column values HotelATSCDataObject writes into CHNL and SRV; the numbers are those 003's HotelATSCDataObject writes as literals.

    /// <summary>
    /// CHNL.chType
    /// </summary>
    public enum ChannelType
    {
        TerrestrialAnalog = 1,
        TerrestrialDigital = 2,
        CableAnalogAir = 3,
        CableDigitalAir = 4,
        ATSCIPTV = 10,
        CableExternal = 11
    }

    /// <summary>
    /// CHNL.srvProfile
    /// </summary>
    public enum SvcProfile
    {
        TvAudio = 0
    }

    /// <summary>
    /// CHNL.band
    /// </summary>
    public enum BandWidth
    {
        Band_All = -1,
        Invalid = -1
    }

    /// <summary>
    /// CHNL.mod
    /// </summary>
    public enum Modulation
    {
        Invalid = -1,
        Modulation_Auto = 3
    }

    /// <summary>
    /// CHNL.sr
    /// </summary>
    public enum SymbolRate
    {
        SR_Auto = 65535,
        Invalid = 65535
    }

    /// <summary>
    /// CHNL.pol
    /// </summary>
    public enum Polarization
    {
        Pol_Auto = -1,
        Invalid = -1
    }

    /// <summary>
    /// CHNL.freq
    /// </summary>
    public enum Frequency
    {
        Invalid = -1
    }

    /// <summary>
    /// SRV.srvType
    /// </summary>
    public enum ServiceType
    {
        Invalid = -1
    }

    /// <summary>
    /// SRV.vidEncType
    /// </summary>
    public enum VideoType
    {
        Invalid = -1
    }

    /// <summary>
    /// SRV.resInfoType
    /// </summary>
    public enum ResolutionInfoType
    {
        WidthHeightInfo = -1
    }

    /// <summary>
    /// SRV.htlProgType
    /// </summary>
    public enum HotelProgramType
    {
        Invalid = -1
    }

    /// <summary>
    /// SRV.caSrvType
    /// </summary>
    public enum ScrambSource
    {
        NotDefined = 0
    }

    /// <summary>
    /// SRV.caDevType
    /// </summary>
    public enum ScrambMethod
    {
        Invalid = -1
    }

    /// <summary>
    /// SRV.srcType
    /// </summary>
    public enum ServiceSource
    {
        Antenna = 0
    }

    /// <summary>
    /// SRV.isAtscUHD
    /// </summary>
    public enum ServiceIsAtscUHD
    {
        IS_ATSC_NON_UHD_SERVICE = 0
    }
}
