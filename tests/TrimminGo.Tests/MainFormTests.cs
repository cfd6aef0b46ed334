/*
 * Tests the main window. It checks that settings load at start and are saved on close, that
 * truncated settings files are recovered, and what happens when an image or a non-image is
 * dropped. It also covers choosing a scale, typing in the size boxes, and moving the frame through
 * the coordinate dialog, its history and the arrow keys.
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
    public class MainFormTests : ProgramTest
    {
        [Fact]
        public void StartLoadsTheConfigFromTheProgramFolderAndClosingWritesItBack()
        {
            // Written before Start, so the form has these values from the moment it opens.
            new Config { TrimingSize = new Size(123, 45), FileFormat = FileFormat.Png }.Save(ProgramFile("config"));

            var form = Start();
            Assert.Equal("123", form.Box("trimingSizeWidth").Text);
            Assert.Equal("45", form.Box("trimingSizeHeight").Text);
            // Typing a width changes the config. Close then writes 77 while the Png format stays
            // as loaded.
            form.Box("trimingSizeWidth").Text = "77";
            form.Close();

            var saved = Config.Load(ProgramFile("config"));
            Assert.Equal(new Size(77, 45), saved.TrimingSize);
            Assert.Equal(FileFormat.Png, saved.FileFormat);
        }

        [Fact]
        public void FilesCutOffByAnInterruptedSaveStartEmptyAndAreWrittenAnew()
        {
            foreach (var extension in new[] { "config", "preset", "filters" })
            {
                // Each file gets an XML declaration and an element cut off partway, as a save that
                // stopped in the middle would leave it.
                File.WriteAllText(ProgramFile(extension), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Arr");
            }
            // Preset reads its file once per process, as at a start.
            typeof(Preset).TypeInitializer.Invoke(null, null);

            var form = Start();
            // The unreadable files give the defaults: width 150, no presets and no filters.
            Assert.Equal("150", form.Box("trimingSizeWidth").Text);
            Assert.Empty(Preset.DefinedItems);
            Assert.Empty(form.Filters);
            form.Close();

            // Close writes all three files anew as complete XML documents.
            Assert.Equal(new Size(150, 150), Config.Load(ProgramFile("config")).TrimingSize);
            Assert.Contains("<ArrayOfPreset", File.ReadAllText(ProgramFile("preset")));
            Assert.Contains("<ArrayOfFilterBase", File.ReadAllText(ProgramFile("filters")));
        }

        [Fact]
        public void DroppedImageIsShownAndANonImageLeavesIt()
        {
            var image = Picture("a.png", ImageFormat.Png);
            var text = Path.Combine(TempDir, "b.png");
            // A file with an image extension whose content is not an image.
            File.WriteAllText(text, "not an image");

            var form = Start();
            form.Drop(image);
            Assert.Equal(new Size(200, 100), form.ShownImage.Size);
            Assert.Equal("TrimminGo! - " + image, form.Text);

            form.Drop(text);
            // Dropping the non-image changes neither the title nor the picture. Point (150, 10) is
            // still in the blue right half of the earlier image.
            Assert.Equal("TrimminGo! - " + image, form.Text);
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)form.ShownImage).GetPixel(150, 10).ToArgb());
        }

        [Fact]
        public void ChoosingAScaleShowsTheImageShrunk()
        {
            var form = Start();
            form.Drop(Picture("a.png", ImageFormat.Png));
            var scale = (ToolStripComboBox)form.Tool("scaleFactor");

            // Selects the combo item for the ScaleFactor.Items entry whose Value is 50; 200x100 at
            // 50% is 100x50.
            scale.SelectedIndex = scale.Items.IndexOf(System.Array.Find(ScaleFactor.Items, item => item.Value == 50));

            Assert.Equal(50, form.Config.ScaleFactor);
            Assert.Equal(new Size(100, 50), form.ShownImage.Size);
        }

        [Fact]
        public void TypingInTheSizeBoxesChangesTheTrimmingSize()
        {
            var form = Start();

            form.Box("trimingSizeWidth").Text = "64";
            form.Box("trimingSizeHeight").Text = "32";

            // The two boxes together set TrimingSize.
            Assert.Equal(new Size(64, 32), form.Config.TrimingSize);
        }

        [Fact]
        public void CoordinatesFromTheDialogMoveTheFrameAndEachIsKeptOnceInTheHistory()
        {
            var form = Start();
            form.Config.TrimingCoord = new Point(5, 6);
            foreach (var coord in new[] { new Point(0, 0), new Point(100, 50), new Point(0, 0) })
            {
                When<CoordInputForm>(dialog =>
                {
                    // The dialog opens with the current coordinate, first (5, 6) and then each
                    // value applied before it.
                    Assert.Equal(form.Config.TrimingCoord, dialog.Coord);
                    dialog.Coord = coord;
                    Press(dialog, "ok");
                });
                form.Tool("assignCoordToolButton").PerformClick();
            }

            Assert.Equal(new Point(0, 0), form.Config.TrimingCoord);
            var history = ((ToolStripDropDownButton)form.Tool("assignHistoryToolButton")).DropDownItems;
            // (0,0) was applied twice but appears only once. The second (0,0) neither adds an
            // entry nor moves the one already there, and (100,50) sits above it.
            Assert.Equal(new[] { "(X:100, Y:50)", "(X:0, Y:0)" }, history.Cast<ToolStripItem>().Select(item => item.Text));

            form.Key(Keys.Right);
            form.Key(Keys.Down);
            // Each arrow key moves the frame one pixel, from (0,0) to (1,1). Moves made with keys
            // add nothing to the history.
            Assert.Equal(new Point(1, 1), form.Config.TrimingCoord);
            Assert.Equal(2, history.Count);

            // Clicking a history entry puts its coordinate back.
            history[0].PerformClick();
            Assert.Equal(new Point(100, 50), form.Config.TrimingCoord);
        }
    }
}
