/*
 * Maps the FileFormat enum to dialog display names, to GDI+ ImageFormat objects and to save-dialog
 * extension strings. The static constructor reflects over FileFormat once and collects each tagged
 * member's display name into texts. GetDescription then indexes that array by the enum's integer
 * value, so it assumes the tagged members come back in the same order as consecutive values
 * starting at zero. The other conversions are fixed if/switch chains that fall back to Bitmap or
 * ".bmp" for anything they do not recognise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Imaging;
using System.Windows.Forms;
using velmenex.Util;
namespace velmenex.TrimminGo
{
    /// <summary>
    /// FileFormat列挙型の拡張クラスです。
    /// </summary>
    static class FileFormatUtil
    {
        /// <summary>
        /// ダイアログに表示する名前を配列に格納するときのコピー用の配列です。
        /// </summary>
        static string[] texts;

        /// <summary>
        /// Runs once, before the first call to any method here, so texts is filled before
        /// GetDescription reads it.
        /// </summary>
        static FileFormatUtil()
        {
            //FileFormat列挙型の表示用名前を配列にコピー
            var displayNames = new List<string>();
            // GetMembers returns every public member of the enum type, including inherited
            // methods. The attribute check below keeps only the members tagged with
            // EnumDisplayNameAttribute.
            foreach (var m in typeof(FileFormat).GetMembers())
            {
                var attributes = m.GetCustomAttributes(typeof(EnumDisplayNameAttribute), false);
                if (attributes.Length > 0)
                {
                    // Only the first matching attribute of a member is used. The name is read
                    // through Name, which passes the current culture.
                    displayNames.Add(((EnumDisplayNameAttribute)attributes[0]).Name);
                }
            }
            texts = displayNames.ToArray();
        }

        /// <summary>
        /// 指定された値をダイアログに表示する文字列に変換します。
        /// </summary>
        /// <param name="value">変換する値。</param>
        /// <returns>変換された文字列。</returns>
        public static string GetDescription(this FileFormat value)
        {
            // The enum value is used directly as the array index. A value outside 0 to
            // texts.Length - 1 throws IndexOutOfRangeException.
            return texts[(int)value];
        }

        /// <summary>
        /// 指定されたImageFormatからFileFormat列挙型の値を取得します。
        /// </summary>
        /// <param name="src">変換するImageFormat。</param>
        /// <returns>変換元のImageFormatに一致するFileFormat列挙型の値。一致する列挙型がない場合はFileFormat.Bitmap。</returns>
        public static FileFormat GetFileFormat(this ImageFormat src)
        {
            // ImageFormat.Equals compares the format Guid, so an instance read from a loaded Image
            // matches the static property. A null src throws NullReferenceException here.
            if (src.Equals(ImageFormat.Bmp))
            {
                return FileFormat.Bitmap;
            }
            if (src.Equals(ImageFormat.Jpeg))
            {
                return FileFormat.Jpeg;
            }
            if (src.Equals(ImageFormat.Png))
            {
                return FileFormat.Png;
            }
            if (src.Equals(ImageFormat.Gif))
            {
                return FileFormat.Gif;
            }
            if (src.Equals(ImageFormat.Tiff))
            {
                return FileFormat.Tiff;
            }
            // Any other format, such as Icon or Emf, is reported as Bitmap.
            // GetImageFormat(GetFileFormat(x)) therefore yields Bmp for those formats.
            return FileFormat.Bitmap;
        }

        /// <summary>
        /// 指定されたFileFormat列挙型の値に対応するImageFormatを取得します。
        /// </summary>
        /// <param name="value">ImageFormatを取得するFileFormat列挙型の値。</param>
        /// <returns>指定された変換元の値に一致するImageFormat。指定された値がFileFormat列挙型のメンバでない場合はImageFormat.Bmp。</returns>
        public static ImageFormat GetImageFormat(this FileFormat value)
        {
            // Inverse of GetFileFormat for the five named members. Any other value yields Bmp.
            switch (value)
            {
                case FileFormat.Bitmap:
                    return ImageFormat.Bmp;
                case FileFormat.Jpeg:
                    return ImageFormat.Jpeg;
                case FileFormat.Png:
                    return ImageFormat.Png;
                case FileFormat.Gif:
                    return ImageFormat.Gif;
                case FileFormat.Tiff:
                    return ImageFormat.Tiff;
                default:
                    return ImageFormat.Bmp;
            }
        }

        /// <summary>
        /// 指定されたFileFormat列挙型の値に対応する「名前を付けて保存」ダイアログで用いる拡張子情報を取得します。
        /// </summary>
        /// <param name="value">拡張子情報を取得するFileFormat列挙型の値。</param>
        /// <returns>指定された変換元の値に一致する拡張子情報。指定された値がFileFormat列挙型のメンバでない場合は"*.bmp"。</returns>
        public static string GetDialogExtenstions(this FileFormat value)
        {
            // Returns the pattern half of a SaveFileDialog filter entry. Jpeg lists two patterns
            // separated by a semicolon, so both .jpg and .jpeg files are shown.
            switch (value)
            {
                case FileFormat.Bitmap:
                    return "*.bmp";
                case FileFormat.Jpeg:
                    return "*.jpg; *.jpeg";
                case FileFormat.Png:
                    return "*.png";
                case FileFormat.Gif:
                    return "*.gif";
                case FileFormat.Tiff:
                    return "*.tif";
                default:
                    return "*.bmp";
            }
        }

        /// <summary>
        /// 指定されたFileFormat列挙型の値に対応する既定の拡張子（ドット含む）を取得します。
        /// </summary>
        /// <param name="value">拡張子情報を取得するFileFormat列挙型の値。</param>
        /// <returns>指定された変換元の値に一致する拡張子。指定された値がFileFormat列挙型のメンバでない場合は".bmp"。</returns>
        public static string GetDefaultExtenstion(this FileFormat value)
        {
            // The result includes the leading dot. Jpeg picks ".jpg", even though the dialog
            // pattern also accepts ".jpeg".
            switch (value)
            {
                case FileFormat.Bitmap:
                    return ".bmp";
                case FileFormat.Jpeg:
                    return ".jpg";
                case FileFormat.Png:
                    return ".png";
                case FileFormat.Gif:
                    return ".gif";
                case FileFormat.Tiff:
                    return ".tif";
                default:
                    return ".bmp";
            }
        }
    }
}
