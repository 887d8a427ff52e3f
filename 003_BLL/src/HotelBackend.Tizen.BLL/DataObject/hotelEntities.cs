/*
 * Gives Entity Framework access to the hotel channel and service tables, one DbSet per table, with
 * the model taken from metadata named in the connection string instead of being built from these
 * classes.
 */
namespace HotelBackend.Tizen.BLL.DataObject
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class hotelEntities : DbContext
    {
        /// <summary>
        /// Looks up the connection string named hotelEntities in the application configuration.
        /// </summary>
        public hotelEntities()
            : base("name=hotelEntities")
        {
        }
        /// <summary>
        /// Takes a caller-supplied connection string or name, which must still point to the model
        /// metadata.
        /// </summary>
        public hotelEntities(string conn) : base(conn)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Stops Entity Framework from building the model by Code First, so any such attempt
            // ends in this exception.
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<CHNL> CHNLs { get; set; }
        public virtual DbSet<DEF_AUTH> DEF_AUTH { get; set; }
        public virtual DbSet<PROV> PROVs { get; set; }
        public virtual DbSet<SGNL> SGNLs { get; set; }
        public virtual DbSet<SRV> SRVs { get; set; }
        public virtual DbSet<SRV_ANL> SRV_ANL { get; set; }
        public virtual DbSet<SRV_ATSC> SRV_ATSC { get; set; }
        public virtual DbSet<SRV_BANK> SRV_BANK { get; set; }
        public virtual DbSet<SRV_CNTRY> SRV_CNTRY { get; set; }
        public virtual DbSet<SRV_DVB> SRV_DVB { get; set; }
        public virtual DbSet<SRV_DVB_EXT> SRV_DVB_EXT { get; set; }
        public virtual DbSet<SRV_FAV> SRV_FAV { get; set; }
        public virtual DbSet<SRV_HOTEL_GENRE> SRV_HOTEL_GENRE { get; set; }
        public virtual DbSet<SRV_ISDB> SRV_ISDB { get; set; }
        public virtual DbSet<SRV_HOTEL_IPTV> SRV_HOTEL_IPTV { get; set; }
    }
}
