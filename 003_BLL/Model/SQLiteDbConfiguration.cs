using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace HotelBackend.Tizen.BLL.DataObject
{
    /// <summary>
    /// EF6 configuration of the assembly that holds hotelEntities and satEntities.
    /// The netstandard build of SQLiteConnection names no DbProviderFactory, so EF is told which one serves it.
    /// </summary>
    public class SQLiteDbConfiguration : DbConfiguration
    {
        /// <summary>
        /// Registers the provider factory resolver.
        /// </summary>
        public SQLiteDbConfiguration()
        {
            SetProviderFactoryResolver(new SQLiteProviderFactoryResolver());
        }
    }

    /// <summary>
    /// Answers the System.Data.SQLite.EF6 factory for a SQLite connection and the registered factory for any other.
    /// </summary>
    public class SQLiteProviderFactoryResolver : IDbProviderFactoryResolver
    {
        /// <summary>
        /// Gets the provider factory of the given connection.
        /// </summary>
        /// <param name="connection">the connection</param>
        /// <returns>the provider factory</returns>
        public DbProviderFactory ResolveProviderFactory(DbConnection connection)
        {
            if (connection is SQLiteConnection)
            {
                return SQLiteProviderFactory.Instance;
            }

            return DbProviderFactories.GetFactory(connection);
        }
    }
}
