/*
 * Persists the list of drawing filters to an XML file with XmlSerializer and restores it, so a
 * saved filter set can be reloaded.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace velmenex.TrimminGo.Filter {
    /// <summary>
    /// XmlSerializer must know every concrete type stored in a List&lt;FilterBase&gt;. Each type
    /// listed here is written with its type tag and rebuilt as that subclass on load, while an
    /// unlisted subclass makes serialization fail.
    /// </summary>
    [XmlInclude(typeof(TextDrawingFilter))]
    [XmlInclude(typeof(FilenameDrawingFilter))]
    [XmlInclude(typeof(LastWriteTimeDrawingFilter))]
    [XmlInclude(typeof(CreationTimeDrawingFilter))]
    [XmlInclude(typeof(DateTimeDrawingFilter))]
    public class FilterCollection : List<FilterBase> {

        /// <summary>
        /// XMLファイルに保存
        /// </summary>
        public void Save(string file) {
            // StreamWriter creates the file or overwrites an existing one, so each save replaces
            // the whole list.
            XmlSerializer serializer = new XmlSerializer(typeof(FilterCollection));
            using (StreamWriter writer = new StreamWriter(file)) {
                serializer.Serialize(writer, this);
                writer.Close();
            }
        }
        /// <summary>
        /// XMLファイルから読み込む
        /// </summary>
        static public FilterCollection Load(string file) {
            FilterCollection collection = null;
            // A missing or malformed file (e.g. cut off by an interrupted save) gives an empty
            // collection.
            if (File.Exists(file)) {
                XmlSerializer serializer = new XmlSerializer(typeof(FilterCollection));
                using (FileStream stream = new FileStream(file, FileMode.Open)) {
                    try {
                        collection = (FilterCollection)serializer.Deserialize(stream);
                    } catch (System.InvalidOperationException) {
                        collection = new FilterCollection();
                    }
                    stream.Close();
                }
            } else {
                collection = new FilterCollection();
            }
            return collection;
        }
    }
}
