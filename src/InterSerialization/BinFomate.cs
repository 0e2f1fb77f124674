/*
 * Turns objects into BinaryFormatter bytes and back, and carries those bytes inside strings where
 * each char holds one byte. Both string Seryalize overloads call the byte overload, which writes
 * the whole object graph to a memory stream. Deseryalize maps the string back to the same bytes
 * and reads the graph through TipBinder, so only the requested type's name is accepted.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace InterSerialization
{
    /// <summary>
    /// 二进制的序列化及反序列化
    /// </summary>
    public sealed class BinFomate : IFomate
    {
        /// <summary>
        /// 字节与字符一一对应的编码（ISO-8859-1），字符串序列不丢失字节
        /// </summary>
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        /// <summary>
        /// 序列化
        /// </summary>
        /// <typeparam name="T">源对象类型</typeparam>
        /// <param name="obj">源对象</param>
        /// <returns>序列</returns>
        public string Seryalize<T>(T obj)
        {
            return Latin1.GetString(Seryalize(obj, typeof(T)));
        }

        /// <summary>
        ///  序列化
        /// </summary>
        /// <param name="obj">源对象</param>
        /// <returns>序列</returns>
        public string Seryalize(object obj)
        {
            return Latin1.GetString(Seryalize(obj, typeof(object)));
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
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, obj);
            // ToArray copies only the bytes written, not the stream's spare buffer capacity.
            return stream.ToArray();
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T">目标对象类型</typeparam>
        /// <param name="konteni">序列</param>
        /// <returns>目标对象</returns>
        public T Deseryalize<T>(string konteni)
        {
            MemoryStream stream = new MemoryStream(Latin1.GetBytes(konteni));
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder is assigned before Deserialize, so every type name read from the stream
            // passes through TipBinder.
            formatter.Binder = new TipBinder(typeof(T));
            return (T)formatter.Deserialize(stream);
        }

        /// <summary>
        /// 只让序列中的目标对象类型被建立，其它类型一律拒绝
        /// </summary>
        private sealed class TipBinder : SerializationBinder
        {
            private readonly Type tip;

            public TipBinder(Type tip)
            {
                this.tip = tip;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the full name is compared and assemblyName is ignored; a match returns the
                // requested type itself.
                if (typeName == tip.FullName) return tip;
                throw new SerializationException(typeName);
            }
        }
    }
}
