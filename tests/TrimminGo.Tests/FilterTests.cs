/*
 * Tests filters in two ways. Through the filter dialog it checks adding, editing and removing with
 * OK or Cancel, and that an empty list is saved. Directly it checks the Save/Load round trip for
 * every filter type and the text each filter produces. Dialog tests queue their answer with When
 * before clicking filterEditButton, because the modal dialog blocks that click.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using velmenex.TrimminGo;
using velmenex.TrimminGo.Filter;
using Xunit;

namespace TrimminGo.Tests
{
    public class FilterTests : ProgramTest
    {
        [Fact]
        public void TheDialogAddsEditsAndRemovesFiltersAndCancelKeepsTheOldList()
        {
            var form = Start();
            var old = new TextDrawingFilter { Text = "old" };
            // One text filter to start with; a text filter lists as its text in quotes.
            form.Filters = new FilterCollection { old };

            When<FilterDialog>(dialog =>
            {
                var add = (ToolStripDropDownButton)Find<ToolStrip>(dialog, "toolStrip1").Items["addButton"];
                var list = Find<ListBox>(dialog, "listBox");
                Assert.Equal(new[] { "\"old\"" }, list.Items.Cast<object>().Select(item => item.ToString()));
                // Each item of the add menu appends one filter in menu order, giving the five new
                // entries expected below.
                foreach (ToolStripItem item in add.DropDownItems)
                {
                    item.PerformClick();
                }
                Assert.Equal(new[] { "\"old\"", "指定文字列", "ファイル名", "現在日時", "ファイル作成日時", "最終更新日時" },
                    list.Items.Cast<object>().Select(item => item.ToString()));

                list.SelectedIndex = 0;
                Edit<TextDrawingFilter>(dialog, filter => filter.Text = "new");
                list.SelectedIndex = 1;
                // With index 1 selected, Remove drops the first added entry, which is why it is
                // missing from the list expected after OK.
                Find<ToolStrip>(dialog, "toolStrip1").Items["removeButton"].PerformClick();
                Press(dialog, "ok");
            });
            form.Tool("filterEditButton").PerformClick();

            Assert.Equal(new[] { "\"new\"", "ファイル名", "現在日時", "ファイル作成日時", "最終更新日時" }, form.Filters.Select(f => f.ToString()));
            Assert.Equal("old", old.Text);

            // Holds the collection so the test can check that Cancel neither replaces it nor
            // changes its first filter.
            var kept = form.Filters;
            When<FilterDialog>(dialog =>
            {
                Find<ListBox>(dialog, "listBox").SelectedIndex = 0;
                Edit<TextDrawingFilter>(dialog, filter => filter.Text = "cancelled");
                Press(dialog, "cancel");
            });
            form.Tool("filterEditButton").PerformClick();
            Assert.Same(kept, form.Filters);
            Assert.Equal("new", ((TextDrawingFilter)kept[0]).Text);
        }

        [Fact]
        public void RemovingTheLastFilterIsKept()
        {
            // The form starts with one saved filter. Removing it and closing must rewrite the file
            // as an empty list.
            new FilterCollection { new TextDrawingFilter { Text = "old" } }.Save(ProgramFile("filters"));
            var form = Start();
            When<FilterDialog>(dialog =>
            {
                Find<ListBox>(dialog, "listBox").SelectedIndex = 0;
                Find<ToolStrip>(dialog, "toolStrip1").Items["removeButton"].PerformClick();
                Press(dialog, "ok");
            });
            form.Tool("filterEditButton").PerformClick();
            form.Close();

            Assert.Empty(FilterCollection.Load(ProgramFile("filters")));
        }

        [Fact]
        public void SavedFiltersLoadWithTheirTypesAndSettings()
        {
            var file = Path.Combine(TempDir, "f.filters");
            // One instance of each filter type, most with settings that are not their defaults.
            // Load must rebuild each one as its own type.
            new FilterCollection
            {
                new TextDrawingFilter { Text = "t", Color = Color.Red, Font = new Font(FontFamily.GenericSansSerif, 20f), Position = ContentAlignment.BottomRight, Margin = new SizeF(3, 4), Opacity = 0.5f, Enabled = false },
                new FilenameDrawingFilter { FilenameMode = FilenameMode.Regex, FilenameRegexPattern = "(a)", FilenameRegexOutput = "{0}" },
                new DateTimeDrawingFilter { Format = "yyyy" },
                new CreationTimeDrawingFilter { Format = "MM" },
                new LastWriteTimeDrawingFilter { Format = "dd" },
            }.Save(file);

            var loaded = FilterCollection.Load(file);

            Assert.Equal(new[] { typeof(TextDrawingFilter), typeof(FilenameDrawingFilter), typeof(DateTimeDrawingFilter), typeof(CreationTimeDrawingFilter), typeof(LastWriteTimeDrawingFilter) },
                loaded.Select(f => f.GetType()));
            var text = (TextDrawingFilter)loaded[0];
            // Colours are compared by ToArgb because System.Drawing.Color equality also compares
            // whether the colour is named. The font is compared by size only.
            Assert.Equal(new object[] { "t", Color.Red.ToArgb(), 20f, ContentAlignment.BottomRight, new SizeF(3, 4), 0.5f, false },
                new object[] { text.Text, text.Color.ToArgb(), text.Font.Size, text.Position, text.Margin, text.Opacity, text.Enabled });
            var name = (FilenameDrawingFilter)loaded[1];
            Assert.Equal(new[] { "(a)", "{0}" }, new[] { name.FilenameRegexPattern, name.FilenameRegexOutput });
            Assert.Equal(FilenameMode.Regex, name.FilenameMode);
            // The last three types share DateTimeDrawingFilterBase, so their Format is read
            // through it.
            Assert.Equal(new[] { "yyyy", "MM", "dd" }, loaded.Skip(2).Cast<DateTimeDrawingFilterBase>().Select(f => f.Format));
        }

        [Fact]
        public void ATextFilterDrawsInItsCornerInItsColour()
        {
            using (var image = new Bitmap(100, 100))
            using (var g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                // With anti-aliasing off, the glyph's pixels are exact red and not blended with
                // white, so an exact ARGB match finds them.
                new TextDrawingFilter { Text = "■", Color = Color.Red, Font = new Font(FontFamily.GenericSansSerif, 20f), Position = ContentAlignment.BottomRight, AntiAliasing = false }
                    .Filter(g, image.Size, null);

                // Walks all 10,000 pixels: index i is the point (i % 100, i / 100), so i = 250 is
                // (50, 2).
                var red = Enumerable.Range(0, 100 * 100).Select(i => new Point(i % 100, i / 100))
                    .Where(p => image.GetPixel(p.X, p.Y).ToArgb() == Color.Red.ToArgb()).ToArray();
                Assert.NotEmpty(red);
                // Every red pixel lies in the bottom-right quarter, which is where BottomRight is
                // expected to place the text.
                Assert.All(red, p => Assert.True(p.X >= 50 && p.Y >= 50, p.ToString()));
            }
        }

        [Fact]
        public void TheFilenameModesPickTheirPartOfThePath()
        {
            var file = new FileInfo(Path.Combine(TempDir, "shot_2024_05.png"));
            // Builds a new filter for each call, so no mode or pattern carries over between the
            // assertions.
            Func<FilenameMode, string, string, string> name = (mode, pattern, output) =>
                new FilenameDrawingFilter { FilenameMode = mode, FilenameRegexPattern = pattern, FilenameRegexOutput = output }.GetFilename(file);

            Assert.Equal(file.FullName, name(FilenameMode.Fullname, null, null));
            Assert.Equal("shot_2024_05.png", name(FilenameMode.FileName, null, null));
            Assert.Equal("shot_2024_05", name(FilenameMode.FileNameWithoutExtension, null, null));
            // On "shot_2024_05.png" the pattern captures "2024" then "05". {0} takes the first
            // capture and {1} the second, so "{1}/{0}" gives "05/2024".
            Assert.Equal("05/2024", name(FilenameMode.Regex, @"_(\d+)_(\d+)\.png$", "{1}/{0}"));
            // A pattern that does not match gives the text "Filename".
            Assert.Equal("Filename", name(FilenameMode.Regex, "nomatch", "{0}"));
            // An empty pattern gives an empty string, not the no-match text.
            Assert.Equal("", name(FilenameMode.Regex, "", "{0}"));
        }

        [Fact]
        public void TheDateFiltersWriteTheFileTimesInTheirFormat()
        {
            var path = Path.Combine(TempDir, "a.txt");
            File.WriteAllText(path, "");
            // A fixed write time makes the expected text known: the default format renders it as
            // "2001/02/03 16:05".
            File.SetLastWriteTime(path, new DateTime(2001, 2, 3, 16, 5, 0));
            var file = new FileInfo(path);

            using (var image = new Bitmap(10, 10))
            using (var g = Graphics.FromImage(image))
            {
                var written = new LastWriteTimeDrawingFilter();
                // Filter fills Text from the file's times, so Text can be read once the call
                // returns.
                written.Filter(g, image.Size, file);
                Assert.Equal("2001/02/03 16:05", written.Text);

                var created = new CreationTimeDrawingFilter { Format = "yyyy-MM-dd HH:mm:ss" };
                created.Filter(g, image.Size, file);
                // The test does not set the creation time, so the expected text is formatted from
                // the file's own CreationTime.
                Assert.Equal(file.CreationTime.ToString("yyyy-MM-dd HH:mm:ss"), created.Text);

                var now = new DateTimeDrawingFilter { Format = "yyyy" };
                now.Filter(g, image.Size, file);
                // This filter uses the current time, so the test compares only the year.
                Assert.Equal(DateTime.Now.Year.ToString(), now.Text);
            }
        }
    }
}
