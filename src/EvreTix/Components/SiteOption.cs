/*
 * Upload settings, read from the SiteOption section of Site.config.
 */
using System;

namespace EvreTix.Components
{
    public class SiteOption
    {
        public string UploadDir { get; set; }
        public string UploadFileExts { get; set; }
    }
}
