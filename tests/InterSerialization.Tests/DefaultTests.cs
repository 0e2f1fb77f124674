/*
 * Drives each serialize button handler of the Default page without a web server, and checks that
 * its two labels agree with the formatter that handler uses. Each handler is tried with a typed
 * name and with an empty one, and the label text is read back with the matching IFomate.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using Xunit;

namespace InterSerialization.Tests
{
    public class DefaultTests
    {
        public static TheoryData<string, IFomate, string> Buttons()
        {
            return new TheoryData<string, IFomate, string>
            {
                { "btnJsn_Click", new JsonFomate(), "JSON 1" },
                { "btnXml_Click", new XmlFomate(), "XML 1" },
                { "btnBin_Click", new BinFomate(), "BIN 1" },
            };
        }

        [Theory]
        [MemberData(nameof(Buttons))]
        public void ButtonShowsTheObjectAndWhatIsReadBack(string handler, IFomate formatter, string defaultName)
        {
            // Gives the runtime an application path and virtual root, and sets a current
            // HttpContext, because the page is built outside ASP.NET hosting.
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new HttpRequest("Default.aspx", "http://127.0.0.1/Default.aspx", ""), new HttpResponse(new StringWriter()));

            // The '&' checks HTML encoding in both labels, and the empty text makes the handler
            // fall back to the default name listed in Buttons.
            foreach (string typed in new[] { "Mon objet & co", "" })
            {
                Default page = new Default();
                TextBox box = new TextBox { Text = typed };
                Label content = new Label(), deserialization = new Label();
                Set(page, "txtObjectName", box);
                Set(page, "lblSerializationContent", content);
                Set(page, "lblObjectDeserialization", deserialization);

                typeof(Default).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, EventArgs.Empty });

                string serialized = HttpUtility.HtmlDecode(content.Text);
                // The binary label holds Base64 of the serialized string's UTF-16 bytes, so this
                // undoes both steps to get the Latin-1 string that Deseryalize expects.
                if (formatter is BinFomate) serialized = Encoding.Unicode.GetString(Convert.FromBase64String(serialized));
                OTest shown = formatter.Deseryalize<OTest>(serialized);
                Assert.Equal(typed == "" ? defaultName : typed, shown.NonObje);
                Assert.Equal(string.Format("Id Object: {0}<br /> Object Name: {1}<br /> Date of Creation: {2}",
                    shown.ID, HttpUtility.HtmlEncode(shown.NonObje), shown.TCreation), deserialization.Text);
            }
        }

        /// <summary>
        /// Fills one of the page's non-public control fields by reflection; a misspelled name makes
        /// GetField return null and SetValue throw a NullReferenceException.
        /// </summary>
        private static void Set(Default page, string field, object control)
        {
            typeof(Default).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, control);
        }
    }
}
