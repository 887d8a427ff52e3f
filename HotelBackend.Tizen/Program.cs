namespace HotelBackend.Tizen
{
    using System;
    using HotelBackend.Tizen.BLL;
    using HotelBackend.Tizen2018.BLL;

    /// <summary>
    /// Starts one back-end job from a command word and the job's constructor arguments.
    /// </summary>
    public static class Program
    {
        private const string Usage =
            "usage: HotelBackend.Tizen.exe load <inputDir> <outputXml>\n" +
            "       HotelBackend.Tizen.exe load2018 <inputDir> <outputXml>\n" +
            "       HotelBackend.Tizen.exe save <inputXml> <outputDir>\n" +
            "       HotelBackend.Tizen.exe epg <year> <model> <inputEpgXml> <outputDir> <ipgType>\n" +
            "       HotelBackend.Tizen.exe properties <region> <model> <swName> <outputXml>";

        /// <summary>
        /// Runs the job named by the command word and returns its result (0 or -1); 2 for a wrong command line.
        /// </summary>
        public static int Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : string.Empty)
            {
                case "load" when args.Length == 3:
                    return new LoadTizenClone(args[1], args[2]).Execute();
                case "load2018" when args.Length == 3:
                    return new LoadTizenClone2018(args[1], args[2]).Execute();
                case "save" when args.Length == 3:
                    return new SaveTizenClone(args[1], args[2]).Execute();
                case "epg" when args.Length == 6:
                    return new SaveTizenEPG(args[1], args[2], args[3], args[4], args[5]).Execute();
                case "properties" when args.Length == 5:
                    return new SaveTizenProperties(args[1], args[2], args[3], args[4]).Execute();
                default:
                    Console.Error.WriteLine(Usage);
                    return 2;
            }
        }
    }
}
