using System;
using CookComputing.XmlRpc;

namespace Libraries
{
    /// <summary>
    /// Calls the mail service's XML-RPC API through the interfaces in pMailerObjects. The service
    /// addresses come from the iPMailerUrl and iPMailer2Url settings in App.config.
    /// </summary>
    public static class pMailer
    {
        const string ApiKey = "YOUR_PMAILER_API_KEY";

        /// <summary>
        /// Sends one mail and returns the id that the service gave it.
        /// </summary>
        public static string SendTransactionalMail(string fromEmail, string fromName, string toEmail, string toName, string subject, string textBody, string htmlBody, string tag)
        {
            pMailerObjects.iPMailer2 mailer = XmlRpcProxyGen.Create<pMailerObjects.iPMailer2>();
            mailer.Url = IxtaTec.Properties.Settings.Default.iPMailer2Url;

            XmlRpcStruct headers = new XmlRpcStruct();
            headers["from"] = Address(fromEmail, fromName);
            headers["to"] = Address(toEmail, toName);
            headers["subject"] = subject;

            XmlRpcStruct body = new XmlRpcStruct();
            body["text"] = textBody;
            body["html"] = htmlBody;

            XmlRpcStruct options = new XmlRpcStruct();
            options["tag"] = tag;

            XmlRpcStruct result = mailer.CreateTransactionalMail(headers, body, new XmlRpcStruct(), options);
            return Convert.ToString(result["id"]);
        }

        public static XmlRpcStruct GetTemplateData(int template_id)
        {
            pMailerObjects.iPMailer mailer = XmlRpcProxyGen.Create<pMailerObjects.iPMailer>();
            ((IXmlRpcProxy)mailer).Url = IxtaTec.Properties.Settings.Default.iPMailerUrl;
            return mailer.GetTemplate(ApiKey, template_id);
        }

        static XmlRpcStruct Address(string email, string name)
        {
            XmlRpcStruct address = new XmlRpcStruct();
            address["email"] = email;
            address["name"] = name;
            return address;
        }
    }
}
