/*
 * Selects which part of a file's name to use: the full path, the name with or without extension,
 * or a regular-expression extract from the full path.
 */
using velmenex.Util;
using System.ComponentModel;

namespace velmenex.TrimminGo.Filter
{
    [TypeConverter(typeof(EnumDisplayNameConverter))]
    public enum FilenameMode
    {
        [EnumDisplayName("パスまで含む完全なファイル名")]
        Fullname,
        [EnumDisplayName("パスを含まないファイル名（拡張子あり）")]
        FileName,
        [EnumDisplayName("パスを含まないファイル名（拡張子なし）")]
        FileNameWithoutExtension,
        [EnumDisplayName("完全なファイル名から正規表現で抜き出す")]
        Regex,
    }
}
