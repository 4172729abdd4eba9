/*
 * A dictionary that writes and reads itself as XML through IXmlSerializable. Each entry becomes an
 * item element holding key and value elements, whose contents come from XmlSerializers for TKey
 * and TValue. ReadXml expects exactly the layout that WriteXml writes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BriraLin.Framework.Utils
{
  [XmlRoot("SerializableDictionary")]
  public class SerializableDictionary<TKey, TValue>
         : Dictionary<TKey, TValue>, IXmlSerializable
  {
    #region Constructors
    public SerializableDictionary() { }
    public SerializableDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary) { }
    public SerializableDictionary(IEqualityComparer<TKey> comparer) : base(comparer) { }
    public SerializableDictionary(int capacity) : base(capacity) { }
    public SerializableDictionary(IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> comparer)
        : base(dictionary, comparer) { }
    public SerializableDictionary(int capacity, IEqualityComparer<TKey> comparer)
        : base(capacity, comparer) { }
    protected SerializableDictionary(SerializationInfo info, StreamingContext context)
        : base(info, context) { }
    #endregion

    #region IXmlSerializable Members

    public System.Xml.Schema.XmlSchema GetSchema()
    {
      return null;
    }

    public void ReadXml(System.Xml.XmlReader reader)
    {
      XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
      XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

      // An empty element such as <SerializableDictionary/> has no end tag, so after stepping past
      // it the method returns before the final ReadEndElement.
      bool wasEmpty = reader.IsEmptyElement;
      reader.Read();

      if (wasEmpty)
        return;

      // Loops until the wrapper's end tag is reached; MoveToContent skips whitespace between items
      // so that the NodeType test sees either the next item or that end tag.
      while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
      {
        reader.ReadStartElement("item");

        reader.ReadStartElement("key");
        TKey key = (TKey)keySerializer.Deserialize(reader);
        reader.ReadEndElement();

        reader.ReadStartElement("value");
        TValue value = (TValue)valueSerializer.Deserialize(reader);
        reader.ReadEndElement();

        // Add throws on a duplicate key, and the entries read are added to whatever the dictionary
        // already holds.
        this.Add(key, value);

        reader.ReadEndElement();
        reader.MoveToContent();
      }
      reader.ReadEndElement();

    }

    public void WriteXml(System.Xml.XmlWriter writer)
    {
      XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
      XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

      // Writes no wrapper element of its own; the caller's serializer supplies the enclosing root.
      foreach (TKey key in this.Keys)
      {
        writer.WriteStartElement("item");

        writer.WriteStartElement("key");
        keySerializer.Serialize(writer, key);
        writer.WriteEndElement();

        writer.WriteStartElement("value");
        valueSerializer.Serialize(writer, this[key]);
        writer.WriteEndElement();

        writer.WriteEndElement();
      }
    }

    #endregion
  }
}
