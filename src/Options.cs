/*
 * Holds the settings kept between runs and reads or writes them as attributes of one Options
 * element in Options.xml. These are the regex options, the last expression, the last test text and
 * the main window size. PathOf supplies the file location and is also used by Favorites, so both
 * files share one folder. Load leaves every property as it was when the file is absent, so
 * defaults must be in place before calling it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace RegularToy
{
    /// <summary>
    /// 保存在 Options.xml 中的选项
    /// </summary>
    internal class Options
    {
        public RegexOptions RegexOptions { get; set; }

        public string LastExpression { get; set; }

        public string LastText { get; set; }

        public Size MainFormSize { get; set; }

        /// <summary>
        /// 用户应用程序数据目录下 RegularToy 文件夹中的文件路径，文件夹不存在时创建它
        /// </summary>
        internal static string PathOf(string fileName)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RegularToy");
            // CreateDirectory does nothing when the folder already exists, so every call can make
            // sure of it before a file is read or written.
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }

        /// <summary>
        /// 装载选项，没有文件时保持原值
        /// </summary>
        public void Load()
        {
            var path = PathOf("Options.xml");
            if (!File.Exists(path))
                return;
            var root = XElement.Load(path);
            // Save writes the enum by its name form, so two flags are stored as "IgnoreCase,
            // Multiline". Enum.Parse reads that comma list back into the combined value.
            RegexOptions = (RegexOptions) Enum.Parse(typeof (RegexOptions), (string) root.Attribute("RegexOptions"));
            LastExpression = (string) root.Attribute("LastExpression");
            LastText = (string) root.Attribute("LastText");
            // Width and Height are stored as two separate attributes and joined back into one Size
            // here.
            MainFormSize = new Size((int) root.Attribute("Width"), (int) root.Attribute("Height"));
        }

        /// <summary>
        /// 保存选项，属性值中的换行以字符引用写出，读回时不变
        /// </summary>
        public void Save()
        {
            // The whole file is rewritten with all five attributes on every save.
            new XElement("Options",
                         new XAttribute("RegexOptions", RegexOptions),
                         new XAttribute("LastExpression", LastExpression),
                         new XAttribute("LastText", LastText),
                         new XAttribute("Width", MainFormSize.Width),
                         new XAttribute("Height", MainFormSize.Height)).Save(PathOf("Options.xml"));
        }
    }
}
