/*
 * Holds the trimming settings (area position and size, scale, save format, confirm-dialog flag and
 * mask colors), shows them in a property grid through PropertyDisplayConverter, and persists them
 * to XML. Each color is kept twice: a Color the grid edits but the serializer skips, and a string
 * twin the serializer writes but the grid hides. Every setter rewrites its twin, so the pair stays
 * equal. Save and Load round-trip the public read/write properties with XmlSerializer, and Clone
 * copies them into a fresh instance.
 */
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using velmenex.Util;

namespace velmenex.TrimminGo {
    /// <summary>
    /// The converter lets the property grid build this object's property list and orders that list
    /// by sort index.
    /// </summary>
    [TypeConverter(typeof(PropertyDisplayConverter))]
    public class Config {

        private Color maskColor = Color.White;
        private Color frameColor = Color.White;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Config() {
            // This runs before any object-initializer or deserialized values are applied, so
            // whatever Clone or a file leaves unset keeps these defaults.
            Initialize();
        }

        /// <summary>
        /// デフォルト値で初期化
        /// </summary>
        public void Initialize() {
            // The fields are assigned directly here rather than through the setters, so each
            // string twin is set by hand right after its color to keep the pair in sync.
            var cconv = new ColorConverter();
            maskColor = Color.White;
            maskColor2 = cconv.ConvertToString(maskColor);
            frameColor = Color.White;
            frameColor2 = cconv.ConvertToString(frameColor);
            // 128 of 255 makes the mask roughly half opaque.
            MaskAlpha = 128;
            TrimingSize = new Size(150, 150);
            FileFormat = FileFormat.Auto;
            ScaleFactor = 100;
            TrimingCoord = Point.Empty;
            ShowConfirmDialog = true;
        }
        [PropertyDisplayName("位置")]
        [Description("トリミング範囲の左上端の座標を指定します")]
        [Category("トリミング")]
        public Point TrimingCoord {
            get;
            set;
        }
        [Description("トリミング範囲の縦横のサイズを指定します")]
        [Category("トリミング")]
        [PropertyDisplayName("サイズ")]
        public Size TrimingSize {
            get;
            set;
        }
        [PropertyDisplayName("スケール [%]")]
        [Category("トリミング")]
        [Description("画像の縮小率を指定します")]
        public int ScaleFactor {
            get;
            set;
        }
        [Category("保存")]
        [PropertyDisplayName("ファイル形式")]
        [Description("トリミングした画像の保存形式を指定します")]
        public FileFormat FileFormat {
            get;
            set;
        }
        [Description("trueにするとトリミングした画像を保存する前に確認画面を表示します．")]
        [Category("保存")]
        [PropertyDisplayName("確認画面を表示する")]
        public bool ShowConfirmDialog {
            get;
            set;
        }
        /// <summary>
        /// The byte type itself enforces the 0–255 range given in the description.
        /// </summary>
        [PropertyDisplayName("不透明度（0～255）")]
        [Description("トリミング範囲以外の領域の塗りつぶしの不透明度を 0～255 の数値で指定します")]
        [Category("マスク")]
        public byte MaskAlpha {
            get;
            set;
        }
        /// <summary>
        /// XmlIgnore keeps this Color out of the file; its value is saved and restored through
        /// MaskColor2.
        /// </summary>
        [Description("トリミング範囲以外の領域を塗りつぶす色を指定します")]
        [Category("マスク")]
        [XmlIgnore]
        [PropertyDisplayName("塗りつぶし色")]
        public Color MaskColor {
            get {
                return maskColor;
            }
            set {
                maskColor = value;
                var converter = new ColorConverter();
                maskColor2 = converter.ConvertToString(maskColor);
            }
        }
        /// <summary>
        /// This string is hidden from the grid but serialized. On load its setter parses the text
        /// back into maskColor, so it is how the mask color survives a save.
        /// </summary>
        [Browsable(false)]
        public string MaskColor2 {
            get {
                return maskColor2;
            }
            set {
                maskColor2 = value;
                var converter = new ColorConverter();
                maskColor = (Color)converter.ConvertFrom(maskColor2);
            }
        }
        [PropertyDisplayName("フレーム色")]
        [Description("トリミング範囲を示すフレーム色を指定します")]
        [XmlIgnore]
        [Category("マスク")]
        public Color FrameColor {
            get {
                return frameColor;
            }
            set {
                frameColor = value;
                var converter = new ColorConverter();
                frameColor2 = converter.ConvertToString(frameColor);
            }
        }
        [Browsable(false)]
        public string FrameColor2 {
            get {
                return frameColor2;
            }
            set {
                frameColor2 = value;
                var converter = new ColorConverter();
                frameColor = (Color)converter.ConvertFrom(frameColor2);
            }
        }

        private string maskColor2;
        private string frameColor2;

        /// <summary>
        /// クローンを生成
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public Config Clone() {
            // MaskColor and FrameColor are set through their properties, which also refreshes the
            // string twins, so both color pairs are copied along with the rest.
            return new Config() {
                MaskColor = this.MaskColor,
                MaskAlpha = this.MaskAlpha,
                FileFormat = this.FileFormat,
                FrameColor = this.FrameColor,
                ScaleFactor = this.ScaleFactor,
                TrimingSize = this.TrimingSize,
                TrimingCoord = this.TrimingCoord,
                ShowConfirmDialog = this.ShowConfirmDialog
            };
        }

        /// <summary>
        /// ファイルに保存
        /// </summary>
        public void Save(string file) {
            // This writes every public read/write property that lacks XmlIgnore, so the colors are
            // stored only as MaskColor2 and FrameColor2. StreamWriter overwrites any existing
            // file.
            XmlSerializer serializer = new XmlSerializer(typeof(Config));
            using (StreamWriter writer = new StreamWriter(file)) {
                serializer.Serialize(writer, this);
                writer.Close();
            }
        }
        /// <summary>
        /// ファイルから読み込む
        /// </summary>
        static public Config Load(string file) {
            // A missing or malformed file (e.g. cut off by an interrupted save) yields defaults.
            Config conf = null;
            if (File.Exists(file)) {
                XmlSerializer serializer = new XmlSerializer(typeof(Config));
                using (FileStream stream = new FileStream(file, FileMode.Open)) {
                    try {
                        // The serializer builds the object through the parameterless constructor
                        // first, so elements absent from the file keep the values from Initialize.
                        conf = (Config)serializer.Deserialize(stream);
                    } catch (System.InvalidOperationException) {
                        conf = new Config();
                    }
                    stream.Close();
                }
            } else {
                conf = new Config();
            }
            return conf;
        }
    }
}
