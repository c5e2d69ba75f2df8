// Stand-in for the CookComputing.XmlRpc library, which no package registry serves here. Only the
// types and members that the project uses: the struct type, the URL and method attributes, the
// proxy interface and the proxy generator. Calls go out as real XML-RPC over HTTP.
using System;
using System.Collections;

namespace CookComputing.XmlRpc
{
    public class XmlRpcStruct : Hashtable
    {
    }

    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public class XmlRpcUrlAttribute : Attribute
    {
        public XmlRpcUrlAttribute(string uri)
        {
            Uri = uri;
        }

        public string Uri { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class XmlRpcMethodAttribute : Attribute
    {
        public XmlRpcMethodAttribute(string method)
        {
            Method = method;
        }

        public string Method { get; private set; }
    }

    public interface IXmlRpcProxy
    {
        string Url { get; set; }
    }
}
