namespace HotelBackend.Tizen.BLL
{
    /// <summary>
    /// Failures of loading and saving the channel database; they are the numbers of ErrorCodes.
    /// </summary>
    public enum FailureReason
    {
        FailedFactoryCreation = (int)ErrorCodes.ER_LOAD_ATSC_CREATE_FACTORY,
        FaultyChannelMapMarking = (int)ErrorCodes.ER_LOAD_ATSC_FILL_COLL_SERIAL,
        InvalidChannelMap = (int)ErrorCodes.ER_LOAD_ATSC_FILL_COLL,
        FailedDVBFactoryCreation = (int)ErrorCodes.ER_LOAD_DVB_CREATE_FACTORY,
        FaultyDVBChannelMapMarking = (int)ErrorCodes.ER_LOAD_DVB_FILL_COLL_SERIAL,
        InvalidDVBChannelMap = (int)ErrorCodes.ER_LOAD_DVB_FILL_COLL,
        FailedSaveFactoryCreation = (int)ErrorCodes.ER_SAVE_ATSC_CREATE_FACTORY,
        FailedToSaveChannel = (int)ErrorCodes.ER_SAVE_ATSC_SAVE_CHANNEL,
        FailedDVBSaveFactoryCreation = (int)ErrorCodes.ER_SAVE_DVB_CREATE_FACTORY,
        FailedToSaveDVBChannel = (int)ErrorCodes.ER_SAVE_DVB_SAVE_CHANNEL,
    }
}
