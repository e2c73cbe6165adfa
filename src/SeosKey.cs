using System;
using System.Text;
using System.Xml;
using ElbetoGlobal.Smartcard.CardEdge.SEos;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    /// <summary>
    /// One key of a Seos key set: a named key set reference (KeyType.KeySet, resolved by name) or a
    /// customer key (its own OID), with its slot, flags and the rights it gives in a custom ADF.
    /// </summary>
    public class SeosKey
    {
        public string Name { get; set; }
        public string OID { get; set; } = string.Empty;
        public SEosKeyID KeyID { get; set; }
        public SEosKeyFlags KeyFlags { get; set; }
        public KeyType KeyType { get; set; }
        public bool IsReadKey { get; set; }
        public bool IsWriteKey { get; set; }
        public bool IsUpdateKey { get; set; }
        public bool IsPrimaryKey { get; set; }

        /// <summary>
        /// Two key set references are equal when their names are, so that one made again from its
        /// name is found in a list that holds another instance; other keys by name, OID, type and slot.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is SeosKey other && other.Name == Name && other.KeyType == KeyType && (KeyType == KeyType.KeySet || other.OID == OID && other.KeyID == KeyID);
        }

        public override int GetHashCode()
        {
            return (Name ?? string.Empty).GetHashCode() ^ (int)KeyType;
        }

        public override string ToString()
        {
            return Name;
        }

        public SeosKey Clone()
        {
            return (SeosKey)MemberwiseClone();
        }

        /// <summary>
        /// Reads the SeosKey element the reader is on and leaves the reader on the node that follows it.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            Name = reader.GetAttribute("Name");
            OID = reader.GetAttribute("OID");
            KeyID = (SEosKeyID)byte.Parse(reader.GetAttribute("KeyID") ?? "0");
            KeyFlags = (SEosKeyFlags)uint.Parse(reader.GetAttribute("KeyFlags") ?? "0");
            KeyType = (KeyType)Enum.Parse(typeof(KeyType), reader.GetAttribute("KeyType") ?? KeyType.CustomUser.ToString());
            IsReadKey = bool.Parse(reader.GetAttribute("IsReadKey") ?? "false");
            IsWriteKey = bool.Parse(reader.GetAttribute("IsWriteKey") ?? "false");
            IsUpdateKey = bool.Parse(reader.GetAttribute("IsUpdateKey") ?? "false");
            IsPrimaryKey = bool.Parse(reader.GetAttribute("IsPrimaryKey") ?? "false");
            reader.Skip();
            reader.MoveToContent();
        }

        /// <summary>
        /// One SeosKey element, without an XML declaration, to be embedded raw in a key set.
        /// </summary>
        public string WriteXmlString()
        {
            var builder = new StringBuilder();
            using (var writer = XmlWriter.Create(builder, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
            {
                writer.WriteStartElement("SeosKey");
                if (Name != null) writer.WriteAttributeString("Name", Name);
                if (OID != null) writer.WriteAttributeString("OID", OID);
                writer.WriteAttributeString("KeyID", ((byte)KeyID).ToString());
                writer.WriteAttributeString("KeyFlags", ((uint)KeyFlags).ToString());
                writer.WriteAttributeString("KeyType", KeyType.ToString());
                writer.WriteAttributeString("IsReadKey", IsReadKey.ToString());
                writer.WriteAttributeString("IsWriteKey", IsWriteKey.ToString());
                writer.WriteAttributeString("IsUpdateKey", IsUpdateKey.ToString());
                writer.WriteAttributeString("IsPrimaryKey", IsPrimaryKey.ToString());
                writer.WriteEndElement();
            }
            return builder.ToString();
        }
    }
}
