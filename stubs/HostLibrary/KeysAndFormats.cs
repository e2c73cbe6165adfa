// Stand-in for the host program's library: the encoder's key reference (known keys, customer keys and
// named key sets, loaded from a small data file), the format store with the standard 26-bit Wiegand
// format, and the plug-in interface that the host calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ELBETO.PACSFormat;
using ElbetoGlobal.Smartcard.CardEdge.Artemis;
using ElbetoGlobal.Smartcard.CardEdge.SEos;
using ElbetoGlobal.Smartcard.Reader.Artemis.Configuration;

namespace ELBETO.PACSFormat
{
    public class FormatParameter
    {
        public FormatParameter(string name, int bitLength, long value)
        {
            Name = name;
            BitLength = bitLength;
            Value = value;
        }

        public string Name { get; set; }
        public int BitLength { get; set; }
        public long Value { get; set; }
    }

    public class Format
    {
        public Format() : this(string.Empty, new List<FormatParameter>()) { }

        public Format(string formatName, List<FormatParameter> parameters)
        {
            FormatName = formatName;
            Parameters = parameters;
        }

        public string FormatName { get; set; }
        public List<FormatParameter> Parameters { get; set; }
    }

    /// <summary>The host's formats: the standard 26-bit Wiegand format (even parity, 8-bit facility code, 16-bit card number, odd parity).</summary>
    public class FormatStore : ELBETO.UniversalProgrammer.Base.IFormatStore
    {
        public const string Wiegand26 = "H10301 26-bit";
        public const string FacilityCode = "Facility Code";
        public const string CardNumber = "Card Number";

        public List<string> AvailableFormats => new List<string> { Wiegand26 };

        /// <summary>The format's fields, each at 0; credentialInfo describes the format's bits.</summary>
        public List<FormatParameter> GetFormatFieldInfo(string formatName, out string credentialInfo)
        {
            credentialInfo = formatName == Wiegand26 ? "26 bits: even parity, facility code, card number, odd parity" : string.Empty;
            if (formatName != Wiegand26) return new List<FormatParameter>();
            return new List<FormatParameter> { new FormatParameter(FacilityCode, 8, 0), new FormatParameter(CardNumber, 16, 0) };
        }

        /// <summary>This host installs no format files: it says so.</summary>
        public void SelectAndInstallFormatFile(System.Windows.Forms.IWin32Window owner)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(owner, "This host holds only its built-in formats.", "Formats", System.Windows.Forms.MessageBoxButtons.OK);
        }

        public bool[] GenerateFormatData(Format format)
        {
            if (format == null || format.FormatName != Wiegand26)
                throw new ArgumentException("Unknown format: " + format?.FormatName);
            var bits = new bool[26];
            int position = 1;
            foreach (var name in new[] { FacilityCode, CardNumber })
            {
                var parameter = format.Parameters.First(p => p.Name == name);
                if (parameter.Value < 0 || parameter.Value >= 1L << parameter.BitLength)
                    throw new ArgumentOutOfRangeException(name);
                for (int bit = parameter.BitLength - 1; bit >= 0; bit--)
                    bits[position++] = ((parameter.Value >> bit) & 1) != 0;
            }
            bits[0] = bits.Skip(1).Take(12).Count(b => b) % 2 == 1;
            bits[25] = bits.Skip(13).Take(12).Count(b => b) % 2 == 0;
            return bits;
        }
    }
}

namespace ELBETO.UniversalProgrammer.Base
{
    public interface IFormatStore
    {
        List<string> AvailableFormats { get; }
        List<FormatParameter> GetFormatFieldInfo(string formatName, out string credentialInfo);
        bool[] GenerateFormatData(Format format);
        void SelectAndInstallFormatFile(System.Windows.Forms.IWin32Window owner);
    }

