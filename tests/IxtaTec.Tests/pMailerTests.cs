using System.IO;
using CookComputing.XmlRpc;
using Libraries;
using Xunit;

namespace IxtaTec.Tests
{
    public class pMailerTests
    {
        /// <summary>
        /// Gives template_id as a string, so SetHeader has to turn it into a number.
        /// </summary>
        static XmlRpcStruct Header(string id)
        {
            XmlRpcStruct header = new XmlRpcStruct();
            header["template_name"] = "Welcome";
            header["template_description"] = "Sent on sign-up";
            header["template_create_date"] = "2026-12-01";
            header["template_id"] = id;
            return header;
        }

        [Fact]
        public void pTemplate_LoadsTheBodyOfItsTemplateThroughpMailerAndTellsTheDefault()
        {
            using (StandIn service = new StandIn("1.1"))
            {
                File.WriteAllText(Path.Combine(service.Templates, "7.html"), "<html default=\"yes\"><body>Hi</body></html>");
                File.WriteAllText(Path.Combine(service.Templates, "8.html"), "<html><body>Hello</body></html>");

                pMailerObjects.pTemplate marked = new pMailerObjects.pTemplate();
                Assert.True(marked.SetHeader(Header("7")));
                Assert.Equal(7, marked.template_id);
                // Default is false before GetBody, so it comes from the loaded body and not the
                // header.
                Assert.False(marked.Default);
                Assert.True(marked.GetBody());
                Assert.Equal("<html default=\"yes\"><body>Hi</body></html>", marked.html_content);
                Assert.True(marked.Default);

                pMailerObjects.pTemplate plain = new pMailerObjects.pTemplate();
                plain.SetHeader(Header("8"));
                Assert.True(plain.GetBody());
                Assert.False(plain.Default);
            }
        }

        [Fact]
        public void pTemplate_RefusesABadHeaderAndGetBodyFailsWithoutTemplateOrService()
        {
            pMailerObjects.pTemplate template = new pMailerObjects.pTemplate();
            Assert.False(template.SetHeader(Header("seven")));
            Assert.True(template.SetHeader(Header("9")));

            using (new StandIn("1.1"))
                Assert.False(template.GetBody());
            Assert.False(template.BodyLoaded);
            Assert.False(template.GetBody());
        }
    }
}
