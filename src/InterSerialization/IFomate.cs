using System;

namespace InterSerialization
{
    /// <summary>
    /// 定义各种序列化实现类的接口
    /// </summary>
    public interface IFomate
    {
        /// <summary>
        /// 序列化
        /// </summary>
        /// <typeparam name="T">源对象类型</typeparam>
        /// <param name="obj">源对象实例</param>
        /// <returns>序列化之后的流</returns>
        string Seryalize<T>(T obj);

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="obj">源对象实例</param>
        /// <returns> 序列化之后的流</returns>
        string Seryalize(object obj);

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="obj">源对象</param>
        /// <param name="T">源对象类型</param>
        /// <returns>序列化之后的流</returns>
        byte[] Seryalize(object obj, Type T);

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T">目标对象类型</typeparam>
        /// <param name="konteni">序列</param>
        /// <returns>目标对象实例</returns>
        T Deseryalize<T>(string konteni);
    }
}
