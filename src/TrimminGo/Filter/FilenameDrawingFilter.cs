/*
 * Draws a name taken from the image's file onto the image. Before each draw it recomputes the
 * inherited Text from the file according to FilenameMode, then hands drawing to the text filter.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Xml.Serialization;
using velmenex.Util;
using System.Text.RegularExpressions;

namespace velmenex.TrimminGo.Filter {
    /// <summary>
    /// Filename drawing filter.
    /// </summary>
    public class FilenameDrawingFilter : TextDrawingFilter {

        /// <summary>
        /// This is hidden from the grid and skipped by the serializer because Filter overwrites it
        /// from the file on every call.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public override string Text {
            get {
                return base.Text;
            }
            set {
                base.Text = value;
            }
        }

        [Description("ファイル名の表示方法を指定します")]
        [Category("ファイル名")]
        [PropertyDisplayName("モード")]
        public FilenameMode FilenameMode {
            get;
            set;
        }

        [Description("モードが正規表現のときのみ有効。正規表現パターンを指定します。")]
        [PropertyDisplayName("正規表現パターン")]
        [Category("ファイル名")]
        public string FilenameRegexPattern {
            get;
            set;
        }

        [PropertyDisplayName("正規表現出力文字列")]
        [Description("モードが正規表現のときのみ有効。パターンに一致したグループから描画する文字列を生成する書式文字列を指定します。一致したグループは {0}, {1}, ... のように指定します。")]
        [Category("ファイル名")]
        public string FilenameRegexOutput {
            get;
            set;
        }

        public string GetFilename(FileInfo fileInfo) {
            switch (FilenameMode) {
                case FilenameMode.FileName:
                    return fileInfo.Name;
                case FilenameMode.FileNameWithoutExtension:
                    return Path.GetFileNameWithoutExtension(fileInfo.Name);
                case FilenameMode.Regex:
                if (string.IsNullOrEmpty(FilenameRegexPattern) || string.IsNullOrEmpty(FilenameRegexOutput)) {
                    return string.Empty;
                }
                // The pattern is matched against the full path, not just the name. Placeholder {n}
                // takes capture group n+1, since group 0 is the whole match. Example: pattern
                // (\d+)_(\w+)\.jpg on C:\img\12_cat.jpg with output {1}-{0} gives cat-12.
                var match = Regex.Match(fileInfo.FullName, FilenameRegexPattern);
                var result = FilenameRegexOutput;
                if (match.Success) {
                    for (int i = 1; i <= match.Groups.Count; i++) {
                        // Dollar signs are doubled because Regex.Replace treats $ in a replacement
                        // as a group reference.
                        result = Regex.Replace(result, @"\{" + (i - 1) + @"\}", match.Groups[i].Value.Replace("$", "$$"));
                    }
                }
                // An output left unchanged, whether there was no match or it had no placeholders,
                // is replaced by the fixed text Filename.
                if (!FilenameRegexOutput.Equals(result)) {
                    return result;
                } else {
                    return "Filename";
                }
                default:  
                    return fileInfo.FullName;
            }
        }

        public override void Filter(Graphics g, Size imageSize, FileInfo fileInfo) {
            // Text is refreshed first, so the base draw sees the name for this file rather than
            // the previous one.
            Text = GetFilename(fileInfo);
            base.Filter(g, imageSize, fileInfo);
        }

        public override string ToString() {
            return "ファイル名";
        }
    }
}
