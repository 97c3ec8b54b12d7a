/*
 * Keeps the saved regular expressions as one shared list, Favorites.Instance. The forms edit that
 * list directly, and Load and Save move it to and from Favorites.xml in the folder given by
 * Options.PathOf. Each entry is stored as an element with Name and Expression attributes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace RegularToy
{
    /// <summary>
    /// 收藏的正则表达式
    /// </summary>
    internal class Favorite
    {
        public Favorite(string name, string expression)
        {
            Name = name;
            Expression = expression;
        }

        public string Name { get; set; }

        public string Expression { get; set; }
    }

    /// <summary>
    /// 收藏夹，保存在 Favorites.xml 中
    /// </summary>
    internal class Favorites : List<Favorite>
    {
        public static readonly Favorites Instance = new Favorites();

        /// <summary>
        /// 装载收藏夹，没有文件时为空
        /// </summary>
        public void Load()
        {
            // Clearing first means a second Load replaces the entries rather than doubling them.
            Clear();
            var path = Options.PathOf("Favorites.xml");
            // Every child of the root becomes one Favorite, whatever its element name. A missing
            // attribute gives null through the string cast.
            if (File.Exists(path))
                AddRange(XElement.Load(path).Elements().Select(e => new Favorite((string) e.Attribute("Name"), (string) e.Attribute("Expression"))));
        }

        public void Save()
        {
            // The whole list is rewritten on each save, in list order, which is the order Load
            // reads back.
            new XElement("Favorites", this.Select(f => new XElement("Favorite", new XAttribute("Name", f.Name), new XAttribute("Expression", f.Expression))))
                .Save(Options.PathOf("Favorites.xml"));
        }
    }
}
