/*
 * Draws Text inside the image bounds shrunk by Margin. Position chooses the alignment, and color,
 * opacity, font and optional antialiasing control its look. The Graphics settings it changes are
 * restored afterwards. Color and Font are excluded from XML serialization and mirrored by the
 * string properties Color_ and Font_. Each setter of a pair updates the other field, so whichever
 * side is assigned, both stay consistent for serialization and drawing. Opacity is clamped to the
 * range 0.0 to 1.0 on every assignment.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.IO;
using System.ComponentModel;
using velmenex.Util;
namespace velmenex.TrimminGo.Filter
{
    /// <summary>
    /// 指定文字列描画フィルタ。この処理では、指定した文字列を指定した位置に描画します。
    /// </summary>
    public class TextDrawingFilter : FilterBase
    {
        /// <summary>
        /// 描画する文字列を取得または設定します。
        /// </summary>
        [Category("文字列")]
        [Description("画像に描画する文字列を指定します")]
        [PropertyDisplayName("文字列")]
        public virtual string Text { get; set; }

        /// <summary>
        /// 文字列を描画する位置を取得または設定します。
        /// </summary>
        [Category("文字列")]
        [Description("文字列を描画する位置を指定します")]
        [PropertyDisplayName("位置")]
        public ContentAlignment Position { get; set; }

        /// <summary>
        /// 文字列を描画するときの画像の外側からの余白を取得または設定します。
        /// </summary>
        [Category("文字列")]
        [Description("文字列を描画するときの画像の外側からの余白を指定します")]
        [PropertyDisplayName("マージン")]
        public SizeF Margin { get; set; }

        /// <summary>
        /// Always written together with color_, by either the Color or the Color_ setter.
        /// </summary>
        Color color;    //文字の色
        /// <summary>
        /// 文字列の描画色を取得または設定します。
        /// </summary>
        [Category("文字列")]
        [Description("文字列の描画色を指定します")]
        [PropertyDisplayName("文字色")]
        [XmlIgnore]
        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                var cc = new ColorConverter();
                // Keeps the serialized string in step with the new color. Without this,
                // serialization would still write the previous value.
                color_ = cc.ConvertToString(color); //ここでも直しておかないと変更したはずなのに値が取得できない
            }
        }

        //シリアライズのためだけに使うプロパティ
        string color_;
        /// <summary>
        /// Hidden from the property grid, but public so XmlSerializer writes and reads it. Its
        /// setter rebuilds color from the string with ColorConverter.
        /// </summary>
        [Browsable(false)]
        public string Color_
        {
            get
            {
                return color_;
            }
            set
            {
                color_ = value;
                var cc = new ColorConverter();
                color = (Color)(cc.ConvertFrom(color_));
            }
        }

        /// <summary>
        /// Backing field for Opacity. After any set, it is within 0.0 to 1.0 for ordinary numbers.
        /// </summary>
        float _Opacity;
        /// <summary>
        /// 文字列の不透明度を取得または設定します。
        /// </summary>
        [Category("文字列")]
        [Description("文字列の不透明度を指定します")]
        [PropertyDisplayName("不透明度（0.0～1.0）")]
        public float Opacity
        {
            get { return _Opacity; }
            set
            {
                _Opacity = value;
                // Worked values: 1.5 is stored as 1.0, -0.2 as 0.0, and 0.4 is kept as is.
                if (value > 1.0f)
                {
                    _Opacity = 1.0f;    //最大を超えていたら補正する
                    return;
                }
                if (value < 0.0f)
                {
                    _Opacity = 0.0f;    //0を下回っていたら補正する
                }
            }
        }

        /// <summary>
        /// Always written together with font_, by either the Font or the Font_ setter.
        /// </summary>
        Font font;  //文字列のフォント
        /// <summary>
        /// 文字列のフォントを取得または設定します。
        /// </summary>
        [Category("文字列")]
        [Description("文字列のフォントを指定します")]
        [PropertyDisplayName("フォント")]
        [XmlIgnore]
        public Font Font
        {
            get { return font; }
            set
            {
                font = value;
                var fc = new FontConverter();
                font_ = fc.ConvertToString(font);   //ここで直しておかないと変更したはずなのに値が取得できない
            }
        }

        //シリアライズのためだけに使うプロパティ
        string font_;
        [Browsable(false)]
        public string Font_
        {
            get
            {
                return font_;
            }
            set
            {
                font_ = value;
                var fc = new FontConverter();
                // Rebuilds the Font object from its converter string when XML deserialization
                // assigns Font_.
                font = (Font)(fc.ConvertFrom(font_));
            }
        }

        /// <summary>
        /// 文字列をなめらかに描画するかを取得または設定します。
        /// </summary>
        [Category("文字列")]
        [Description("文字列をなめらかに描画するかどうかを指定します")]
        [PropertyDisplayName("アンチエイリアス")]
        public bool AntiAliasing
        {
            get;
            set;
        }

        /// <summary>
        /// TextDrawingFilterクラスの新しいインスタンスを初期化します。
        /// </summary>
        public TextDrawingFilter()
            : base()
        {
            // The defaults go through the property setters, so color_ and font_ are filled too and
            // a fresh instance serializes with these values.
            this.Position = ContentAlignment.TopLeft;
            this.Margin = SizeF.Empty;
            this.Color = Color.Black;
            this.Opacity = 1.0f;
            // Stores the shared Control.DefaultFont instance itself, not a copy.
            this.Font = System.Windows.Forms.Control.DefaultFont;
            this.AntiAliasing = true;
        }

        /// <summary>
        /// 画像に加工を施します。
        /// </summary>
        /// <param name="g">加工のために使用するGraphicsオブジェクト。</param>
        /// <param name="imageSize">加工を施す画像の画像サイズ。</param>
        /// <param name="fileInfo">加工を施す画像のファイル情報。</param>
        public override void Filter(System.Drawing.Graphics g, Size imageSize, FileInfo fileInfo)
        {
            // A null or empty Text draws nothing and leaves g unchanged.
            if (string.IsNullOrEmpty(this.Text))
            {
                return;
            }

            var f = new StringFormat();
            // Horizontal position maps to Alignment and vertical position to LineAlignment. For
            // example, BottomCenter gives Center horizontally and Far vertically.
            switch (this.Position)
            {
                case ContentAlignment.TopLeft:
                    f.Alignment = StringAlignment.Near;
                    f.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    f.Alignment = StringAlignment.Center;
                    f.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    f.Alignment = StringAlignment.Far;
                    f.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                    f.Alignment = StringAlignment.Near;
                    f.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleCenter:
                    f.Alignment = StringAlignment.Center;
                    f.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    f.Alignment = StringAlignment.Far;
                    f.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    f.Alignment = StringAlignment.Near;
                    f.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter:
                    f.Alignment = StringAlignment.Center;
                    f.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    f.Alignment = StringAlignment.Far;
                    f.LineAlignment = StringAlignment.Far;
                    break;
                // Any value other than the nine single positions, such as a combination of flags,
                // is drawn as top-right.
                default:
                    f.Alignment = StringAlignment.Far;
                    f.LineAlignment = StringAlignment.Near;
                    break;
            }
            //NoWrapを強制する
            f.FormatFlags = StringFormatFlags.NoWrap;
            // Combined with NoWrap, a line too wide for the rectangle is shortened with an
            // ellipsis instead of wrapping onto a new line.
            f.Trimming = StringTrimming.EllipsisPath;

            // Inflate with negative values shrinks every side. A 640x480 image with Margin 10x5
            // gives the rectangle X=10, Y=5, W=620, H=470.
            var r = new RectangleF(0, 0, imageSize.Width, imageSize.Height);
            r.Inflate(-Margin.Width, -Margin.Height);

            //スムージングモードを記憶しておく
            var originalTextRenderingHint = g.TextRenderingHint;
            // Both settings are saved so the caller's Graphics is left as it was for any later
            // filters.
            var originalPixelOffsetMode = g.PixelOffsetMode;

            if (this.AntiAliasing)
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                // Half pixel offset is applied together with antialiasing. When AntiAliasing is
                // false, neither setting is touched.
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half; //無いとAntiAliasはなったが、低クオリティだった
            }

            // Opacity is scaled to an alpha value and truncated, so 0.5 gives 127. FromArgb keeps
            // the RGB of Color and replaces only its alpha.
            using (var b = new SolidBrush(Color.FromArgb((int)(this.Opacity * 255), this.Color)))
            {
                //文字列を描く
                g.DrawString(this.Text, this.Font, b, r, f);
            }
            // The StringFormat is released once drawing is done.
            f.Dispose();

            //設定を戻しておく
            g.TextRenderingHint = originalTextRenderingHint;
            // Restores the saved values, even when AntiAliasing left them unchanged.
            g.PixelOffsetMode = originalPixelOffsetMode;
        }

        /// <summary>
        /// このインスタンスを表す文字列を取得します。
        /// </summary>
        /// <returns>このインスタンスを表す文字列。</returns>
        public override string ToString()
        {
            // Shows the text in quotes when it is set; otherwise shows a generic label.
            if (!string.IsNullOrEmpty(this.Text))
            {
                return "\"" + this.Text + "\"";
            }
            return "指定文字列";
        }
    }
}
