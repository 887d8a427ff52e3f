namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Antenna type written into EPGData.AnteenaType (EPGLansatra writes 1 for the same cable channels).
    /// </summary>
    public enum AnteenaType
    {
        Other = 1,
    }
}
