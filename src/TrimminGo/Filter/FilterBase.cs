/*
 * Abstract base for image filters. Each subclass draws onto a supplied Graphics, given the image
 * size and file info. Enabled starts as true. Clone produces a copy that can be edited
 * independently of its value fields.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using velmenex.Util;
namespace velmenex.TrimminGo.Filter
{
    /// <summary>
    /// 画像に施す加工のための抽象クラスです。
    /// </summary>
    [TypeConverter(typeof(PropertyDisplayConverter))]
    public abstract class FilterBase
    {
        /// <summary>
        /// このフィルタを適用するかどうかを取得または設定します。
        /// </summary>
        [Category("有効／無効")]
        [Description("このフィルタを適用するかどうかを指定します")]
        [PropertyDisplayName("有効")]
        public bool Enabled
        {
            get;
            set;
        }

        /// <summary>
        /// FilterBaseクラスの新しいインスタンスを初期化します。
        /// </summary>
        public FilterBase()
        {
            //デフォルトは有効
            this.Enabled = true;
        }

        /// <summary>
        /// 画像に加工を施します。
        /// </summary>
        /// <param name="g">加工のために使用するGraphicsオブジェクト。</param>
        /// <param name="imageSize">加工を施す画像の画像サイズ。</param>
        /// <param name="fileInfo">加工を施す画像のファイル情報。</param>
        public abstract void Filter(System.Drawing.Graphics g, Size imageSize, FileInfo fileInfo);

        /// <summary>
        /// このインスタンスのコピーを生成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        public FilterBase Clone()
        {
            // MemberwiseClone is shallow. Reference-typed fields of subclasses, such as
            // TextDrawingFilter's Font, are shared between the copy and the original.
            return (FilterBase)this.MemberwiseClone();
        }
    }
}
