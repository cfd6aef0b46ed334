using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using velmenex.TrimminGo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TrimminGo.Tests
{
    /// <summary>
    /// MainForm as Program.Main creates it, with the protected event entry points a user reaches
    /// by dropping a file or pressing a key.
    /// </summary>
    public class TestMainForm : MainForm
    {
        public void Drop(string file)
        {
            OnDragDrop(new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        public void Key(Keys key)
        {
            OnKeyDown(new KeyEventArgs(key));
        }

        public T Control<T>(string name) where T : Control
        {
            return ProgramTest.Find<T>(this, name);
        }

        public ToolStripItem Tool(string name)
        {
            return Control<ToolStrip>("toolStrip1").Items[name];
        }

        public ToolStripTextBox Box(string name)
        {
            return (ToolStripTextBox)Tool(name);
        }

        public Image ShownImage
        {
            get { return Control<PictureBox>("pictureBox").Image; }
        }
    }

    /// <summary>
    /// Each test starts and ends without the program's files in its folder (Application.StartupPath,
    /// where the program keeps them).
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        static readonly List<Timer> timers = new List<Timer>();

        protected readonly string TempDir = Path.Combine(Path.GetTempPath(), "TrimminGo.Tests." + Guid.NewGuid().ToString("N"));

        protected ProgramTest()
        {
            Directory.CreateDirectory(TempDir);
            DeleteProgramFiles();
        }

        public void Dispose()
        {
            timers.ForEach(timer => timer.Dispose());
            timers.Clear();
            foreach (var form in Application.OpenForms.Cast<Form>().ToArray())
            {
                form.Close();
            }
            DeleteProgramFiles();
            Directory.Delete(TempDir, true);
        }

        protected static string ProgramFile(string extension)
        {
            return Path.Combine(Application.StartupPath, "TrimminGo." + extension);
        }

        static void DeleteProgramFiles()
        {
            foreach (var extension in new[] { "config", "preset", "filters" })
            {
                File.Delete(ProgramFile(extension));
            }
        }

        protected static TestMainForm Start()
        {
            var form = new TestMainForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// A 200x100 image whose left half is red and right half blue, with one green pixel at (120, 40).
        /// </summary>
        protected string Picture(string name, ImageFormat format)
        {
            var file = Path.Combine(TempDir, name);
            using (var bitmap = new Bitmap(200, 100))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.FillRectangle(Brushes.Red, 0, 0, 100, 100);
                    g.FillRectangle(Brushes.Blue, 100, 0, 100, 100);
                }
                bitmap.SetPixel(120, 40, Color.Lime);
                bitmap.Save(file, format);
            }
            return file;
        }

        /// <summary>
        /// Runs the answer on the UI thread once a modal window of type T is open, as a user would
        /// answer it.
        /// </summary>
        protected static void When<T>(Action<T> answer) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timers.Add(timer);
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && f.Modal);
                if (form != null)
                {
                    timer.Dispose();
                    answer(form);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Changes the object in the dialog's property grid and tells the grid, as an edit in the
        /// grid does.
        /// </summary>
        protected static void Edit<T>(Form dialog, Action<T> change)
        {
            var grid = Find<PropertyGrid>(dialog, "propertyGrid");
            change((T)grid.SelectedObject);
            typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new PropertyValueChangedEventArgs(grid.SelectedGridItem, null) });
        }

        protected static void Press(Form form, string buttonName)
        {
            Find<Button>(form, buttonName).PerformClick();
        }

        /// <summary>
        /// The control of the window that has the name, as the designer code names it.
        /// </summary>
        public static T Find<T>(Control window, string name) where T : Control
        {
            return (T)window.Controls.Find(name, true).Single();
        }
    }
}
