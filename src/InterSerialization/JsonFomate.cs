/*
 * IFomate over Newtonsoft.Json: serializing rewrites \/Date(...)\/ tokens into local date text
 * through FromJsonDateString, and Deseryalize converts that text back with ToJsonDateString before
 * parsing, so the two extension methods must stay inverse in format. Neither T nor the Type
 * argument changes the output, since SerializeObject works from the object passed.
 */
using Newtonsoft.Json;
using System;
using System.Text;

namespace InterSerialization
{
    /// <summary>
    /// JSON的序列化及反序列化
    /// </summary>
    public class JsonFomate : IFomate
    {
        /// <summary>
        /// 序列化
        /// </summary>
        /// <typeparam name="T">源对象类型</typeparam>
        /// <param name="obj">源对象</param>
        /// <returns>字符串序列</returns>
        public string Seryalize<T>(T obj)
        {
            string remakedObj = JsonConvert.SerializeObject(obj).FromJsonDateString();
            byte[] bytes = Encoding.UTF8.GetBytes(remakedObj);
            // Encoding to UTF-8 and decoding again gives back the same text for any string without
            // unpaired surrogates.
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="obj">源对象</param>
        /// <returns>字符串序列</returns>
        public string Seryalize(object obj)
        {
            string remakedObj = JsonConvert.SerializeObject(obj).FromJsonDateString();
            byte[] bytes = Encoding.UTF8.GetBytes(remakedObj);
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="obj">源对象</param>
        /// <param name="t">源对象类型</param>
        /// <returns>流序列</returns>
        public byte[] Seryalize(object obj, Type t)
        {
            string remakedObj = JsonConvert.SerializeObject(obj).FromJsonDateString();
            return Encoding.UTF8.GetBytes(remakedObj);
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T">目标对象类型</typeparam>
        /// <param name="konteni">序列</param>
        /// <returns>目标对象</returns>
        public T Deseryalize<T>(string konteni)
        {
            // A null konteni fails inside the regex match before JSON parsing starts.
            string remakedStr = konteni.ToJsonDateString();
            return JsonConvert.DeserializeObject<T>(remakedStr);
        }
    }
}
