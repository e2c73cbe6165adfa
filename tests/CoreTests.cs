/*
 * Checks the Seos plugin's core objects without running a card: the key set's XML round trip,
 * metadata parsing, the key OIDs and key set names a work instruction reports as referenced, and
 * an encoder lacking v3 GDF keys being refused. The last two tests load execute info through
 * TestHost, which reads EncoderKeys.xml beside the test assembly for the named encoder. Their
 * expected OIDs are therefore looked up from that file's Standard and Customer A key sets instead
 * of written as literals.
 */
using System.Collections.Generic;
using System.Linq;
using ELBETO.UniversalEncoder.SeOsUniversalPlugin;
using ELBETO.UniversalProgrammer.Base;
using ElbetoGlobal.Smartcard.CardEdge.SEos;
using ElbetoGlobal.Smartcard.Reader.Artemis.Configuration;
using Xunit;

namespace Security.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// A key that only names a key set of the key reference (KeyType.KeySet), with no OID of
        /// its own.
        /// </summary>
        private static SeosKey KeySetRef(string name) => new SeosKey { Name = name, KeyType = KeyType.KeySet };

        [Fact]
        public void KeySetRoundTripsThroughXml()
        {
            var keySet = new SeOsKeySet { CustomRollPrivacyKeys = true };
            keySet.ElbetoAccessAuthKey = KeySetRef("Standard");
            keySet.ElbetoAccessChangeKey = KeySetRef("Customer A");
            keySet.CustomEncryptionKey = new SeosKey { Name = "Enc", OID = "0301", KeyType = KeyType.CustomUser };
            keySet.SOEncryptionKey = KeySetRef("Customer A");
            keySet.GDFAuthKeySet = KeySetRef("Standard");
            keySet.GDFChangeKeySet = KeySetRef("Customer A");
            // These three keys are set through their OID alone, so a new SeOsKeySet must already
            // hold non-null instances of them.
            keySet.ADFPrivacyEncryptionKey.OID = "0A";
            keySet.ADFMacKey.OID = "0B";
            keySet.ADFAuthChangeKey.OID = "0C";
            keySet.ADFPrivacyEncryptionChangeKey = new SeosKey { Name = "NewEnc", OID = "21", KeyID = SEosKeyID.Key01 };
            keySet.ADFMacChangeKey = new SeosKey { Name = "NewMac", OID = "22", KeyID = SEosKeyID.Key01 };

            // First round trip before any custom key is added, so the change keys must survive XML
            // whose custom key list is empty.
            var copy = new SeOsKeySet();
            copy.ReadXmlString(keySet.WriteXmlString());
            Assert.Equal(("21", "22"), (copy.ADFPrivacyEncryptionChangeKey.OID, copy.ADFMacChangeKey.OID)); // with no custom keys
            copy = new SeOsKeySet();
            // Turning the open/close pair into a self-closing element checks that the reader
            // treats both empty forms alike.
            copy.ReadXmlString(keySet.WriteXmlString().Replace("></CustomKeys>", " />")); // as an empty element
            Assert.Equal(("21", "22"), (copy.ADFPrivacyEncryptionChangeKey.OID, copy.ADFMacChangeKey.OID));

            // Two custom keys with different flag combinations, so the XML must carry each flag
            // per key.
            keySet.AddCustomKey(new SeosKey { Name = "Reader", OID = "11", KeyID = SEosKeyID.Key02, IsReadKey = true, KeyFlags = SEosKeyFlags.ReadKey });
            keySet.AddCustomKey(new SeosKey { Name = "Writer", OID = "12", KeyID = SEosKeyID.Key03, IsWriteKey = true, IsUpdateKey = true, IsPrimaryKey = true });
            copy = new SeOsKeySet();
            copy.ReadXmlString(keySet.WriteXmlString());

            // Comparing the copy's XML with the original's covers every field at once; the asserts
            // below pin single values so a failure names the field.
            Assert.Equal(keySet.WriteXmlString(), copy.WriteXmlString());
            Assert.True(copy.CustomRollPrivacyKeys);
            // Custom keys come back keyed by KeyID, in the order they were added.
            Assert.Equal(new[] { SEosKeyID.Key02, SEosKeyID.Key03 }, copy.CustomKeys.Keys);
            Assert.Equal("22", copy.ADFMacChangeKey.OID);
            Assert.Equal(KeyType.KeySet, copy.GDFChangeKeySet.KeyType);
        }

        [Fact]
        public void MetadataParsesItsExampleAndRefusesALengthPastTheEnd()
        {
            var metadata = new SeosMetadata();
            // The parsed values must be 2 and the ASCII text "ABC", as the asserts below state.
            Assert.True(metadata.ParseMetadataBytes(new byte[] { 0x81, 0x01, 0x02, 0x87, 0x03, 0x41, 0x42, 0x43 }));
            Assert.Equal(2, metadata.CredentialType);
            Assert.Equal("ABC", metadata.Issuer);

            // Per the test name, this input gives a length running past the end of the array;
            // parsing must report false rather than throw.
            Assert.False(new SeosMetadata().ParseMetadataBytes(new byte[] { 0x87, 0x05, 0x41 }));
        }

        [Fact]
        public void ReferencedKeysOfFormatWriteKeyRollAndCustomDelete()
        {
            // Default "Test encoder" info; std and customer map KeyIdentifier values to the keys
            // of those two sets.
            var info = TestHost.ExecuteInfo();
            var std = info.KeyRef.KeySets["Standard"];
            var customer = info.KeyRef.KeySets["Customer A"];

            var write = new SeOsWorkInstruction { DataType = DataType.FormatData, InstructionType = WorkInstructionType.Write };
            var keySet = (SeOsKeySet)write.KeySet;
            keySet.ElbetoAccessAuthKey = KeySetRef("Standard");
            keySet.SOEncryptionKey = KeySetRef("Customer A");
            // Format write with auth set Standard and SO set Customer A: the write key of the
            // first and the data encryption key of the second are expected.
            var keys = write.GetReferencedKeyInfo(info, out var names);
            Assert.Contains(std[KeyIdentifier.ElbetoAccessA1AdfKeyWriteOID].OID, keys);
            Assert.Contains(customer[KeyIdentifier.ElbetoAccessB5DataEncryptionOID].OID, keys);
            // Both sets are referenced, yet only Customer A is expected in the names.
            Assert.Equal(new[] { "Customer A" }, names);

            var roll = new SeOsWorkInstruction { DataType = DataType.FormatData, InstructionType = WorkInstructionType.KeyRolling };
            keySet = (SeOsKeySet)roll.KeySet;
            keySet.ElbetoAccessAuthKey = KeySetRef("Customer A");
            keySet.ElbetoAccessChangeKey = KeySetRef("Standard");
            keySet.SOEncryptionKey = KeySetRef("Standard");
            // A roll needs the read key of both the current auth set (Customer A) and the new
            // change set (Standard).
            keys = roll.GetReferencedKeyInfo(info, out names);
            Assert.Contains(customer[KeyIdentifier.ElbetoAccessA1AdfKeyReadOID].OID, keys);
            Assert.Contains(std[KeyIdentifier.ElbetoAccessA1AdfKeyReadOID].OID, keys);
            Assert.Equal(new[] { "Customer A" }, names);

            var delete = new SeOsWorkInstruction { DataType = DataType.CustomData, InstructionType = WorkInstructionType.Delete };
            ((SeOsKeySet)delete.KeySet).GDFAuthKeySet = KeySetRef("Customer A");
            keys = delete.GetReferencedKeyInfo(info, out names);
            // Custom-data delete references exactly the GDF privacy encryption, privacy MAC and
            // auth keys of the GDF auth set, in that order.
            Assert.Equal(new[] { customer[KeyIdentifier.CustomGdfPrivEncKeyOID].OID, customer[KeyIdentifier.CustomGdfPrivMacKeyOID].OID, customer[KeyIdentifier.CustomGdfAuthKeyOID].OID }, keys);
            Assert.Equal(new[] { "Customer A" }, names);
        }

        [Fact]
        public void EncoderWithoutV3GdfKeysIsRefusedBeforeAnyEncoderAccess()
        {
            // No card is put in this encoder's field, so the instruction can only pass the checks
            // that come before card access.
            var info = TestHost.ExecuteInfo("Encoder without v3 keys");
            info.KeyRef.KnownKeys.RemoveAll(k => k.KeyLabel == "SEOS_GDF_ELBETO_V3_AUTH_KEY");
            var instruction = (SeOsWorkInstruction)new SeOsTechnologyPlugin().CreateWorkInstruction();

            // Execute must fail with the missing-v3-keys message; a null CardSerialNumber shows
            // the card was never read.
            Assert.False(instruction.Execute(info, out var errorMsg));
            Assert.StartsWith(ELBETO.UniversalEncoder.SeOsUniversalPlugin.Properties.Resources.EncoderMissingV3GdfKeys, errorMsg);
            Assert.Null(instruction.CardSerialNumber);
        }
    }
}
