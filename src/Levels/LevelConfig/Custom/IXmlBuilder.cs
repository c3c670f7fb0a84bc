/*
 * Nodes must come from this Document, because System.Xml rejects inserting nodes that another
 * document created.
 */
using System.Xml;

namespace Assets.Scripts.Levels.LevelConfig.Custom
{
    /// <summary>
    /// Владелец свойства Document не владеет Document. Он лишь может создавать узлы в 
    /// контексте Document - владельца.
    /// </summary>
    public interface IXmlBuilder
    {
        XmlDocument Document { get; }
    }
}
