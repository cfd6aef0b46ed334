namespace velmenex.TrimminGo
{
    /// <summary>
    /// スケールの選択肢です。
    /// </summary>
    public class ScaleFactor
    {
        /// <summary>
        /// スケールのコンボボックスに並べる固定の選択肢です。
        /// </summary>
        public static readonly ScaleFactor[] Items = new ScaleFactor[] {
            new ScaleFactor { Value = 100, Text = "100%" },
            new ScaleFactor { Value = 75, Text = "75%" },
            new ScaleFactor { Value = 50, Text = "50%" },
            new ScaleFactor { Value = 25, Text = "25%" },
        };

        /// <summary>
        /// 縮小率 [%] を取得または設定します。
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// コンボボックスに表示する文字列を取得または設定します。
        /// </summary>
        public string Text { get; set; }

        public override string ToString()
        {
            return this.Text;
        }
    }
}
