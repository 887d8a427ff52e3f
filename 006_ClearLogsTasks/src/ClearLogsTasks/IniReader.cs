/*
 * Reads the log retention terms, in days, from the B2BEditor section of the settings file that
 * HotelCMSConfig locates, and falls back to 365 days.
 */
namespace ClearLogsTasks
{
    /*
    [B2BEditor]
    ...
    iis_log_exp_term=365
    wsrm_log_exp_term=365
    */
    class IniReader
    {
        private string iniFilePath;
        private IniFile ini;

        public IniReader(HotelCMSConfig config)
        {
            iniFilePath = config.getIniFilePath();
            ini = new IniFile(iniFilePath);
        }

        public int GetIISLogRetainer()
        {
            int exp_term;
            // An absent, empty or non-numeric value fails TryParse, so the term becomes 365, while
            // a stored 30 is returned as 30.
            if (!int.TryParse(ini.IniReadValue("B2BEditor", "iis_log_exp_term"), out exp_term))
                exp_term = 365;

            return exp_term;
        }

        public int GetWSRMLogRetainer()
        {
            int exp_term;
            if (!int.TryParse(ini.IniReadValue("B2BEditor", "wsrm_log_exp_term"), out exp_term))
                exp_term = 365;

            return exp_term;
        }
    }
}
