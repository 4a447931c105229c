/*
 * Holds a proxy setting as an enabled flag and a URI, with a helper that builds the URI from
 * separate scheme, host and port strings. WebProxyDetailsForXML keeps the same parts as plain
 * strings and converts them to WebProxyDetails.
 */
using System;

namespace FenriVo.Updater
{
    public class WebProxyDetails
    {
        public bool Enabled;
        public Uri uri;
        
        public WebProxyDetails()
        {
        }

        public Uri CombinePartsIntoUri(string Scheme, string Host, string Port)
        {
            Uri ProxyAddress;
            try
            {
                // The port is converted to an integer first, so a non-numeric or empty port
                // throws; that, or a scheme or host the Uri constructor rejects, gives null
                // instead of a URI.
                ProxyAddress = new Uri(Scheme + Uri.SchemeDelimiter + Host + ':' + Convert.ToInt32(Port));
                return ProxyAddress;
            }
            catch
            {
                return null;
            }
        }

    }

    public class WebProxyDetailsForXML
    {
        public bool Enabled;
        public string Type = string.Empty;
        public string Host = string.Empty;
        public string Port = string.Empty;

        public WebProxyDetailsForXML()
        {
        }

        public WebProxyDetails webProxyDetails()
        {
            WebProxyDetails wpd = new WebProxyDetails();
            wpd.Enabled = Enabled;
            // Type is used as the URI scheme, and unparsable parts leave uri null while Enabled is
            // still copied.
            wpd.uri = wpd.CombinePartsIntoUri(Type, Host, Port);
            return wpd;
        }
    }
}
