/*
 * IFomate over XmlSerializer: each serializing method writes to a MemoryStream and converts
 * between its bytes and text with UTF-8, and Deseryalize reverses this by wrapping the string's
 * UTF-8 bytes in a new stream. A new serializer is built on every call.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace InterSerialization
{
    /// <summary>
    /// XML的序列化及反序列化
    /// </summary>
    public sealed class XmlFomate : IFomate
    {
        /// <summary>
        /// 序列化
        /// </summary>
        /// <typeparam name="T">源对象类型</typeparam>
        /// <param name="obj">源对象</param>
        /// <returns>序列</returns>
        public string Seryalize<T>(T obj)
        {
            MemoryStream stream = new MemoryStream();
            // The serializer is built for the static type T, while Seryalize(object) below uses
            // the runtime type of the object instead.
            XmlSerializer formatter = new XmlSerializer(typeof(T));
            formatter.Serialize(stream, obj);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>
        ///  序列化
        /// </summary>
        /// <param name="obj">源对象</param>
        /// <returns>序列</returns>
        public string Seryalize(object obj)
        {
            MemoryStream stream = new MemoryStream();
            XmlSerializer formatter = new XmlSerializer(obj.GetType());
            formatter.Serialize(stream, obj);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="obj">源对象</param>
        /// <param name="T">源对象类型</param>
        /// <returns>序列</returns>
        public byte[] Seryalize(object obj, Type T)
        {
            MemoryStream stream = new MemoryStream();
            XmlSerializer formatter = new XmlSerializer(T);
            formatter.Serialize(stream, obj);
            // The bytes are decoded and re-encoded as UTF-8, so the result is the bytes of the
            // decoded text rather than the raw stream buffer.
            return Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(stream.ToArray()));
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T">目标对象类型</typeparam>
        /// <param name="konteni">序列</param>
        /// <returns>目标对象</returns>
        public T Deseryalize<T>(string konteni)
        {
            // A stream built from a byte array starts at position 0, so Deserialize reads the
            // whole XML document.
            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(konteni));
            XmlSerializer formatter = new XmlSerializer(typeof(T));
            return (T)formatter.Deserialize(stream);
        }
    }
}
