/*
 * Web page that picks a formatter per button, serializes a freshly created OTest, shows the
 * serialized text, then deserializes that same text and shows the restored fields. The button
 * handlers differ only in the formatter chosen, the fallback name and, for the binary button, a
 * flag that changes how the serialized text is displayed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace InterSerialization
{
    public class Default : BasePage
    {
        #region Web Controls

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox txtObjectName;

        protected global::System.Web.UI.WebControls.Label lblSerializationContent;

        protected global::System.Web.UI.WebControls.Label lblObjectDeserialization;

        protected global::System.Web.UI.WebControls.Button btnJsn;

        protected global::System.Web.UI.WebControls.Button btnXml;

        protected global::System.Web.UI.WebControls.Button btnBin;

        #endregion


        protected void btnJsn_Click(object sender, EventArgs args)
        {
            // An empty or null text box falls back to a fixed name for each format.
            string name = !string.IsNullOrEmpty(txtObjectName.Text) ? txtObjectName.Text : "JSON 1";
            ExecuteAction(FormatterJsn, name);
        }
        protected void btnXml_Click(object sender, EventArgs args)
        {
            string name = !string.IsNullOrEmpty(txtObjectName.Text) ? txtObjectName.Text : "XML 1";
            ExecuteAction(FormatterXml, name);

        }
        protected void btnBin_Click(object sender, EventArgs args)
        {
            string name = !string.IsNullOrEmpty(txtObjectName.Text) ? txtObjectName.Text : "BIN 1";
            ExecuteAction(FormatterBin, name, true);
        }

        private void ExecuteAction(IFomate Formatter, string objName)
        {
            ExecuteAction(Formatter, objName, false);
        }

        private void ExecuteAction(IFomate Formatter, string objName, bool isbin)
        {
            OTest otest = new OTest(objName);
            string serializedStr = Formatter.Seryalize<OTest>(otest);

            // With the flag set, the text's UTF-16 bytes are shown as Base64; only the display
            // changes, since deserialization below still receives the original string.
            if (isbin) lblSerializationContent.Text = Server.HtmlEncode(Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(serializedStr)));
            else lblSerializationContent.Text = Server.HtmlEncode(serializedStr);

            OTest deseryalizedObject = Formatter.Deseryalize<OTest>(serializedStr);

            // The label text contains <br /> markup, so the string fields are HTML-encoded one by
            // one; the DateTime is formatted by string.Format using the current culture.
            string strContents = string.Format(
   "Id Object: {0}<br /> Object Name: {1}<br /> Date of Creation: {2}",
   Server.HtmlEncode(deseryalizedObject.ID), Server.HtmlEncode(deseryalizedObject.NonObje), deseryalizedObject.TCreation);
            lblObjectDeserialization.Text = strContents;
        }
    }
}
