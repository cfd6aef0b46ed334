/*
 * Pairs each output image format with a Japanese display label through EnumDisplayName and
 * attaches EnumDisplayNameConverter; Auto comes first, so it is the default value zero.
 */
using velmenex.Util;
using System.ComponentModel;

namespace velmenex.TrimminGo
{
    [TypeConverter(typeof(EnumDisplayNameConverter))]
    public enum FileFormat
    {
        [EnumDisplayName("元の画像に合わせる")]
        Auto,
        [EnumDisplayName("ビットマップ")]
        Bitmap,
        [EnumDisplayName("JPEG")]
        Jpeg,
        [EnumDisplayName("PNG")]
        Png,
        [EnumDisplayName("GIF")]
        Gif,
        [EnumDisplayName("TIFF")]
        Tiff,
    }
}
