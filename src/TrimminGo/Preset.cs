/*
 * Keeps named rectangles, each a position and a size, in a static list. The list is loaded from
 * TrimminGo.preset next to the executable when the class is first used, and Save writes the whole
 * list back. Callers change DefinedItems in place and then call Save; nothing is saved
 * automatically.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace velmenex.TrimminGo
{
    public class Preset
    {
        private static readonly string FILE_NAME;

        public string Name { get; set; }
        public Point Coord { get; set; }
        public Size Size { get; set; }

        public override string ToString ()
        {
            // For example, Name "A" with Coord (10,20) and Size 300x200 gives "A (X:10, Y:20,
            // Width:300, Height:200)".
            return string.Format("{0} (X:{1}, Y:{2}, Width:{3}, Height:{4})", Name, Coord.X, Coord.Y, Size.Width, Size.Height);
        }

        /// <summary>
        /// The static constructor always assigns this, so it is never null; the private setter
        /// keeps any other class from replacing the list.
        /// </summary>
        public static List<Preset> DefinedItems
        {
            get;
            private set;
        }

        public static void Save ()
        {
            XmlSerializer xs = new XmlSerializer (typeof (List<Preset>));
            // StreamWriter replaces an existing file, so the file ends up holding exactly the
            // current list.
            using (StreamWriter sw = new StreamWriter (FILE_NAME))
            {
                xs.Serialize (sw, DefinedItems);
                sw.Close ();
            }
        }

        static Preset ()
        {
            // Runs once on first use of the class; a malformed file (e.g. cut off by an
            // interrupted save) starts an empty list, as a missing file does.
            FILE_NAME = Application.StartupPath + "\\TrimminGo.preset";

            if (File.Exists (FILE_NAME))
            {
                XmlSerializer xs = new XmlSerializer (typeof (List<Preset>));
                using (FileStream fs = new FileStream (Preset.FILE_NAME, FileMode.Open))
                {
                    try
                    {
                        DefinedItems = (List<Preset>)xs.Deserialize (fs);
                    }
                    catch (System.InvalidOperationException)
                    {
                        DefinedItems = new List<Preset> ();
                    }
                    fs.Close ();
                }
            }
            else
            {
                DefinedItems = new List<Preset> ();
            }   
        }
    }
}
