/*
 * Exposes three IFomate-typed properties to every page that derives from this class; each getter
 * constructs a new formatter object, so no formatter instance is kept or shared between accesses.
 */
using System.Web.UI;

namespace InterSerialization
{
    public abstract class BasePage : Page
    {
        /// <summary>
        /// Xml格式序列化
        /// </summary>
        public IFomate FormatterXml
        {
            get { return new XmlFomate(); }
        }

        /// <summary>
        /// 二进制格式序列化
        /// </summary>
        public IFomate FormatterBin
        {
            get { return new BinFomate(); }
        }

        /// <summary>
        /// JSON格式序列化
        /// </summary>
        public IFomate FormatterJsn
        {
            get
            {
                return new JsonFomate();
            }
        }
    }
}
