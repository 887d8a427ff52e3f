/*
 * Entity Framework context over the SAT, SAT_HS, SAT_HT and SAT_TP sets. It is built from the
 * named config entry or from a connection string the caller passes in.
 */
namespace HotelBackend.Tizen2018.BLL.DataObject
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class satEntities : DbContext
    {
        public satEntities()
            : base("name=satEntities")
        {
        }

        public satEntities(string conn)
            : base(conn)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here blocks code-first model building, so the mapping has to come from the
            // connection's model metadata.
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<SAT> SATs { get; set; }
        public virtual DbSet<SAT_HS> SAT_HS { get; set; }
        public virtual DbSet<SAT_HT> SAT_HT { get; set; }
        public virtual DbSet<SAT_TP> SAT_TP { get; set; }
    }
}
