/*
 * Declares the types used to talk to mailing services over XML-RPC. pTemplate holds a template's
 * header fields, which SetHeader fills from a returned struct, and it loads its HTML body on
 * demand through pMailer.GetTemplateData. Default reads a marker from that body. iPMailer and
 * iPMailer2 only describe remote methods. XML-RPC.NET builds proxy classes from such interfaces
 * and sends each call to the method named in its XmlRpcMethod attribute, at the endpoint given by
 * XmlRpcUrl.
 */
using System;
using CookComputing.XmlRpc;
using System.Windows.Forms;

namespace Libraries
{
    public static class pMailerObjects
    {
        /// <summary>
        /// A struct, so copies are independent: calling SetHeader or GetBody on a copy, such as an
        /// element read out of a list, leaves the original unchanged.
        /// </summary>
        public struct pTemplate
        {
            public string template_name;
            public string template_description;
            public string template_create_date;
            public int template_id;

            /// <summary>
            /// False until GetBody succeeds; Default checks it first, so html_content is never
            /// searched before a successful load.
            /// </summary>
            public bool BodyLoaded;
            public string html_content;

            public XmlRpcStruct templatedata;

            public bool Default
            {
                get
                {
                    // Looks for the literal text default="yes" anywhere in the body; a template
                    // whose body is not loaded always reports false.
                    if (BodyLoaded)
                        if (html_content.IndexOf("default=\"yes\"") != -1)
                            return true;
                    return false;
                }
            }

