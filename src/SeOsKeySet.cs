/*
 * Holds the full set of SeOS keys the plugin uses (the GDF key sets, the access, encryption, ADF
 * privacy and MAC keys, and custom keys sorted by key ID) and converts it to and from XML.
 * WriteXml emits a KeySet element whose child key elements appear in a fixed order. ReadXml
 * assigns them back by position in that same order, so the two methods must be changed together.
 * ReadXmlString and WriteXmlString wrap them for string form, and deriving from MarshalByRefObject
 * lets an instance be used by reference across application domains.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using ElbetoGlobal.Smartcard.CardEdge.SEos;

using ELBETO.UniversalProgrammer.Base;
using System.Collections.Generic;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    public class SeOsKeySet : MarshalByRefObject, IKeySet, IXmlSerializable, ICrossAppDomainXmlSerializable
    {        
        /// <summary>
        /// Name of the default GDF key set; GdfChangeOrUpgradeRequired compares both GDF key set
        /// names against it.
        /// </summary>
        public const string STANDARD_SEOS_KEYSET = "Standard";
        /// <summary>
        /// Single shared static instance whose Name is the localized no-key text.
        /// </summary>
        public static SeosKey NoKeySelected = new SeosKey() { Name = Properties.Resources.NoKeySelected };

        /// <summary>
        /// Both GDF key sets start named Standard with KeyType KeySet, so a freshly built key set
        /// needs no GDF change or upgrade.
        /// </summary>
        public SeosKey GDFAuthKeySet = new SeosKey() { Name = SeOsKeySet.STANDARD_SEOS_KEYSET, KeyType = KeyType.KeySet };
        public SeosKey GDFChangeKeySet = new SeosKey() { Name = SeOsKeySet.STANDARD_SEOS_KEYSET, KeyType = KeyType.KeySet };

        public SeosKey ElbetoAccessAuthKey = new SeosKey();
        public SeosKey ElbetoAccessChangeKey = new SeosKey();
        public SeosKey SOEncryptionKey = new SeosKey();
        public SeosKey ADFPrivacyEncryptionKey = new SeosKey();
        public SeosKey ADFMacKey = new SeosKey();
        public SeosKey ADFAuthChangeKey = new SeosKey();
        public SeosKey ADFPrivacyEncryptionChangeKey = new SeosKey();
        public SeosKey ADFMacChangeKey = new SeosKey();
        public SeosKey CustomEncryptionKey = new SeosKey();
        /// <summary>
        /// Custom keys indexed and ordered by key ID; WriteXml writes them in this same order.
        /// </summary>
        public SortedList<SEosKeyID, SeosKey> CustomKeys = new SortedList<SEosKeyID, SeosKey>();
        /// <summary>
        /// Controls whether the ADF privacy and MAC change keys are written to and read from XML;
        /// when false, both change keys are left out.
        /// </summary>
        public bool CustomRollPrivacyKeys = false;

        /// <summary>
        /// True when the GDF must be changed or upgraded before a custom ADF is written: the auth
        /// and change GDF key sets differ, or the GDF key set is not the Standard one.
        /// </summary>
        public bool GdfChangeOrUpgradeRequired =>
            GDFAuthKeySet.Name != GDFChangeKeySet.Name || GDFAuthKeySet.Name != STANDARD_SEOS_KEYSET;
        /// <summary>
        /// Gives the ADF privacy encryption and MAC keys their display names and the same flag set,
        /// and puts the auth change key at key ID 0; ReadXml may later overwrite these values.
        /// </summary>
        public SeOsKeySet()
        {
            ADFPrivacyEncryptionKey.Name = Properties.Resources.AdfPrivacyEncKey;
            ADFMacKey.Name = Properties.Resources.AdfPrivacyMacKey;
            ADFPrivacyEncryptionKey.KeyFlags = SEosKeyFlags.AsymmetricCapable | SEosKeyFlags.Session | SEosKeyFlags.DESFire;
            ADFMacKey.KeyFlags = SEosKeyFlags.AsymmetricCapable | SEosKeyFlags.Session | SEosKeyFlags.DESFire;

            ADFAuthChangeKey.Name = Properties.Resources.AuthChangeKey;
            ADFAuthChangeKey.KeyID = 0;
        }

        /// <summary>
        /// Returning null gives the remoting object no lease, so it is not disconnected when a
        /// lease time runs out.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Keeps the first key stored under a given key ID and ignores later ones with the same ID,
        /// unlike ReadXml, which replaces them.
        /// </summary>
        public void AddCustomKey(SeosKey customKey)
        {
            if (!this.CustomKeys.ContainsKey(customKey.KeyID))
            {
                this.CustomKeys.Add(customKey.KeyID, customKey);
            }
        }

        public void ClearCustomKeys()
        {
            this.CustomKeys.Clear();
        }

        #region IXmlSerializable

        /// <summary>
        /// No schema is supplied; null is what IXmlSerializable expects here.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Does nothing unless the reader is already on the KeySet start element, which
            // ReadXmlString arranges.
            if (reader.Name == "KeySet")
            {
                // Cleared first so a read replaces the custom keys instead of merging with them.
                CustomKeys.Clear();

                string customRollPrivacyKeys = reader.GetAttribute("CustomRollPrivacyKeys");
                if (!String.IsNullOrEmpty(customRollPrivacyKeys))
                {
                    try
                    {
                        // bool.Parse accepts the True or False text that WriteXml writes; on a bad
                        // value the error is logged and the flag keeps its previous value.
                        CustomRollPrivacyKeys = bool.Parse(customRollPrivacyKeys);
                    }
                    catch (Exception ex)
                    {
                        Logging.Instance.LogException(this, System.Diagnostics.TraceEventType.Error, ex);
                    }
                }

                // Moves from the KeySet start element to its first child.
                reader.Read();
                // Keys are assigned by position, not by anything inside them, so this sequence
                // must match the write order in WriteXml; when the reader is not on a SeosKey
                // element, that field and the ones after it keep their current values.
                if (reader.Name == "SeosKey")
                {
                    ElbetoAccessAuthKey.ReadXml(reader);
                }
                if (reader.Name == "SeosKey")
                {
                    ElbetoAccessChangeKey.ReadXml(reader);
                }
                if (reader.Name == "SeosKey")
                {
                    CustomEncryptionKey.ReadXml(reader);
                }
                if (reader.Name == "SeosKey")
                {
                    SOEncryptionKey.ReadXml(reader);
                }
                if (reader.Name == "SeosKey")
                {
                    GDFAuthKeySet.ReadXml(reader);
                }
                if (reader.Name == "SeosKey")
                {
                    GDFChangeKeySet.ReadXml(reader);
                }
                if (reader.Name == "SeosKey")
                {
                    ADFPrivacyEncryptionKey.ReadXml(reader);
                }
                if (reader.Name == "SeosKey")
                {
                    ADFMacKey.ReadXml(reader);
                }
                if (reader.Name == "SeosKey")
                {
                    ADFAuthChangeKey.ReadXml(reader);
                }
                if (reader.Name == "CustomKeys")
                {
                    // An empty element (<CustomKeys />) has no end tag, so the reader stays on it.
                    if (!reader.IsEmptyElement)
                        reader.Read();
                    while (reader.Name == "SeosKey")
                    {
                        SeosKey customKey = new SeosKey();
                        customKey.ReadXml(reader);
                        // A repeated key ID replaces the earlier key, so the last one read wins.
                        if (!CustomKeys.ContainsKey(customKey.KeyID))
                        {
                            CustomKeys.Add(customKey.KeyID, customKey);
                        }
                        else
                        {
                            CustomKeys[customKey.KeyID] = customKey;
                        }
                    }
                    // Steps past the CustomKeys end tag, or the empty element.
                    reader.Read();
                }
                // Only looked for when the attribute was true, matching WriteXml, which writes
                // this element only in that case.
                if (CustomRollPrivacyKeys)
                {
                    if (reader.Name == "CustomRollPrivacyKeys")
                    {
                        reader.Read();
                        if (reader.Name == "SeosKey")
                        {
                            ADFPrivacyEncryptionChangeKey.ReadXml(reader);
                        }
                        if (reader.Name == "SeosKey")
                        {
                            ADFMacChangeKey.ReadXml(reader);
                        }
                    }
                    // Steps past the CustomRollPrivacyKeys end tag; this read runs even when that
                    // element was not found.
                    reader.Read();
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes its own KeySet wrapper element, which ReadXml expects as its starting node.
            writer.WriteStartElement("KeySet", "http://programmer.example/schema");
            writer.WriteAttributeString("CustomRollPrivacyKeys", this.CustomRollPrivacyKeys.ToString());
            // WriteRaw inserts each key's XML text as it is, without escaping or checking it, in
            // the order ReadXml relies on.
            writer.WriteRaw(ElbetoAccessAuthKey.WriteXmlString());
            writer.WriteRaw(ElbetoAccessChangeKey.WriteXmlString());
            writer.WriteRaw(CustomEncryptionKey.WriteXmlString());
            writer.WriteRaw(SOEncryptionKey.WriteXmlString());
            writer.WriteRaw(GDFAuthKeySet.WriteXmlString());
            writer.WriteRaw(GDFChangeKeySet.WriteXmlString());
            writer.WriteRaw(ADFPrivacyEncryptionKey.WriteXmlString());
            writer.WriteRaw(ADFMacKey.WriteXmlString());
            writer.WriteRaw(ADFAuthChangeKey.WriteXmlString());
            writer.WriteStartElement("CustomKeys", "http://programmer.example/schema");
            foreach (SeosKey customKey in CustomKeys.Values)
            {
                writer.WriteRaw(customKey.WriteXmlString());
            }
            // A full end element gives the custom key list a separate start and end tag even when
            // it is empty; ReadXml accepts both that form and the self-closing form.
            writer.WriteFullEndElement();
            if (CustomRollPrivacyKeys)
            {
                writer.WriteStartElement("CustomRollPrivacyKeys", "http://programmer.example/schema");
                writer.WriteRaw(ADFPrivacyEncryptionChangeKey.WriteXmlString());
                writer.WriteRaw(ADFMacChangeKey.WriteXmlString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        public void ReadXmlString(string keySetXml)
        {
            // The string is encoded as UTF-16 bytes for the reader.
            using (MemoryStream memoryStream = new MemoryStream(Encoding.Unicode.GetBytes(keySetXml)))
            {
                XmlReader reader = XmlReader.Create(memoryStream);
                // This first Read must land on the KeySet element; an XML declaration in front
                // would leave the reader on that node instead, and ReadXml would change nothing.
                reader.Read();
                ReadXml(reader);
            }
        }

        public string WriteXmlString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // The declaration is omitted so the result can be passed straight back into
            // ReadXmlString.
            XmlWriter writer = XmlWriter.Create(stringBuilder, new XmlWriterSettings { OmitXmlDeclaration = true });
            WriteXml(writer);
            // Flush pushes buffered output into the StringBuilder before it is read.
            writer.Flush();
            return stringBuilder.ToString();
        }

        #endregion
    }
}
