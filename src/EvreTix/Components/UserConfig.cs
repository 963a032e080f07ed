/*
 * Member settings, deserialized from Site.config into SiteConfigInfo.UserConfig.
 */
using System;

namespace EvreTix.Components
{
    public class UserConfig
    {
        public double IntegralPercentage { get; set; }
    }
}
