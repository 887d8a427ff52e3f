/*
 * Pairs a string iValue with an unsigned uiSpecialId, and a default instance has iValue set to
 * null.
 */
namespace HotelBackendTool.Entity.Hospitality
{
    public struct HospitalityFactoryItem
    {
        public string iValue;
        public uint uiSpecialId;
    }
}
