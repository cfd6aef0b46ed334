using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;
using velmenex.Util;
namespace velmenex.TrimminGo.Filter
{
    /// <summary>
    /// fileInfoから指定したDateTimeを取得するフィルタを作るための基底クラスです。
    /// </summary>
    public class DateTimeDrawingFilterBase : TextDrawingFilter
    {
        /// <summary>
        /// DateTimeDrawingFilterBaseクラスの新しいインスタンスを初期化します。
        /// </summary>
        public DateTimeDrawingFilterBase()
            : base()
        {
            //デフォルト値
            this.Format = "yyyy/MM/dd HH:mm";
        }

        /// <summary>
        /// 描画する文字列を取得または設定します。DateTimeクラスのコードでは、直接文字列を指定する機能を使わないので隠します。
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public override string Text
        {
            // Hidden and not serialized, because subclasses overwrite the text on every Filter
            // call.
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// 日時の書式指定文字列を取得または設定します。
        /// </summary>
        [Category("日時")]
        [Description("日時の書式指定文字列を指定します（年：yyyy、月：MM、日：dd、時：HH、分：mm など。詳細は\"カスタム DateTime 書式指定文字列\"で検索）")]
        [PropertyDisplayName("フォーマット")]
        public string Format { get; set; }
    }

    /// <summary>
    /// ファイルの作成日時を描画するフィルタ。
    /// </summary>
    public class CreationTimeDrawingFilter : DateTimeDrawingFilterBase
    {
        /// <summary>
        /// 画像に加工を施します。
        /// </summary>
        /// <param name="g">加工のために使用するGraphicsオブジェクト。</param>
        /// <param name="imageSize">加工を施す画像の画像サイズ。</param>
        /// <param name="fileInfo">加工を施す画像のファイル情報。</param>
        public override void Filter(System.Drawing.Graphics g, System.Drawing.Size imageSize, FileInfo fileInfo)
        {
            // Regenerated on each call, so any earlier Text is overwritten. fileInfo must not be
            // null. A null Format gives the general date format.
            this.Text = fileInfo.CreationTime.ToString(this.Format);

            //対象文字列を生成したら基底クラスの処理をさせる
            base.Filter(g, imageSize, fileInfo);
        }

        /// <summary>
        /// このインスタンスを表す文字列を取得します。
        /// </summary>
        /// <returns>このインスタンスを表す文字列。</returns>
        public override string ToString()
        {
            // Fixed label, because the text depends on the file being processed.
            return "ファイル作成日時";
        }

        /// <summary>
        /// The base constructor sets the default Format.
        /// </summary>
        public CreationTimeDrawingFilter()
        {
        }

    }
}
