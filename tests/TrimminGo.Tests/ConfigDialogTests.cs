/*
 * Checks the settings dialog opened from the main window. Edits in its property grid show in the
 * main form while the dialog is still open, Cancel puts the earlier settings back, and OK keeps
 * them in the program folder's config file when the form closes. Each test queues the dialog's
 * answer with When before clicking configButton, because that click opens a modal dialog and does
 * not return until it closes.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using velmenex.TrimminGo;
using Xunit;

namespace TrimminGo.Tests
{
    public class ConfigDialogTests : ProgramTest
    {
        /// <summary>
        /// Text of the status strip label that shows the description of the current FileFormat.
        /// </summary>
        static string FileFormatLabel(TestMainForm form)
        {
            return form.Control<StatusStrip>("statusStrip").Items["fileFormatLabel"].Text;
        }

        [Fact]
        public void EditsReachTheMainWindowAtOnceAndCancelPutsTheOldConfigBack()
        {
            var form = Start();
            form.Drop(Picture("a.png", ImageFormat.Png));
            When<ConfigDialog>(dialog =>
            {
                Edit<Config>(dialog, config =>
                {
                    // The grid edits an object other than form.Config, yet the assertions below
                    // see the new values at once. They reach the main window through the change
                    // notification that Edit raises.
                    Assert.NotSame(form.Config, config);
                    config.MaskAlpha = 200;
                    config.FileFormat = FileFormat.Gif;
                    config.TrimingSize = new Size(20, 10);
                    config.ScaleFactor = 50;
                });
                Assert.Equal(200, form.Config.MaskAlpha);
                Assert.Equal("GIF", FileFormatLabel(form));
                Assert.Equal("20", form.Box("trimingSizeWidth").Text);
                // A scale of 50 turns the 200x100 picture into 100x50.
                Assert.Equal(new Size(100, 50), form.ShownImage.Size);
                Press(dialog, "cancel");
            });
            form.Tool("configButton").PerformClick();

            // After Cancel, every setting is back at its fresh-start value: MaskAlpha 128, the
            // Auto format label, width 150 and the unscaled 200x100 image.
            Assert.Equal(128, form.Config.MaskAlpha);
            Assert.Equal("元の画像に合わせる", FileFormatLabel(form));
            Assert.Equal("150", form.Box("trimingSizeWidth").Text);
            Assert.Equal(new Size(200, 100), form.ShownImage.Size);

            When<ConfigDialog>(dialog =>
            {
                Edit<Config>(dialog, config => config.FrameColor = Color.Red);
                Press(dialog, "ok");
            });
            form.Tool("configButton").PerformClick();
            form.Close();
            // Close writes the config, and FrameColor Red comes back from the file because OK was
            // pressed.
            Assert.Equal(Color.Red, Config.Load(ProgramFile("config")).FrameColor);
        }

        [Fact]
        public void AUserDefinedScaleReplacesTheEarlierOne()
        {
            // Saving the config before Start makes the form begin with scale 37 rather than its
            // default.
            new Config { ScaleFactor = 37 }.Save(ProgramFile("config"));
            var form = Start();
            form.Drop(Picture("a.png", ImageFormat.Png));
            When<ConfigDialog>(dialog =>
            {
                // Two edits in one dialog session; only the second, 40, must reach the config and
                // the combo box.
                Edit<Config>(dialog, config => config.ScaleFactor = 50);
                Edit<Config>(dialog, config => config.ScaleFactor = 40);
                Press(dialog, "ok");
            });
            form.Tool("configButton").PerformClick();

            Assert.Equal(40, form.Config.ScaleFactor);
            Assert.Equal("40%", form.Tool("scaleFactor").Text);
            // 40% of 200x100 is 80x40.
            Assert.Equal(new Size(80, 40), form.ShownImage.Size);
        }
    }
}