    /// <summary>What the host calls on a technology plug-in.</summary>
    public interface ITechnologyPlugin
    {
        IWorkOrderInstruction CreateWorkInstruction();
        /// <summary>Lets the user configure the instruction; true when Finish ended it, false on Cancel.</summary>
        bool ConfigureWorkInstruction(IWorkOrderInstruction workInstruction, IList<IWorkOrderInstruction> previousWorkInstructions, WorkOrderExecuteInfo executeInfo);
    }

    /// <summary>The encoder's keys: known keys, customer keys and named key sets (each role to a key).</summary>
    public class EncoderKeyReference
    {
        public string EncoderName { get; set; }
        public List<Key> KnownKeys { get; } = new List<Key>();
        public List<Key> CustomerKeys { get; } = new List<Key>();
        public List<Key> NewCustomerKeys { get; } = new List<Key>();
        public Dictionary<string, Dictionary<KeyIdentifier, Key>> KeySets { get; } = new Dictionary<string, Dictionary<KeyIdentifier, Key>>();

        /// <summary>Loads the encoder's key data file: Key and CustomerKey elements, and KeySet elements of Role elements.</summary>
        public static EncoderKeyReference Load(string path, string encoderName)
        {
            var keyRef = new EncoderKeyReference { EncoderName = encoderName };
            var root = XElement.Load(path);
            foreach (var key in root.Elements("Key"))
                keyRef.KnownKeys.Add(ReadKey(key));
            foreach (var key in root.Elements("CustomerKey"))
                keyRef.CustomerKeys.Add(ReadKey(key));
            foreach (var keySet in root.Elements("KeySet"))
                keyRef.KeySets[(string)keySet.Attribute("name")] = keySet.Elements("Role").ToDictionary(
                    role => (KeyIdentifier)Enum.Parse(typeof(KeyIdentifier), (string)role.Attribute("id")), ReadKey);
            return keyRef;
        }

        private static Key ReadKey(XElement element)
        {
            return new Key { KeyLabel = (string)element.Attribute("label"), OID = (string)element.Attribute("oid"), Length = (int?)element.Attribute("length") ?? 16 };
        }

        /// <summary>The names of the key sets that hold a key with this label.</summary>
        public List<string> GetConfiguration(string keyName)
        {
            return KeySets.Where(set => set.Value.Values.Any(key => key.KeyLabel == keyName)).Select(set => set.Key).ToList();
        }

        public IList<Key> GetAllCustomerKeysOfLength(int length)
        {
            return CustomerKeys.Where(key => key.Length == length).ToList();
        }

        /// <summary>A blank card whose GDF holds the keys of the Standard key set, its Custom GDF keys in the integrator slots.</summary>
        public SimulatedCard NewBlankCard(byte[] csn)
        {
            var standard = KeySets["Standard"];
            var card = new SimulatedCard(csn);
            card.Gdf.PrivacyKeys[SEosKeyID.GdfAuthenticationPrivacyKey] = new[] { standard[KeyIdentifier.StandardGdfPrivEncKeyOID].OID, standard[KeyIdentifier.StandardGdfPrivMacKeyOID].OID };
            card.Gdf.AuthenticationKeys[SEosKeyID.GdfAuthenticationELBETOKey] = standard[KeyIdentifier.StandardGdfAuthKeyOID].OID;
            card.Gdf.AuthenticationKeys[SEosKeyID.GdfChangeCredentialKey] = standard[KeyIdentifier.ELBETOKeyRollingKeyOID].OID;
            card.Gdf.PrivacyKeys[SEosKeyID.GdfAuthenticationPrivacyKeyIntegrator] = new[] { standard[KeyIdentifier.CustomGdfPrivEncKeyOID].OID, standard[KeyIdentifier.CustomGdfPrivMacKeyOID].OID };
            card.Gdf.AuthenticationKeys[SEosKeyID.GdfAuthenticationELBETOKeyIntegrator] = standard[KeyIdentifier.CustomGdfAuthKeyOID].OID;
            return card;
        }
    }
}
