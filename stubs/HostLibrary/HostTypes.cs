// Stand-in for the host program's library: the work-order base types, enums and helpers that the
// plug-in uses, written from the plug-in's calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ELBETO.PACSFormat;
using ElbetoGlobal.Asn1.Messaging.Artemis;
using ElbetoGlobal.Smartcard.Reader.Artemis.Configuration;

namespace ELBETO.UniversalProgrammer.Base
{
    public enum WorkInstructionType
    {
        Read = 0,
        Write = 1, WriteCard = 1,
        Change = 2, KeyRolling = 2, BlankAndWrite = 2,
        CustomRead = 3, Delete = 3, Erase = 3,
    }

    public enum DataType
    {
        FormatData = 0, ElbetoAccess = 0, ELBETO = 0,
        CustomData = 1, Custom = 1, Concatenated = 1,
    }

    public enum CredentialType { ELBETO_ACCESS }

    public interface IKeySet { }

    public interface ICrossAppDomainXmlSerializable
    {
        string WriteXmlString();
        void ReadXmlString(string xml);
    }

    public interface IWorkOrderInstruction
    {
        uint PluginID { get; }
        WorkInstructionType InstructionType { get; set; }
        DataType DataType { get; set; }
        CredentialType CredentialType { get; set; }
        Format FormatInfo { get; set; }
        IKeySet KeySet { get; set; }
        object MemoryMapConfig { get; set; }
        CustomDataInfo CustomInfo { get; set; }
        bool AllowOverwriteExistingData { get; set; }
        bool SupportsPINEntry { get; set; }
        bool ReadCSNOnly { get; set; }
        byte[] CardSerialNumber { get; }
        byte[] Data { get; }
        bool Execute(WorkOrderExecuteInfo encoderInfo, out string errorMsg);
        IList<string> GetReferencedKeyInfo(WorkOrderExecuteInfo executeInfo, out IList<string> referencedKeySetNames);
    }

    /// <summary>The value a custom-data instruction writes, and the custom data plug-in and field it comes from.</summary>
    public class CustomDataInfo
    {
        public CustomDataInfo(string fieldName, uint pluginID, object currentValue)
        {
            FieldName = fieldName;
            PluginID = pluginID;
            CurrentValue = currentValue as byte[];
        }

        public string FieldName { get; set; }
        public uint PluginID { get; set; }
        public byte[] CurrentValue { get; set; }
    }

    /// <summary>What the host hands an instruction when it runs: the encoder, its keys, the formats and the instructions before it.</summary>
    public class WorkOrderExecuteInfo
    {
        public string EncoderName { get; set; }
        public EncoderKeyReference KeyRef { get; set; }
        public IFormatStore FormatStore { get; set; }
        public IList<IWorkOrderInstruction> PreviousWorkInstructions { get; set; } = new List<IWorkOrderInstruction>();
    }

    public abstract class WorkOrderInstruction : IWorkOrderInstruction
    {
        protected static readonly Random RandomNumberGenerator = new Random();
        protected IFormatStore _formatStore;

        public abstract uint PluginID { get; }
        public WorkInstructionType InstructionType { get; set; }
        public DataType DataType { get; set; }
        public CredentialType CredentialType { get; set; }
        public Format FormatInfo { get; set; }
        public IKeySet KeySet { get; set; }
        public object MemoryMapConfig { get; set; }
        public CustomDataInfo CustomInfo { get; set; } = new CustomDataInfo(string.Empty, 0, null);
        public bool AllowOverwriteExistingData { get; set; }
        public bool SupportsPINEntry { get; set; }
        public bool ReadCSNOnly { get; set; }
        /// <summary>The encoder's secure channel key, which the host sets before it runs the instruction.</summary>
        public byte[] SecureChannelKey { get; set; }
        /// <summary>PAC bits to write when no format store is given.</summary>
        public bool[] GeneratedPacsData { get; set; }
        public byte[] CardSerialNumber { get; protected set; }
        public byte[] Data { get; protected set; }

        public abstract bool Execute(WorkOrderExecuteInfo encoderInfo, out string errorMsg);

        public abstract IList<string> GetReferencedKeyInfo(WorkOrderExecuteInfo executeInfo, out IList<string> referencedKeySetNames);

        /// <summary>The OID that the named key set gives the role, or null when the set or the role is unknown.</summary>
        public static string OIDFinder(EncoderKeyReference keyRef, string keySetName, KeyIdentifier keyIdentifier)
        {
            if (keyRef != null && keySetName != null && keyRef.KeySets.TryGetValue(keySetName, out var keySet) &&
                keySet.TryGetValue(keyIdentifier, out var key))
                return key.OID;
            return null;
        }

        public static bool KeyExists(string oid, IList<Key> keys)
        {
            return oid != null && keys != null && keys.Any(key => key.OID == oid);
        }

        protected void ProcessArtemisMessaginException(ArtemisMessageException amEx, out string errorMsg)
        {
            errorMsg = "Encoder error: " + amEx.Message;
            Logging.Instance.LogException(this, TraceEventType.Error, amEx);
        }
    }

    /// <summary>A key the encoder knows, by label and OID.</summary>
    public class Key
    {
        public string KeyLabel { get; set; }
        public string OID { get; set; } = string.Empty;
        public int Length { get; set; } = 16;
        /// <summary>The key's value, known only for a key made on this host.</summary>
        public string KeyValueHex { get; set; }

        public override bool Equals(object obj) { return obj is Key key && key.KeyLabel == KeyLabel && key.OID == OID; }

        public override int GetHashCode() { return (KeyLabel ?? string.Empty).GetHashCode() ^ (OID ?? string.Empty).GetHashCode(); }

        public override string ToString() { return KeyLabel; }
    }

    public class Logging
    {
        public static Logging Instance { get; } = new Logging();

        public void LogEvent(object sender, TraceEventType eventType, string format, params object[] args)
        {
            Trace.WriteLine(eventType + ": " + (args == null || args.Length == 0 ? format : string.Format(format, args)), sender?.GetType().Name);
        }

        public void LogException(object sender, TraceEventType eventType, Exception ex)
        {
            Trace.WriteLine(eventType + ": " + ex, sender?.GetType().Name);
        }
    }

    public static class Helper
    {
        private static readonly Random Random = new Random();

        public static string ByteArrayToHexString(byte[] bytes)
        {
            return bytes == null ? string.Empty : string.Concat(bytes.Select(b => b.ToString("X2")));
        }

        public static byte[] HexStringToByteArray(string hex)
        {
            hex = hex ?? string.Empty;
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return bytes;
        }

        /// <summary>Hex to bytes; with swapEndian the bytes come least significant first (reversed).</summary>
        public static byte[] HexStringToByteArrayLSB(string hex, bool swapEndian)
        {
            var bytes = HexStringToByteArray(hex);
            if (swapEndian) Array.Reverse(bytes);
            return bytes;
        }

        /// <summary>Packs bits, first bit as the most significant bit of the first byte; the last byte is padded with zeros.</summary>
        public static byte[] BoolArrayToByteArray(bool[] bits)
        {
            if (bits == null) return null;
            var bytes = new byte[(bits.Length + 7) / 8];
            for (int i = 0; i < bits.Length; i++)
                if (bits[i]) bytes[i / 8] |= (byte)(0x80 >> (i % 8));
            return bytes;
        }

        public static byte[] GenerateRandomBytes(int count)
        {
            var bytes = new byte[count];
            lock (Random) Random.NextBytes(bytes);
            return bytes;
        }
    }
}
