// Part of the CookComputing.XmlRpc stand-in (see XmlRpcTypes.cs): writes and reads XML-RPC
// methodCall and methodResponse documents with string, int, boolean, double, struct and array
// values. The service stand-in in stubs/ServiceStandIn compiles this file too.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace CookComputing.XmlRpc
{
    static class XmlRpcSerializer
    {
        public static string Call(string method, object[] args)
        {
            return new XDocument(new XElement("methodCall",
                new XElement("methodName", method),
                new XElement("params", args.Select(a => new XElement("param", Value(a)))))).ToString();
        }

        public static string Response(object result)
        {
            return new XDocument(new XElement("methodResponse",
                new XElement("params", new XElement("param", Value(result))))).ToString();
        }

        public static string Fault(int code, string text)
        {
            XmlRpcStruct fault = new XmlRpcStruct();
            fault["faultCode"] = code;
            fault["faultString"] = text;
            return new XDocument(new XElement("methodResponse", new XElement("fault", Value(fault)))).ToString();
        }

        public static object[] ParseCall(string xml, out string method)
        {
            XElement call = XDocument.Parse(xml).Root;
            method = (string)call.Element("methodName");
            return call.Descendants("param").Select(p => Parse(p.Element("value"))).ToArray();
        }

        /// <summary>
        /// Returns the response's value, or throws the fault it carries.
        /// </summary>
        public static object ParseResponse(string xml)
        {
            XElement response = XDocument.Parse(xml).Root;
            XElement fault = response.Element("fault");
            if (fault != null)
            {
                XmlRpcStruct f = (XmlRpcStruct)Parse(fault.Element("value"));
                throw new Exception("XML-RPC fault " + f["faultCode"] + ": " + f["faultString"]);
            }
            return Parse(response.Element("params").Element("param").Element("value"));
        }

        static XElement Value(object v)
        {
            object content;
            if (v is int)
                content = new XElement("i4", v);
            else if (v is bool)
                content = new XElement("boolean", (bool)v ? "1" : "0");
            else if (v is double)
                content = new XElement("double", ((double)v).ToString(CultureInfo.InvariantCulture));
            else if (v is IDictionary)
                content = new XElement("struct", ((IDictionary)v).Keys.Cast<object>().Select(k =>
                    new XElement("member", new XElement("name", k), Value(((IDictionary)v)[k]))));
            else if (v is Array)
                content = new XElement("array", new XElement("data", ((Array)v).Cast<object>().Select(Value)));
            else
                content = new XElement("string", v);
            return new XElement("value", content);
        }

        static object Parse(XElement value)
        {
            XElement typed = value.Elements().FirstOrDefault();
            if (typed == null)
                return value.Value;
            switch (typed.Name.LocalName)
            {
                case "i4":
                case "int":
                    return int.Parse(typed.Value, CultureInfo.InvariantCulture);
                case "boolean":
                    return typed.Value.Trim() == "1";
                case "double":
                    return double.Parse(typed.Value, CultureInfo.InvariantCulture);
                case "struct":
                    XmlRpcStruct s = new XmlRpcStruct();
                    foreach (XElement member in typed.Elements("member"))
                        s[(string)member.Element("name")] = Parse(member.Element("value"));
                    return s;
                case "array":
                    return typed.Element("data").Elements("value").Select(Parse).ToArray();
                default:
                    return typed.Value;
            }
        }
    }
}
