/*
 * Runs SeOsWorkInstructions end to end against the simulated encoder and card. Each test gets its
 * own encoder name through CardHost, which loads that encoder's keys and places a blank card with
 * serial Csn in its field. It then runs instructions one after another on that card, so each step
 * sees what the previous one left. Instruction builds a plugin-made instruction with TestHost's
 * secure channel key, and Credentials and Custom add format or custom-data settings on top. Card
 * contents are checked directly through DispatcherFactory.CardInField with the same encoder name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraEditors;
using ELBETO.PACSFormat;
using ELBETO.UniversalEncoder.SeOsUniversalPlugin;
using ELBETO.UniversalEncoder.SeOsUniversalPlugin.Properties;
using ELBETO.UniversalProgrammer.Base;
using ELBETO.UniversalProgrammer.Core.KeyManagement;
using ElbetoGlobal.Smartcard.CardEdge.Artemis;
using ElbetoGlobal.Smartcard.CardEdge.SEos;
using ElbetoGlobal.Smartcard.Reader.Artemis.Configuration;
using Xunit;

namespace Security.Tests
{
    /// <summary>Each work instruction from Execute to its result on the simulated card.</summary>
    public class EncoderTests
    {
        /// <summary>
        /// OID of the custom ADF the tests create; also the key into the simulated card's Adfs.
        /// </summary>
        private const string AdfOid = "A1B2C3D4E5F60708";
        private static readonly byte[] Csn = { 0x04, 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77 };
        private static readonly byte[] Credential = { 0x06, 0x06, 0xC0, 0x40 }; // FC 12, CN 3456 in 26 bits

        private static SeosKey KeySetRef(string name) => new SeosKey { Name = name, KeyType = KeyType.KeySet };

        /// <summary>
        /// Created through the plugin, as the host would, then given the shared secure channel key;
        /// a test can clear it to make the SAM refuse the session.
        /// </summary>
        private static SeOsWorkInstruction Instruction(DataType dataType, WorkInstructionType type)
        {
            var instruction = (SeOsWorkInstruction)new SeOsTechnologyPlugin().CreateWorkInstruction();
            instruction.DataType = dataType;
            instruction.InstructionType = type;
            instruction.SecureChannelKey = TestHost.SecureChannelKey;
            return instruction;
        }

        /// <summary>
        /// Wiegand 26 with facility code 12 in 8 bits and card number 3456 in 16 bits. Auth and SO
        /// encryption both point at one key set, so reading under another set must fail.
        /// </summary>
        private static SeOsWorkInstruction Credentials(WorkInstructionType type, string accessKeySet = "Standard")
        {
            var instruction = Instruction(DataType.FormatData, type);
            instruction.FormatInfo = new Format(FormatStore.Wiegand26, new List<FormatParameter>
                { new FormatParameter(FormatStore.FacilityCode, 8, 12), new FormatParameter(FormatStore.CardNumber, 16, 3456) });
            var keySet = (SeOsKeySet)instruction.KeySet;
            keySet.ElbetoAccessAuthKey = KeySetRef(accessKeySet);
            keySet.SOEncryptionKey = KeySetRef(accessKeySet);
            return instruction;
        }

        /// <summary>A custom-data instruction on ADF AdfOid: privacy keys in slot 0, user key 1 reads and writes D0.</summary>
        private static SeOsWorkInstruction Custom(CardHost info, WorkInstructionType type, string userKeyOid, string privacyEncOid = null,
                                                  SeosCustomWriteMode mode = SeosCustomWriteMode.Standard)
        {
            var instruction = Instruction(DataType.CustomData, type);
            var keySet = (SeOsKeySet)instruction.KeySet;
            // The privacy encryption key defaults to "Customer key 1"; only a read after a privacy
            // roll passes another OID.
            keySet.ADFPrivacyEncryptionKey.OID = privacyEncOid ?? info.Oid("Customer key 1");
            keySet.ADFMacKey.OID = info.Oid("Customer key 2");
            // User key in slot Key01, which is why both access list entries below grant qualifier
            // 1.
            keySet.AddCustomKey(new SeosKey { Name = "User", OID = userKeyOid, KeyID = SEosKeyID.Key01, IsReadKey = true, IsWriteKey = true });
            var adfObject = new SeosAdfObject();
            adfObject.GetDataAccessList.Add(new SeosAdfEntry { ObjectTag = "D0", ReferenceQualifiers = { 1 } });
            adfObject.PutDataAccessList.Add(new SeosAdfEntry { ObjectTag = "D0", ReferenceQualifiers = { 1 } });
            // The map ties AdfOid, the primary tag D0 and the write mode; UpdateOnly writes need
            // the ADF to exist already.
            instruction.MemoryMapConfig = new SeosMemMap { AdfOid = AdfOid, PrimaryObjectTag = "D0", CustomWriteMode = mode, SeosAdfObjectList = { adfObject } };
            // Tests that write set CustomInfo.CurrentValue afterwards.
            instruction.CustomInfo = new CustomDataInfo("Employee", 1, null);
            return instruction;
        }

        /// <summary>The execute info of one test's own encoder, with a blank card in its field.</summary>
        internal class CardHost
        {
            public readonly WorkOrderExecuteInfo Info;
            /// <summary>
            /// A fresh encoder name per test keeps each test's card apart in the simulated state.
            /// </summary>
            public CardHost(string encoder) { Info = TestHost.WithBlankCard(encoder, Csn); }
            public string Oid(string label) => TestHost.Oid(Info, label);
            public bool Run(IWorkOrderInstruction instruction, out string errorMsg) => instruction.Execute(Info, out errorMsg);
        }

        [Fact]
        public void KeyRollOfTheAccessApplicationMovesTheCredentialToTheNewKeySet()
        {
            var card = new CardHost("access roll");
            // Writes the credential under Standard, so the roll below starts from a card the
            // Standard set opens.
            Assert.True(card.Run(Credentials(WorkInstructionType.Write), out var errorMsg), errorMsg);

            // Auth stays Standard (the current keys) while change and SO move to Customer A.
            var roll = Credentials(WorkInstructionType.KeyRolling);
            ((SeOsKeySet)roll.KeySet).ElbetoAccessChangeKey = KeySetRef("Customer A");
            ((SeOsKeySet)roll.KeySet).SOEncryptionKey = KeySetRef("Customer A");
            Assert.True(card.Run(roll, out errorMsg), errorMsg);

            // After the roll Standard no longer opens the credential; Customer A must, and the
            // bytes must be unchanged.
            Assert.False(card.Run(Credentials(WorkInstructionType.Read), out _));
            var read = Credentials(WorkInstructionType.Read, "Customer A");
            Assert.True(card.Run(read, out errorMsg), errorMsg);
            Assert.Equal(Credential, read.Data);
        }

        /// <summary>A new GDF key set, made as the key set control's "New key set" link makes it.</summary>
        private static SeosKey NewGdfKeySet(CardHost card, string name)
        {
            // CreateNewKeySet shows a modal KeySetForm; this handler types the name and presses OK
            // when it appears. Removing it in finally keeps later forms from being answered by it.
            EventHandler fill = (sender, e) => { var form = (KeySetForm)sender; form.KeySetName = name; form.OkButton.PerformClick(); };
            XtraForm.FormShown += fill;
            try { return SeOsKeySetControl.CreateNewKeySet(card.Info.EncoderName, card.Info.KeyRef, "Seos GDF", new ComboBoxEdit[0], true); }
            finally { XtraForm.FormShown -= fill; }
        }

        [Fact]
        public void CustomWriteUnderANewGdfKeySetUpgradesTheCardAndReadReturnsTheBytesAndOnlyUpdateOnlyWritesAgain()
        {
            var card = new CardHost("custom write");
            var userKey = card.Oid("Customer key 1");
            var write = Custom(card, WorkInstructionType.Write, userKey);
            ((SeOsKeySet)write.KeySet).GDFAuthKeySet = NewGdfKeySet(card, "Site GDF");
            write.CustomInfo.CurrentValue = Encoding.ASCII.GetBytes("Alice");
            Assert.True(card.Run(write, out var errorMsg), errorMsg);
            var site = card.Info.KeyRef.KeySets["Site GDF"];
            var gdf = DispatcherFactory.CardInField("custom write").Gdf.AuthenticationKeys;
            // The new set's three keys must land in these card slots, in this pairing: custom auth
            // to the integrator slot, key rolling to the change credential slot, integrator auth
            // to the ELBETO slot.
            Assert.Equal(new[] { site[KeyIdentifier.CustomGdfAuthKeyOID].OID, site[KeyIdentifier.ELBETOKeyRollingKeyOID].OID, site[KeyIdentifier.IntegratorGdfAuthKeyOID].OID },
                new[] { gdf[SEosKeyID.GdfAuthenticationELBETOKeyIntegrator], gdf[SEosKeyID.GdfChangeCredentialKey], gdf[SEosKeyID.GdfAuthenticationELBETOKey] });
            var adf = DispatcherFactory.CardInField("custom write").Adfs[AdfOid];
            // The ADF was created with the user key in Key01 and qualifier 1 in its get list.
            Assert.Equal(userKey, adf.AuthenticationKeys[SEosKeyID.Key01]);
            Assert.Equal(new byte[] { 1 }, adf.GetDataAccessList[0].ReferenceQualifiers);

            var read = Custom(card, WorkInstructionType.Read, userKey);
            Assert.True(card.Run(read, out errorMsg), errorMsg);
            Assert.Equal("Alice", Encoding.ASCII.GetString(read.Data));

            // A Standard-mode write to a card that already has the ADF is refused with an "already
            // holds" message.
            Assert.False(card.Run(write, out errorMsg));
            Assert.Contains("already holds", errorMsg);
            var update = Custom(card, WorkInstructionType.Write, userKey, mode: SeosCustomWriteMode.UpdateOnly);
            update.CustomInfo.CurrentValue = Encoding.ASCII.GetBytes("Bob");
            Assert.True(card.Run(update, out errorMsg), errorMsg);
            // The same ADF instance after the update shows the data was written into the existing
            // ADF, not a recreated one.
            Assert.Same(adf, DispatcherFactory.CardInField("custom write").Adfs[AdfOid]);
            Assert.True(card.Run(read, out errorMsg), errorMsg);
            Assert.Equal("Bob", Encoding.ASCII.GetString(read.Data));
        }

        [Fact]
        public void UpdateOnlyWriteWithoutTheAdfFails()
        {
            var card = new CardHost("update only");
            var update = Custom(card, WorkInstructionType.Write, card.Oid("Customer key 1"), mode: SeosCustomWriteMode.UpdateOnly);
            update.CustomInfo.CurrentValue = new byte[] { 1 };
            // UpdateOnly on a blank card fails, and the message names the missing ADF's OID.
            Assert.False(card.Run(update, out var errorMsg));
            Assert.Contains(AdfOid, errorMsg);
        }

        [Fact]
        public void CustomKeyRollChangesUserAndPrivacyKeys()
        {
            var card = new CardHost("custom roll");
            var oldKey = card.Oid("Customer key 1");
            // The new user key and new privacy encryption key come from Customer A's labels.
            var newKey = card.Oid("Customer A SEOS_SO_ADF_KEY0_ENC");
            var newPrivacy = card.Oid("Customer A SEOS_SO_ADF_KEY0_MAC");
            var write = Custom(card, WorkInstructionType.Write, oldKey);
            write.CustomInfo.CurrentValue = new byte[] { 0xCA, 0xFE };
            Assert.True(card.Run(write, out var errorMsg), errorMsg);

            // A privacy roll asked for without a new MAC key is skipped; the user key still rolls.
            var midKey = card.Oid("Customer key 2");
            // First roll moves the user key in Key01 from oldKey to midKey; ADFAuthChangeKey holds
            // the current key the card expects.
            var userOnly = Custom(card, WorkInstructionType.KeyRolling, midKey);
            ((SeOsKeySet)userOnly.KeySet).ADFAuthChangeKey = new SeosKey { KeyID = SEosKeyID.Key01, OID = oldKey };
            ((SeOsKeySet)userOnly.KeySet).CustomRollPrivacyKeys = true;
            Assert.True(card.Run(userOnly, out errorMsg), errorMsg);

            // The second roll starts from midKey. Its current privacy keys are still Custom's
            // defaults, since the first roll left them unchanged.
            var roll = Custom(card, WorkInstructionType.KeyRolling, newKey);
            var keySet = (SeOsKeySet)roll.KeySet;
            keySet.ADFAuthChangeKey = new SeosKey { KeyID = SEosKeyID.Key01, OID = midKey };
            keySet.CustomRollPrivacyKeys = true;
            keySet.ADFPrivacyEncryptionChangeKey = new SeosKey { KeyID = SEosKeyID.Key00, OID = newPrivacy };
            // The MAC change key is the MAC key already in use, so only the encryption half of the
            // privacy pair really changes.
            keySet.ADFMacChangeKey = new SeosKey { KeyID = SEosKeyID.Key00, OID = card.Oid("Customer key 2") };
            Assert.True(card.Run(roll, out errorMsg), errorMsg);

            Assert.False(card.Run(Custom(card, WorkInstructionType.Read, oldKey), out _));
            // A read must use the new user key and the new privacy encryption key; the MAC stays
            // "Customer key 2" from Custom.
            var read = Custom(card, WorkInstructionType.Read, newKey, newPrivacy);
            Assert.True(card.Run(read, out errorMsg), errorMsg);
            Assert.Equal(new byte[] { 0xCA, 0xFE }, read.Data);
        }

        [Fact]
        public void CustomDeleteRemovesTheAdfButNeverTheStandardAccessAdf()
        {
            var card = new CardHost("custom delete");
            var userKey = card.Oid("Customer key 1");
            var write = Custom(card, WorkInstructionType.Write, userKey);
            write.CustomInfo.CurrentValue = new byte[] { 1, 2 };
            Assert.True(card.Run(write, out var errorMsg), errorMsg);

            // One work order with the Standard set: the credential and the delete need no GDF upgrade.
            card.Info.PreviousWorkInstructions = new List<IWorkOrderInstruction> { write };
            Assert.True(card.Run(Credentials(WorkInstructionType.Write), out errorMsg), errorMsg);
            // The delete runs with the earlier custom write and this credential write as previous
            // work instructions.
            Assert.True(card.Run(Custom(card, WorkInstructionType.Delete, userKey), out errorMsg), errorMsg);
            // A GDF equal to a fresh blank card's proves neither instruction upgraded it.
            var blankGdf = card.Info.KeyRef.NewBlankCard(Csn).Gdf;
            Assert.Equal(blankGdf.AuthenticationKeys, DispatcherFactory.CardInField("custom delete").Gdf.AuthenticationKeys);
            Assert.Equal(blankGdf.PrivacyKeys, DispatcherFactory.CardInField("custom delete").Gdf.PrivacyKeys);
            // Once deleted, the ADF is reported as not found.
            Assert.False(card.Run(Custom(card, WorkInstructionType.Read, userKey), out errorMsg));
            Assert.Equal(Resources.ErrorSeosAdfOidNotFound, errorMsg);

            var deleteStandard = Custom(card, WorkInstructionType.Delete, userKey);
            ((SeosMemMap)deleteStandard.MemoryMapConfig).AdfOid = card.Oid("SEOS_SO_ADF");
            Assert.False(card.Run(deleteStandard, out errorMsg));
            Assert.Equal(Resources.ErrorDeletingSeosStandardADF, errorMsg);
        }

        [Fact]
        public void ReadKeyTheEncoderLacksIsReportedAfterOneRetry()
        {
            var card = new CardHost("missing read key");
            Assert.True(card.Run(Credentials(WorkInstructionType.Write), out var errorMsg), errorMsg);
            // The read key is removed only after the write, so the card holds the credential but
            // the encoder cannot open it.
            card.Info.KeyRef.KnownKeys.RemoveAll(k => k.KeyLabel == "SEOS_SO_ADF_READ_KEY");

            var resets = ArtemisSam.ResetCount;
            Assert.False(card.Run(Credentials(WorkInstructionType.Read), out errorMsg));
            Assert.Equal(Resources.ErrorSeosAdfKeyNotFound, errorMsg);
            // The failed read must reset the SAM exactly twice; a change in retry behaviour shows
            // up here.
            Assert.Equal(resets + 2, ArtemisSam.ResetCount);

            // A secure session the SAM refuses is reported, not retried.
            var noChannel = Credentials(WorkInstructionType.Read);
            // Without a secure channel key the SAM refuses the session, and the test expects the
            // channel error, not the key error.
            noChannel.SecureChannelKey = null;
            Assert.False(card.Run(noChannel, out errorMsg));
            Assert.Equal(Resources.SecureChannelError, errorMsg);
        }
    }
}
