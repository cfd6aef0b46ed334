/*
 * Draws a file's last-write time (local time) as text: Filter formats it with the inherited Format
 * into Text before the base class draws, so the order matters.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using velmenex.Util;

namespace velmenex.TrimminGo.Filter
{
    public class LastWriteTimeDrawingFilter : DateTimeDrawingFilterBase
    {
        public override void Filter (Graphics g, Size imageSize, FileInfo fileInfo)
        {
            this.Text = fileInfo.LastWriteTime.ToString (this.Format);
            base.Filter (g, imageSize, fileInfo);
        }

        public override string ToString ()
        {
            return "最終更新日時";
        }
    }
}
