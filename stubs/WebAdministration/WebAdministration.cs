// Stand-in for Microsoft.Web.Administration, which reads IIS's configuration (no IIS on these machines): only the members
// ClearLogsTasks calls. The sites come from an applicationHost.config-style file that the environment variable
// IIS_APPLICATIONHOST_CONFIG names: configuration/system.applicationHost/sites/site[@name, @id]/logFile[@directory],
// a site without logFile taking sites/siteDefaults/logFile[@directory].
using System;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public class ServerManager : IDisposable
    {
        public const string ConfigVariable = "IIS_APPLICATIONHOST_CONFIG";

        public ServerManager()
        {
            string path = Environment.GetEnvironmentVariable(ConfigVariable);
            if (string.IsNullOrEmpty(path))
                throw new InvalidOperationException(ConfigVariable + " is not set");
            Sites = new SiteCollection(XDocument.Load(path).Root.Element("system.applicationHost").Element("sites"));
        }

        public SiteCollection Sites { get; }

        public void Dispose()
        {
        }
    }

    public class SiteCollection
    {
        private readonly XElement sites;

        internal SiteCollection(XElement sites)
        {
            this.sites = sites;
        }

        /// <summary>The site of that name; null when there is none.</summary>
        public Site this[string name]
        {
            get
            {
                XElement site = sites.Elements("site").FirstOrDefault(s => (string)s.Attribute("name") == name);
                if (site == null)
                    return null;
                XElement logFile = site.Element("logFile") ?? sites.Element("siteDefaults")?.Element("logFile");
                return new Site { Id = (long)site.Attribute("id"), LogFile = new SiteLogFile { Directory = (string)logFile?.Attribute("directory") } };
            }
        }
    }

    public class Site
    {
        public long Id { get; internal set; }
        public SiteLogFile LogFile { get; internal set; }
    }

    public class SiteLogFile
    {
        public string Directory { get; internal set; }
    }
}
