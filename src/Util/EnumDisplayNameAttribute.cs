/*
 * Attribute holding a fixed display name for an enum member or any other target. Name forwards to
 * the virtual GetName with the current culture. This base class ignores the culture, so overriding
 * GetName is what changes both results.
 */
using System;
using System.Globalization;
namespace velmenex.Util
{
    /// <summary>
    /// 列挙型の各項目の表示名を指定する属性クラスです。
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class EnumDisplayNameAttribute : Attribute
    {
        string name;     //表示名

        /// <summary>
        /// EnumDisplayNameAttributeクラスの新しいインスタンスを初期化します。
        /// 表示名はUI表示で使用すると想定されています。
        /// </summary>
        /// <param name="name">列挙型の各項目の表示名。</param>
        public EnumDisplayNameAttribute(string name)
        {
            // Stored unchanged; it is returned for every culture.
            this.name = name;
        }

        /// <summary>
        /// 列挙型の各項目の表示名を取得します。
        /// </summary>
        public string Name
        {
            get
            {
                // Routing through GetName means an override of GetName also changes what Name
                // returns.
                return GetName(CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// 列挙型の各項目の表示名を取得します。
        /// </summary>
        /// <param name="culture">現在のカルチャ。ただし、未使用です。</param>
        /// <returns>表示名</returns>
        public virtual string GetName(CultureInfo culture)
        {
            return name;
        }
    }
}
