/*
 * Round-trips a configuration component through XML: UpdateFromXElement reads from a category
 * node, and GetXElements returns the nodes to write back. This is not the framework's
 * System.Xml.Serialization.IXmlSerializable; it lives in its own namespace.
 */
using System.Xml;

namespace Assets.Scripts.Levels.LevelConfig.Custom
{
    /// <summary>
    /// Этот интерфейс должен реализовывать класс - компонент LevelConfig.Custom, 
    /// который что-то вычитывает из Xml документа как IXmlNode и что - то 
    /// записывает назад в IXmlNode. А главное - для него существует понятие
    /// имени категории CategoryNam
    /// </summary>
    public interface IXmlSerializable
	{
        string CategoryName { get; }
        void UpdateFromXElement(XmlNode category);
        XmlNode[] GetXElements();
    }
}
