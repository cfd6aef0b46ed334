/*
 * Before each draw, replaces the inherited Text with the current local time formatted by Format,
 * then lets the base class draw it. ToString supplies the fixed label shown for this filter.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using velmenex.Util;

namespace velmenex.TrimminGo.Filter {
    public class DateTimeDrawingFilter : DateTimeDrawingFilterBase {

        public override void Filter(Graphics g, Size imageSize, FileInfo fileInfo) {
            Text = DateTime.Now.ToString(Format);
            base.Filter(g, imageSize, fileInfo);
        }

        public override string ToString() {
            return "現在日時";
        }
    }
}
