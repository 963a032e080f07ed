/*
 * Loads an XML file by virtual path and keeps the text of its first Discuz element, wherever it
 * sits.
 */
using System;
using System.Web.Hosting;
using System.Xml;

namespace EvreTix.API
{
    public class ApiConfig
    {
        public string Discuz { get; set; }

        public ApiConfig(string virtualPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(HostingEnvironment.MapPath(virtualPath));
            Discuz = doc.SelectSingleNode("//Discuz").InnerText;
        }
    }
}
