/*
 * Deserializes ~/Config/Site.config into SiteConfigInfo on every call, with no caching, so each
 * read of SiteOption opens and parses the file again.
 */
using System;
using System.IO;
using System.Web.Hosting;
using System.Xml.Serialization;

namespace EvreTix.Components
{
    public class SiteConfig
    {
        public static SiteConfigInfo ConfigInfo()
        {
            using (StreamReader reader = new StreamReader(HostingEnvironment.MapPath("~/Config/Site.config")))
            {
                return (SiteConfigInfo)new XmlSerializer(typeof(SiteConfigInfo)).Deserialize(reader);
            }
        }
        public static SiteOption SiteOption
        {
            get { return ConfigInfo().SiteOption; }
        }
    }
}
