/*
 * A level's board: its size and the pieces placed on it. X is the column and Y the row. Columns
 * and VisibleRows give the board's size; a digging level has more Rows than it shows, and the
 * rows below come up as rows are dug. In XML each placed piece is an Element with the attributes
 * X, Y, ExternalType and (optionally) Color, and a Parameters child whose children are the named
 * parameters.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

using Assets.Scripts.Levels.LevelConfig.Custom;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified
{
    public class ElementGrid : IXmlSerializable
    {
        private const string ElementName = "Element";

        /// <summary>Without a grid in the file a level gets the whole 8 by 6 field.</summary>
        private const int DefaultColumns = 8;
        private const int DefaultRows = 6;

        private readonly Dictionary<Point, GridElement> _elements = new Dictionary<Point, GridElement>();

        public ElementGrid()
        {
            Columns = DefaultColumns;
            Rows = DefaultRows;
            VisibleRows = DefaultRows;
        }

        public string CategoryName
        {
            get { return "ElementGrid"; }
        }

        public int Columns { get; private set; }

        /// <summary>All rows, the dug ones included.</summary>
        public int Rows { get; private set; }

        public int VisibleRows { get; private set; }

        public bool DiggingMode { get; private set; }

        /// <summary>The piece placed at the cell, or null when the cell is filled at random.</summary>
        public GridElement GetElement(int x, int y)
        {
            GridElement element;
            return _elements.TryGetValue(new Point(x, y), out element) ? element : null;
        }

        /// <summary>
        /// Reads the size and flags present in the category, and replaces the placed pieces with
        /// those of the category. VisibleRows defaults to Rows.
        /// </summary>
        public void UpdateFromXElement(XmlNode category)
        {
            Columns = category.ReadValue("Columns", Columns);
            Rows = category.ReadValue("Rows", Rows);
            VisibleRows = category.ReadValue("VisibleRows", Rows);
            DiggingMode = category.ReadValue("DiggingMode", DiggingMode);

            _elements.Clear();
            foreach (XmlNode node in category.ChildNodes)
            {
                if (node.Name != ElementName)
                {
                    continue;
                }

                var parameters = new Dictionary<string, string>();
                var parametersNode = node.Element("Parameters");
                if (parametersNode != null)
                {
                    foreach (XmlNode parameter in parametersNode.ChildNodes)
                    {
                        if (parameter.NodeType == XmlNodeType.Element)
                        {
                            parameters[parameter.Name] = parameter.InnerText.Trim();
                        }
                    }
                }

                var color = node.Attributes["Color"];
                var position = new Point(node.Attributes["X"].ReadValue<int>(), node.Attributes["Y"].ReadValue<int>());
                _elements[position] = new GridElement(node.Attributes["ExternalType"].ReadValue<ObjectTypeEnum>(),
                                                      color == null ? ColorEnum.None : color.ReadValue<ColorEnum>(),
                                                      parameters);
            }
        }

        public XmlNode[] GetXElements()
        {
            var category = new XmlDocument().CreateElement(CategoryName);
            category.AddNewValue("Columns", Columns);
            category.AddNewValue("Rows", Rows);
            category.AddNewValue("VisibleRows", VisibleRows);
            category.AddNewValue("DiggingMode", DiggingMode);
            foreach (var pair in _elements)
            {
                var node = (XmlElement)category.AddNewElement(ElementName);
                node.SetAttribute("X", pair.Key.X.ToString(CultureInfo.InvariantCulture));
                node.SetAttribute("Y", pair.Key.Y.ToString(CultureInfo.InvariantCulture));
                node.SetAttribute("ExternalType", pair.Value.ExternalType.ToString());
                node.SetAttribute("Color", pair.Value.Color.ToString());
                var parameters = node.AddNewElement("Parameters");
                foreach (var parameter in pair.Value.Parameters)
                {
                    parameters.AddNewValue(parameter.Key, parameter.Value);
                }
            }
            return new XmlNode[] { category };
        }
    }
}
