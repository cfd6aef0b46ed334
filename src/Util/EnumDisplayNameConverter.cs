/*
 * Converts between enum values and the display names given by EnumDisplayNameAttribute, for use as
 * a PropertyGrid TypeConverter. Strings are matched against every field's display name, and values
 * are turned into their attribute name. Whenever no attribute applies, the call falls through to
 * EnumConverter, which works with the plain member names.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
namespace velmenex.Util
{
    /// <summary>
    /// 列挙型と文字列を相互変換するクラスです。変換元の文字列は、EnumDisplayNameAttributeクラスで指定された表示名です。
    /// </summary>
    /// <remarks>
    /// PropertyGridで列挙型を表示するとき、各項目に表示名を割り当てるときはEnumDisplayNameAttributeクラスで属性を記述し、EnumDisplayNameConverterクラスで文字列と列挙型を相互変換します。
    /// </remarks>
    ///
    /// <example>
    /// 以下に使用例を示します。
    ///
    /// まずは列挙型で各項目に対し、EnumDisplayNameAttributeを記述します。
    /// <code>
    /// private enum SampleEnum
    /// {
    ///  [EnumDisplayName("列挙型のString1に対する表示名です")]
    ///  String1,
    ///  [EnumDisplayName("列挙型のString2に対する表示名です")]
    ///  String2,
    /// }
    /// </code>
    ///
    /// PropertyGridで使用する場合、次のように使用します。
    /// <code>
    /// //フィールド部に
    /// private SampleEnum sampleEnum;
    ///
    /// //プロパティ部に
    /// [TypeConverter(typeof(EnumDisplayNameConverter))]
    /// public SampleEnum SampleEnum
    /// {
    ///  get
    ///  {
    ///   return sampleEnum;
    ///  }
    ///  set
    ///  {
    ///   sampleEnum = value;
    ///  }
    /// }
    /// </code>
    /// </example>
    public class EnumDisplayNameConverter : EnumConverter
    {
        /// <summary>
        /// EnumDisplayNameConverterクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="type">変換する列挙型の型情報。</param>
        public EnumDisplayNameConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// 指定された文字列を、その文字列に割り当てられている列挙型の値に変換します。
        /// </summary>
        /// <param name="context">書式に対するコンテキスト情報を指定します。このパラメータにはnullを指定することができます。</param>
        /// <param name="culture">カルチャ情報です。nullを指定すると、現在のスレッドのCultureInfo.CurrentCultureプロパティを使用します。</param>
        /// <param name="valueToConvert">変換する文字列。</param>
        /// <returns>変換した列挙型の値。</returns>
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object valueToConvert)
        {
            // Non-string input, and strings that match no display name, go to the base conversion.
            string valueString = valueToConvert as string;
            if (valueString != null)
            {
                // GetFields also returns fields without the attribute. Their display name is null,
                // so they never match a string. When two members share a display name, the first
                // field returned wins.
                foreach (FieldInfo fi in EnumType.GetFields())
                {
                    string name = GetDisplayName(fi, culture);
                    if (name == valueString)
                    {
                        // The enum members are static fields, so GetValue takes null and returns
                        // the boxed enum value.
                        return fi.GetValue(null);
                    }
                }
            }
            // The base EnumConverter parses member names, so "String1" still converts even though
            // it is not a display name.
            return base.ConvertFrom(context, culture, valueToConvert);
        }

        /// <summary>
        /// 指定された列挙型の値を、表示名（文字列）に変換します。具体的には、EnumDisplayNameAttributeクラスにより指定した属性を取得します。
        /// </summary>
        /// <param name="context">書式に対するコンテキスト情報を指定します。このパラメータにはnullを指定することができます。</param>
        /// <param name="culture">カルチャ情報です。nullを指定すると、現在のスレッドのCultureInfo.CurrentCultureプロパティを使用します。</param>
        /// <param name="value">変換する列挙型の値。</param>
        /// <param name="destinationType">変換後の型。</param>
        /// <returns>変換した列挙型に対応する表示名です。</returns>
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // Enum.GetName returns null for a value that is not a defined member, such as an
                // undefined number. Such values go to the base conversion.
                string valueString = Enum.GetName(EnumType, value);
                if (valueString != null)
                {
                    FieldInfo fi = EnumType.GetField(valueString);
                    string name = GetDisplayName(fi, culture);
                    // A member without the attribute yields null here and is converted by the base
                    // class to its member name.
                    if (name != null)
                    {
                        return name;
                    }
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// 指定されたフィールドから表示名を取得します。
        /// </summary>
        /// <param name="field">表示名を取得したいフィールド。</param>
        /// <param name="culture">カルチャ情報です。nullを指定すると、現在のスレッドのCultureInfo.CurrentCultureプロパティを使用します。</param>
        /// <returns>表示名文字列。</returns>
        private string GetDisplayName(FieldInfo field, CultureInfo culture)
        {
            // A null field, as from GetField on an unknown name, yields no display name instead of
            // throwing.
            if (field == null)
            {
                return null;
            }
            var attribute = Attribute.GetCustomAttribute(field, typeof(EnumDisplayNameAttribute)) as EnumDisplayNameAttribute;
            if (attribute != null)
            {
                // Passes the culture through to the attribute. The base attribute class ignores
                // it.
                return attribute.GetName(culture);
            }
            return null;
        }
    }
}
