/*
 * Tests the preset window reached from the preset menu. Presets are added and renamed through a
 * text input dialog, removed and reordered there, then applied from the menu. They are written to
 * the preset file on close, and the test reads that file back with XmlSerializer, apart from
 * Preset's own loading.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using velmenex.TrimminGo;
using Xunit;

namespace TrimminGo.Tests
{
    public class PresetTests : ProgramTest
    {
        /// <summary>
        /// Queues the answer to the next text input dialog. It checks the text the dialog was
        /// filled with, types the new name and presses OK.
        /// </summary>
        static void Name(string expected, string name)
        {
            When<TextInputForm>(input =>
            {
                Assert.Equal(expected, input.InputtedText);
                input.InputtedText = name;
                Press(input, "ok");
            });
        }

        [Fact]
        public void PresetsAreEditedInTheirWindowAppliedFromTheMenuAndKept()
        {
            // DefinedItems is static and lasts for the whole test process, so it is cleared before
            // the test.
            Preset.DefinedItems.Clear();
            var form = Start();
            form.Box("trimingSizeWidth").Text = "30";
            form.Box("trimingSizeHeight").Text = "40";
            form.Config.TrimingCoord = new Point(10, 20);

            When<PresetWindow>(window =>
            {
                var tools = Find<ToolStrip>(window, "toolStrip1").Items;
                var list = Find<ListBox>(window, "listBox");
                // Each Name is queued before its addButton click, because that click opens the
                // modal text input.
                Name("", "Face");
                tools["addButton"].PerformClick();
                Name("", "Body");
                tools["addButton"].PerformClick();
                Name("", "Gone");
                tools["addButton"].PerformClick();

                list.SelectedIndex = 0;
                Name("Face", "Head");
                // OnMouseDoubleClick is protected, so reflection calls it. The double click on the
                // selected "Face" opens the input filled with "Face", which is answered with
                // "Head".
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });

                // The list is now Head, Body, Gone. Removing index 2 leaves Head, Body, and moving
                // Body up gives Body, Head.
                list.SelectedIndex = 2;
                tools["removeButton"].PerformClick();
                list.SelectedIndex = 1;
                tools["upButton"].PerformClick();
                Press(window, "ok");
            });
            var presetMenu = (ToolStripDropDownButton)form.Tool("assignPresetToolButton");
            presetMenu.DropDownItems["presetEditToolButton"].PerformClick();

            Assert.Equal(new[] { "Body", "Head" }, Preset.DefinedItems.Select(p => p.Name));
            // Each preset keeps the size and coordinate that were current when it was added; Head
            // was added while they were 30x40 and (10,20).
            Assert.Equal(new Point(10, 20), Preset.DefinedItems[1].Coord);
            Assert.Equal(new Size(30, 40), Preset.DefinedItems[1].Size);

            form.Box("trimingSizeWidth").Text = "99";
            form.Config.TrimingCoord = new Point(1, 2);
            // Menu item 3 is expected to be Head: applying it brings back its size, its coordinate
            // and the text in the width box.
            presetMenu.DropDownItems[3].PerformClick();
            Assert.Equal("30", form.Box("trimingSizeWidth").Text);
            Assert.Equal(new Size(30, 40), form.Config.TrimingSize);
            Assert.Equal(new Point(10, 20), form.Config.TrimingCoord);

            form.Close();
            // Close writes the preset file, and Kept reads it back directly.
            var kept = Kept();
            Assert.Equal(new[] { "Body", "Head" }, kept.Select(p => p.Name));
            Assert.Equal(new Point(10, 20), kept[1].Coord);
        }

        [Fact]
        public void RemovingTheLastPresetIsKept()
        {
            Preset.DefinedItems.Clear();
            Preset.DefinedItems.Add(new Preset { Name = "Old" });
            // Saves one preset before start. Removing it must still be written, as an empty list.
            Preset.Save();
            var form = Start();
            When<PresetWindow>(window =>
            {
                Find<ListBox>(window, "listBox").SelectedIndex = 0;
                Find<ToolStrip>(window, "toolStrip1").Items["removeButton"].PerformClick();
                Press(window, "ok");
            });
            ((ToolStripDropDownButton)form.Tool("assignPresetToolButton")).DropDownItems["presetEditToolButton"].PerformClick();
            form.Close();

            Assert.Empty(Kept());
        }

        /// <summary>
        /// Reads the preset file as an XML List&lt;Preset&gt;.
        /// </summary>
        static List<Preset> Kept()
        {
            using (var file = File.OpenRead(ProgramFile("preset")))
            {
                return (List<Preset>)new XmlSerializer(typeof(List<Preset>)).Deserialize(file);
            }
        }
    }
}
