/*
 * Tests the helpers behind the property grid and file formats. It checks that the property
 * converter gives display names in sort-index order and writes values through, and how FileFormat
 * maps to descriptions, ImageFormat values and extensions in both directions.
 */
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Linq;
using velmenex.TrimminGo;
using velmenex.Util;
using Xunit;

namespace TrimminGo.Tests
{
    public class UtilTests
    {
        /// <summary>
        /// Two properties have a SortIndex, and First has none.
        /// </summary>
        public class Sorted
        {
            [SortIndex(2)]
            public int Last { get; set; }
            [SortIndex(1)]
            [PropertyDisplayName("真ん中")]
            public int Middle { get; set; }
            public int First { get; set; }
        }

        /// <summary>
        /// Asks the object's type converter for its browsable properties, as the grid does, and
        /// returns their display names.
        /// </summary>
        static string[] Names(object component)
        {
            var converter = TypeDescriptor.GetConverter(component);
            return converter.GetProperties(null, component, new System.Attribute[] { BrowsableAttribute.Yes })
                .Cast<PropertyDescriptor>().Select(p => p.DisplayName).ToArray();
        }

        [Fact]
        public void PropertiesShowTheirDisplayNamesInSortIndexOrder()
        {
            var config = new Config();
            var names = Names(config);
            // Both sides are sorted, so only the set of display names is compared, not their
            // order.
            Assert.Equal(new[] { "位置", "サイズ", "スケール [%]", "ファイル形式", "確認画面を表示する", "不透明度（0～255）", "塗りつぶし色", "フレーム色" }.OrderBy(n => n), names.OrderBy(n => n));

            // The grid writes through the same descriptors.
            var size = TypeDescriptor.GetConverter(config).GetProperties(null, config, null)
                .Cast<PropertyDescriptor>().Single(p => p.Name == "TrimingSize");
            size.SetValue(config, new System.Drawing.Size(3, 4));
            Assert.Equal(new System.Drawing.Size(3, 4), config.TrimingSize);

            // First, which has no index, comes before indexes 1 and 2. Middle shows its
            // PropertyDisplayName, and the other two show their own names.
            Assert.Equal(new[] { "First", "真ん中", "Last" }, new PropertyDisplayConverter().GetProperties(null, new Sorted(), null)
                .Cast<PropertyDescriptor>().Select(p => p.DisplayName));
        }

        [Fact]
        public void FileFormatsMapToTheirNamesImageFormatsAndExtensions()
        {
            Assert.Equal(new[] { "元の画像に合わせる", "ビットマップ", "JPEG", "PNG", "GIF", "TIFF" },
                new[] { FileFormat.Auto, FileFormat.Bitmap, FileFormat.Jpeg, FileFormat.Png, FileFormat.Gif, FileFormat.Tiff }.Select(f => f.GetDescription()));
            // ImageFormat.Icon has no format of its own and maps to Bitmap.
            Assert.Equal(new[] { FileFormat.Bitmap, FileFormat.Jpeg, FileFormat.Png, FileFormat.Gif, FileFormat.Tiff, FileFormat.Bitmap },
                new[] { ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Gif, ImageFormat.Tiff, ImageFormat.Icon }.Select(f => f.GetFileFormat()).ToArray());
            // Auto maps to Bmp, the same as Bitmap.
            Assert.Equal(new[] { ImageFormat.Bmp, ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Gif, ImageFormat.Tiff },
                new[] { FileFormat.Auto, FileFormat.Bitmap, FileFormat.Jpeg, FileFormat.Png, FileFormat.Gif, FileFormat.Tiff }.Select(f => f.GetImageFormat()));
            // Only concrete formats have a default extension; Auto is not checked.
            Assert.Equal(new[] { ".bmp", ".jpg", ".png", ".gif", ".tif" },
                new[] { FileFormat.Bitmap, FileFormat.Jpeg, FileFormat.Png, FileFormat.Gif, FileFormat.Tiff }.Select(f => f.GetDefaultExtenstion()));
            // The JPEG dialog pattern lists both .jpg and .jpeg.
            Assert.Equal("*.jpg; *.jpeg", FileFormat.Jpeg.GetDialogExtenstions());
        }
    }
}
