// Part of the CookComputing.XmlRpc stand-in (see XmlRpcTypes.cs): makes a proxy for an interface
// whose methods carry XmlRpcMethod attributes, and posts each call to the proxy's URL.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;

namespace CookComputing.XmlRpc
{
    public static class XmlRpcProxyGen
    {
        public static T Create<T>()
        {
            return (T)new XmlRpcClientProxy(typeof(T)).GetTransparentProxy();
        }
    }

    class XmlRpcClientProxy : RealProxy, IRemotingTypeInfo
    {
        string url;

        public XmlRpcClientProxy(Type type) : base(type)
        {
            XmlRpcUrlAttribute urlAttribute = (XmlRpcUrlAttribute)Attribute.GetCustomAttribute(type, typeof(XmlRpcUrlAttribute));
            if (urlAttribute != null)
                url = urlAttribute.Uri;
        }

        public string TypeName { get; set; }

        // Every proxy is an IXmlRpcProxy, even when its interface does not derive from it.
        public bool CanCastTo(Type fromType, object o)
        {
            return fromType == typeof(IXmlRpcProxy) || fromType.IsAssignableFrom(GetProxiedType());
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            try
            {
                MethodInfo method = (MethodInfo)call.MethodBase;
                object result = null;
                if (method.Name == "set_Url")
                    url = (string)call.Args[0];
                else if (method.Name == "get_Url")
                    result = url;
                else
                    result = Send(method, call.Args);
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }

        object Send(MethodInfo method, object[] args)
        {
            XmlRpcMethodAttribute methodAttribute = (XmlRpcMethodAttribute)Attribute.GetCustomAttribute(method, typeof(XmlRpcMethodAttribute));
            string methodName = methodAttribute != null ? methodAttribute.Method : method.Name;
            byte[] body = Encoding.UTF8.GetBytes(XmlRpcSerializer.Call(methodName, args));

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "text/xml";
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);

            string xml;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                xml = reader.ReadToEnd();

            object result = XmlRpcSerializer.ParseResponse(xml);
            if (method.ReturnType == typeof(void))
                return null;
            if (result != null && !method.ReturnType.IsInstanceOfType(result))
                throw new InvalidCastException("XML-RPC response of type " + result.GetType().Name + " does not fit " + method.ReturnType.Name);
            return result;
        }
    }
}
