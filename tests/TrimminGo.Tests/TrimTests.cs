/*
 * Tests the trim button. It checks that the chosen area is saved in the configured format, that
 * Auto follows the source file's format, and that an area reaching past the image or a cancelled
 * confirmation saves nothing. Answers are nested: the confirm dialog's answer queues the answer to
 * the save dialog before pressing OK, and that press opens the save dialog.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using velmenex.TrimminGo;
using Xunit;

namespace TrimminGo.Tests
{
    public class TrimTests : ProgramTest
    {
        static void SaveAs(string file)
        {
            // Mono's save dialog is a Form: the file name goes into its second combo box.
            When<Form>(dialog =>
            {
                // Makes sure the answer went to the save dialog and not to some other modal form.
                Assert.Equal("Save As", dialog.Text);
                dialog.Controls.OfType<ComboBox>().ElementAt(1).Text = file;
                ((Button)dialog.AcceptButton).PerformClick();
            });
        }

        /// <summary>
        /// Opens a picture in the given format and sets a 50x40 area at the given point.
        /// </summary>
        TestMainForm StartWith(ImageFormat format, Point coord)
        {
            var form = Start();
            form.Drop(Picture("a." + format.ToString().ToLower(), format));
            form.Box("trimingSizeWidth").Text = "50";
            form.Box("trimingSizeHeight").Text = "40";
            form.Config.TrimingCoord = coord;
            return form;
        }

        [Fact]
        public void TrimmingSavesTheChosenAreaInTheConfiguredFormat()
        {
            // The area runs from x 90 to 139 and y 30 to 69. Saved pixel (0,0) is source (90,30),
            // red. Saved pixel (15,0) is (105,30), blue. Saved pixel (30,10) is (120,40), the lime
            // pixel.
            var form = StartWith(ImageFormat.Bmp, new Point(90, 30));
            form.Config.FileFormat = FileFormat.Png;
            var output = Path.Combine(TempDir, "out");
            // Set inside the callback and checked once the click returns.
            Size confirmed = Size.Empty;
            When<ConfirmDialog>(dialog =>
            {
                confirmed = Find<PictureBox>(dialog, "pictureBox").Image.Size;
                // Queued before Press, because pressing OK is what opens the save dialog.
                SaveAs(output);
                Press(dialog, "ok");
            });

            form.Tool("toolStripButton1").PerformClick();

            Assert.Equal(new Size(50, 40), confirmed);
            // The chosen name has no extension; ".png" comes from the configured format.
            using (var saved = new Bitmap(output + ".png"))
            {
                Assert.Equal(ImageFormat.Png, saved.RawFormat);
                Assert.Equal(new Size(50, 40), saved.Size);
                Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), saved.GetPixel(15, 0).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), saved.GetPixel(30, 10).ToArgb());
            }
        }

        [Fact]
        public void AutoSavesInTheFormatOfTheFileAlsoWhenScaled()
        {
            var form = StartWith(ImageFormat.Png, new Point(0, 0));
            form.Config.FileFormat = FileFormat.Auto;
            var scale = (ToolStripComboBox)form.Tool("scaleFactor");
            // Scales the view to 50%. The file must still be saved with the source's PNG format.
            scale.SelectedIndex = scale.Items.IndexOf(System.Array.Find(ScaleFactor.Items, item => item.Value == 50));
            var output = Path.Combine(TempDir, "out");
            When<ConfirmDialog>(dialog =>
            {
                SaveAs(output);
                Press(dialog, "ok");
            });

            form.Tool("toolStripButton1").PerformClick();

            Assert.True(File.Exists(output + ".png"));
        }

        [Fact]
        public void AnAreaOutsideTheImageOrACancelledConfirmationSavesNothing()
        {
            // From x 160, a 50-pixel width reaches 210, past the 200-pixel image, so a message box
            // titled "トリミング" opens instead of the confirm dialog.
            var form = StartWith(ImageFormat.Png, new Point(160, 0));
            string message = null;
            When<Form>(box =>
            {
                message = box.Text;
                box.Close();
            });
            form.Tool("toolStripButton1").PerformClick();
            Assert.Equal("トリミング", message);

            form.Config.TrimingCoord = new Point(0, 0);
            string after = null;
            When<ConfirmDialog>(dialog =>
            {
                Press(dialog, "cancel");
                // Would catch any window opened after Cancel. `after` stays null, so none is
                // shown.
                When<Form>(other =>
                {
                    after = other.Text;
                    other.Close();
                });
            });
            form.Tool("toolStripButton1").PerformClick();

            Assert.Null(after);
            // Only the source picture is in the folder, so nothing was saved.
            Assert.Single(Directory.GetFiles(TempDir));
        }
    }
}
