/*
 * Root object that XmlSerializer fills from Site.config in SiteConfig.
 */
using System;

namespace EvreTix.Components
{
    public class SiteConfigInfo
    {
        public UserConfig UserConfig { get; set; }
        public SiteOption SiteOption { get; set; }
    }
}