            /// <summary>
            /// Every key must be present and hold a string, and template_id must parse as an
            /// integer. Fields are assigned in order, so a failure leaves them partly set: with
            /// template_id "12a", the name, description and date are already set, template_id keeps
            /// its old value and the method returns false.
            /// </summary>
            public bool SetHeader(XmlRpcStruct data)
            {
                try
                {
                   
                    template_name = (string)data["template_name"];
                    template_description = (string)data["template_description"];
                    template_create_date =  (string)data["template_create_date"];
                    template_id = int.Parse((string)data["template_id"]);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// templatedata is assigned before the HTML is read. If "template_content_html" is
            /// missing or is not a string, templatedata holds the new struct, html_content keeps
            /// its previous value and BodyLoaded becomes false. The method returns BodyLoaded.
            /// </summary>
            public bool GetBody()
            {
                try
                {
                    templatedata = pMailer.GetTemplateData(template_id);

                    html_content = (string)templatedata["template_content_html"];

                    BodyLoaded = true;
                    
                }
                catch
                {
                    BodyLoaded = false;
                }

                return BodyLoaded;
            }

            public override string ToString()
            {

                // Writes "Not Set" into the field itself, so once ToString runs on an unnamed
                // template, template_name is no longer null.
                if (template_name == null)
                    template_name = "Not Set";

                return template_name;
            }
        }

        /// <summary>
        /// Every method here takes the API key as its first argument. The getBatch methods share
        /// the filters, order, page and limit parameters for paged queries.
        /// </summary>
        [XmlRpcUrl("https://live.pmailer.net/api/1.0/")]
        public interface iPMailer
        {
            #region MESSAGES
            [XmlRpcMethod("messages.getBatch")]
            XmlRpcStruct GetMessageBatch(string apikey, XmlRpcStruct filters, XmlRpcStruct order, int page, int limit);

            [XmlRpcMethod("messages.get")]
            XmlRpcStruct GetMessage(string apikey, int message_id);

            [XmlRpcMethod("messages.create")]
            XmlRpcStruct CreateMessage(string apikey, string message_type, XmlRpcStruct _using, XmlRpcStruct properties);

            [XmlRpcMethod("messages.update")]
            XmlRpcStruct UpdateMessage(string apikey, int message_id, XmlRpcStruct properties);

            [XmlRpcMethod("messages.delete")]
            XmlRpcStruct DeleteMessage(string apikey, int message_id);

            [XmlRpcMethod("messages.send")]
            XmlRpcStruct SendMessage(string apikey, int message_id);

            [XmlRpcMethod("messages.preview")]
            XmlRpcStruct PreviewMessage(string apikey, int message_id, string recipient);

            [XmlRpcMethod("messages.pause")]
            XmlRpcStruct PauseMessage(string apikey, int message_id);

            [XmlRpcMethod("messages.resume")]
            XmlRpcStruct ResumeMessage(string apikey, int message_id);

            [XmlRpcMethod("messages.cancel")]
            XmlRpcStruct CancelMessage(string apikey, int message_id);
            #endregion

            #region CONTACTS
            [XmlRpcMethod("contacts.getBatch")]
            XmlRpcStruct GetContactBatch(string apikey, XmlRpcStruct filters, XmlRpcStruct order, int page, int limit);

            [XmlRpcMethod("contacts.get")]
            XmlRpcStruct GetContact(string apikey, int  Contact_id);

            [XmlRpcMethod("contacts.getLists")]
            XmlRpcStruct GetContactLists(string apikey, int Contact_id, XmlRpcStruct filters, XmlRpcStruct order, int page, int limit);

            [XmlRpcMethod("contacts.create")]
            XmlRpcStruct CreateContact(string apikey, XmlRpcStruct properties, int[] list_ids, string subscription_status, string action);

            /// <summary>
            /// Calls the same remote method as CreateContact and differs only in sending list_ids
            /// as a string array instead of an integer array.
            /// </summary>
            [XmlRpcMethod("contacts.create")]
            XmlRpcStruct CreateContact2(string apikey, XmlRpcStruct properties, string[] list_ids, string subscription_status, string action);


            [XmlRpcMethod("contacts.createBatch")]
            XmlRpcStruct CreateContactBatch(string apikey, string Contact_type, XmlRpcStruct list_ids, string subscription_status, string action);

            [XmlRpcMethod("contacts.update")]
            XmlRpcStruct UpdateContact(string apikey, int Contact_id, XmlRpcStruct properties);
            #endregion

            #region UPDATE BATCH CONTACTS
            [XmlRpcMethod("contacts.updateBatch")]
            XmlRpcStruct UpdateBatchContact(string apikey, XmlRpcStruct updates);
            #endregion

            #region LISTS
            [XmlRpcMethod("lists.getBatch")]
            XmlRpcStruct GetListBatch(string apikey, XmlRpcStruct filters, XmlRpcStruct order, int page, int limit);

            [XmlRpcMethod("lists.get")]
            XmlRpcStruct GetList(string apikey, int List_id);

            [XmlRpcMethod("lists.getContacts")]
            XmlRpcStruct GetListContacts(string apikey, int List_id, XmlRpcStruct filters, XmlRpcStruct order, int page, int limit);

            [XmlRpcMethod("lists.create")]
            XmlRpcStruct CreateList(string apikey, XmlRpcStruct properties);

            [XmlRpcMethod("lists.update")]
            XmlRpcStruct UpdateList(string apikey, int List_id, XmlRpcStruct properties);

            #endregion

            #region TEMPLATES
            [XmlRpcMethod("templates.getBatch")]
            XmlRpcStruct GetTemplateBatch(string apikey, XmlRpcStruct filters, XmlRpcStruct order, int page, int limit);
            [XmlRpcMethod("templates.get")]
            XmlRpcStruct GetTemplate(string apikey, int template_id);
            #endregion
         
        }



        /// <summary>
        /// Inherits IXmlRpcProxy, so a generated proxy also exposes XML-RPC.NET client settings
        /// such as Url and timeout. Unlike the iPMailer methods, these methods take no API key
        /// argument.
        /// </summary>
        [XmlRpcUrl("https://live.everlytic.net/api/2.0/xmlrpc")]
        public interface iPMailer2 : IXmlRpcProxy
        {
            [XmlRpcMethod("transactional._mails.CreateTransactionalMail")]
            XmlRpcStruct CreateTransactionalMail(XmlRpcStruct headers, XmlRpcStruct body, XmlRpcStruct attachments, XmlRpcStruct options);

            /// <summary>
            /// system.listMethods and system.methodSignature are the standard XML-RPC introspection
            /// calls for asking a server which methods it offers.
            /// </summary>
            [XmlRpcMethod("system.listMethods")]
            XmlRpcStruct ListMethods();

            [XmlRpcMethod("system.methodSignature")]
            XmlRpcStruct methodSignature(string methodName);
        }

    }
}
