/*
 * Drives the Seos instruction wizard end to end: each test has the plug-in open the wizard, sets
 * controls and presses buttons from a FormShown hook, then checks the returned instruction's
 * settings and executes it on the simulated card. Host keeps the instructions run so far, in
 * order, so each later wizard receives them as earlier instructions and each later run executes
 * after them. Message boxes are answered OK automatically and recorded, so a test can assert which
 * warnings a refused step raised. After every Next or Back the page name is asserted, so a refused
 * press shows up as staying on the same page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraWizard;
using ELBETO.PACSFormat;
using ELBETO.UniversalEncoder.SeOsUniversalPlugin;
using ELBETO.UniversalEncoder.SeOsUniversalPlugin.Properties;
using ELBETO.UniversalProgrammer.Base;
using ELBETO.UniversalProgrammer.Core;
using ElbetoGlobal.Smartcard.CardEdge.Artemis;
using ElbetoGlobal.Smartcard.CardEdge.SEos;
using Xunit;

namespace Security.Tests
{
    /// <summary>Each wizard route, driven through the plug-in class and the wizard's own buttons, then run on the simulated card.</summary>
    [Collection(nameof(WizardTests))]
    public class WizardTests
    {
        /// <summary>
        /// Tests here run one at a time because they replace static hooks (XtraMessageBox.Answer,
        /// XtraForm.FormShown) and write into the static custom data plug-in table, which tests
        /// running in parallel would overwrite.
        /// </summary>
        [CollectionDefinition(nameof(WizardTests), DisableParallelization = true)]
        public class Serial { }

        /// <summary>
        /// Serial number given to every host's blank card; the CSN-only read test expects exactly
        /// these bytes back.
        /// </summary>
        private static readonly byte[] Csn = { 0x04, 0x21, 0x32, 0x43, 0x54, 0x65, 0x76, 0x87 };

        /// <summary>One encoder with a blank card, and the instructions configured for it so far.</summary>
        private class Host
        {
            /// <summary>
            /// Shared by every Configure and Run of this host, so each run acts on the card left by
            /// the runs before it.
            /// </summary>
            public readonly WorkOrderExecuteInfo Info;
            /// <summary>
            /// Instructions that executed successfully, in run order; only Run appends, and only
            /// after Execute returned true.
            /// </summary>
            public readonly List<IWorkOrderInstruction> WorkOrder = new List<IWorkOrderInstruction>();
            /// <summary>
            /// Each test passes its own encoder name, which DispatcherFactory.CardInField later
            /// uses to inspect that test's card.
            /// </summary>
            public Host(string encoder) { Info = TestHost.WithBlankCard(encoder, Csn); }
            public string Oid(string label) => TestHost.Oid(Info, label);

            /// <summary>
            /// Has the plug-in open the wizard for a new instruction, with the ones before it; drive presses its buttons.
            /// Checks that Finish (or Cancel) ended it and that the message boxes shown were those expected.
            /// </summary>
            public SeOsWorkInstruction Configure(Action<SeosWorkInstructionWizard> drive, bool finished = true, string[] messages = null)
            {
                // Every message box text is recorded and answered OK, so a warning never blocks
                // the modal wizard and the test can compare the list afterwards.
                var shownMessages = new List<string>();
                XtraMessageBox.Answer = (text, caption, buttons, icon) => { shownMessages.Add(text); return DialogResult.OK; };
                var plugin = new SeOsTechnologyPlugin();
                // The plug-in's own blank instruction; its reference is how the FormShown handler
                // tells this call's wizard from any other form.
                var instruction = (SeOsWorkInstruction)plugin.CreateWorkInstruction();
                Exception failure = null;
                EventHandler shown = null;
                // Runs for every form shown while subscribed, including message boxes, hence the
                // type and instruction check below.
                shown = (sender, e) =>
                {
                    var wizard = sender as SeosWorkInstructionWizard;
                    if (wizard == null || wizard.WorkInstruction != instruction) return;
                    // Unsubscribes before driving, so the drive runs once even if another matching
                    // form appears during it.
                    XtraForm.FormShown -= shown;
                    // An exception thrown inside the dialog (a failed assert, a missing control)
                    // is captured here rather than escaping the message loop, and rethrown once
                    // the wizard has closed.
                    try { drive(wizard); }
                    catch (Exception ex) { failure = ex; }
                    // If the drive ended without Finish or Cancel setting a result, Abort closes
                    // the modal wizard so ConfigureWorkInstruction returns instead of waiting
                    // forever.
                    if (wizard.DialogResult == DialogResult.None) wizard.DialogResult = DialogResult.Abort;
                };
                XtraForm.FormShown += shown;
                bool result;
                // A copy of WorkOrder is passed, so nothing the wizard does to the list changes
                // the host's record.
                try { result = plugin.ConfigureWorkInstruction(instruction, new List<IWorkOrderInstruction>(WorkOrder), Info); }
                finally { XtraForm.FormShown -= shown; XtraMessageBox.Answer = null; }
                // Rethrowing through ExceptionDispatchInfo keeps the failure's original stack
                // trace.
                if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
                // No expected messages means none may appear; the shown texts must match in number
                // and order.
                Assert.Equal(messages ?? new string[0], shownMessages);
                // Finish makes the plug-in return true; a test that cancels passes finished:
                // false.
                Assert.Equal(finished, result);
                return instruction;
            }

            /// <summary>Runs the instruction as the host does, after the ones configured before it.</summary>
            public void Run(SeOsWorkInstruction instruction)
            {
                instruction.SecureChannelKey = TestHost.SecureChannelKey;
                Info.PreviousWorkInstructions = new List<IWorkOrderInstruction>(WorkOrder);
                // errorMsg becomes the assertion message, so a failed run reports the plug-in's
                // own error.
                Assert.True(instruction.Execute(Info, out var errorMsg), errorMsg);
                // Appended only after a successful run, so a failing instruction never becomes an
                // earlier instruction for later ones.
                WorkOrder.Add(instruction);
            }
        }

        /// <summary>
        /// Searches all descendants; Single throws when the name is missing or repeated, so a
        /// renamed or duplicated control fails the test at once.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();
        private static WizardControl Wizard(Control wizard) => Find<WizardControl>(wizard, "wizardControl1");
        private static void Press(Control wizard, Action<WizardControl> button, string page)
        {
            button(Wizard(wizard));
            // Lets pending window messages run so the page change has finished before SelectedPage
            // is read.
            Application.DoEvents();
            Assert.Equal(page, Wizard(wizard).SelectedPage.Name);
        }

        /// <summary>Presses Next, or Back, and checks the page it lands on (the same page when the press was refused).</summary>
        private static void Next(Control wizard, string page) => Press(wizard, c => c.PerformNext(), page);
        private static void Back(Control wizard, string page) => Press(wizard, c => c.PerformBack(), page);

        private static void Finish(Control wizard)
        {
            // Asserting the completion page first makes a route that ends elsewhere fail here
            // rather than having the Finish press ignored.
            Assert.Equal("completionWizardPage1", Wizard(wizard).SelectedPage.Name);
            Wizard(wizard).PerformFinish();
        }

        /// <summary>From the welcome page to the basic page; chooses the instruction, the data (0 format, 1 custom, 2 CSN only) and the ADF OID.</summary>
        private static void Basic(Control wizard, WorkInstructionType type, int data, string adfOid = null)
        {
            // The first Next leaves the welcome page.
            Next(wizard, "basicSetupWizardPage");
            var types = Find<RadioGroup>(wizard, "instructionTypeRadioGroup");
            var datas = Find<RadioGroup>(wizard, "dataTypeRadioGroup");
            // Delete is offered only for custom data, CSN only only for Read: choose in the order a user can.
            foreach (var choice in data == 1 ? new[] { (datas, data), (types, (int)type) } : new[] { (types, (int)type), (datas, data) })
            {
                // The option must be enabled before it is picked, so a route a user could not
                // choose fails. Example: Delete with data 1 sets the data group first, then the
                // now enabled Delete; Read with data 2 sets Read first, which enables CSN only.
                Assert.True(choice.Item1.Properties.Items[choice.Item2].Enabled);
                choice.Item1.SelectedIndex = choice.Item2;
            }
            // With no OID given, the box keeps whatever the wizard put there.
            if (adfOid != null) Find<TextEdit>(wizard, "adfOidTextEdit").Text = adfOid;
        }

        private static void PickKey(Control root, string comboName, string oid) => Find<CustomKeyComboBox>(root, comboName).SelectedKeyOID = oid;

        /// <summary>Chooses the privacy encryption and MAC keys on a privacy key page.</summary>
        private static void PrivacyKeys(Control wizard, string control, string encOid, string macOid)
        {
            // Lookups are scoped to one privacy key control because both privacy pages hold combos
            // with the same names, as the Change test uses them both.
            var page = Find<SeosPrivacyKeyConfigControl>(wizard, control);
            PickKey(page, "encryptionKeyComboBox", encOid);
            PickKey(page, "macKeyComboBox", macOid);
        }

        /// <summary>The custom data page: the test's custom data plug-in and the field name.</summary>
        private static void CustomData(Control wizard, string fieldName)
        {
            // The same instance the static constructor registered, so the chosen item is the one
            // the custom data page lists.
            Find<ComboBoxEdit>(wizard, "customDataPluginsComboBox").SelectedItem = DataPlugin;
            Find<TextEdit>(wizard, "customNameTextEdit").Text = fieldName;
            Next(wizard, "completionWizardPage1");
        }

        /// <summary>Picks a cell's value in the custom key grid through its in-cell combo box.</summary>
        private static void GridCell(Control wizard, int row, string column, Func<object, bool> choice)
        {
            var grid = Find<GridControl>(wizard, "seosKeysGridControl");
            var view = (GridView)grid.MainView;
            view.FocusedRowHandle = row;
            view.FocusedColumn = view.Columns.Single(c => c.Name == column);
            view.ShowEditor();
            // ShowEditor opens the cell's in-place editor; it is then found as the single
            // ComboBoxEdit under the grid's DataGridView child.
            var editor = grid.Controls.OfType<DataGridView>().Single().Controls.OfType<ComboBoxEdit>().Single();
            // First throws when no item matches, so a missing key or key ID fails the test.
            editor.SelectedItem = editor.Properties.Items.Cast<object>().First(choice);
        }

        private static void GridKey(Control wizard, int row, SEosKeyID keyId, string oid)
        {
            // Each grid row takes two picks: its key ID, then the key with the given OID.
            GridCell(wizard, row, "colSeosKeyID", item => item.Equals(new SeosKeyIdDataGridObject(keyId)));
            GridCell(wizard, row, "colKey", item => item is Key key && key.OID == oid);
        }

        /// <summary>A custom data plug-in the host registers, as the wizard's custom data page lists them.</summary>
        private class TestDataPlugin : ICustomDataPlugin
        {
            /// <summary>
            /// The key under which the plug-in is registered and the value tests expect in
            /// CustomInfo.PluginID.
            /// </summary>
            public uint PluginID => 7;
        }

        private static readonly TestDataPlugin DataPlugin = new TestDataPlugin();
        /// <summary>
        /// The static constructor registers the plug-in once, before any test opens a wizard.
        /// </summary>
        static WizardTests() { CustomDataPluginManager.CustomDataPluginTable[DataPlugin.PluginID] = DataPlugin; }

        /// <summary>
        /// Sixteen characters: accepted where the ten-character OID in the refusals test is
        /// refused.
        /// </summary>
        private const string AdfOid = "A1B2C3D4E5F60718";

        /// <summary>A custom Write in basic mode: one key serves as privacy keys and as the Admin key 1 that reads and writes D0.</summary>
        private static SeOsWorkInstruction BasicWrite(Host host, string keyOid, byte[] value)
        {
            var write = host.Configure(w =>
            {
                Basic(w, WorkInstructionType.Write, 1, AdfOid);
                Find<CheckEdit>(w, "basicModeCheckEdit").Checked = true;
                PickKey(w, "singleKeyComboBox", keyOid);
                // In basic mode, Next from the basic page goes to the key page and then straight
                // to the custom data page.
                Next(w, "selectKeyWizardPage");
                Next(w, "customDataPluginWizardPage");
                CustomData(w, "Employee");
                Finish(w);
            });
            // The value to write is set after the wizard closes and before the run, since the
            // wizard does not collect it.
            write.CustomInfo.CurrentValue = value;
            host.Run(write);
            return write;
        }

        [Fact]
        public void ReadCsnOnlyGoesStraightToCompletionAndReturnsTheCsn()
        {
            var host = new Host("wizard csn");
            var read = host.Configure(w =>
            {
                // Data 2 (CSN only) skips every format and key page: the next page is completion.
                Basic(w, WorkInstructionType.Read, 2);
                Next(w, "completionWizardPage1");
                Finish(w);
            });
            Assert.True(read.ReadCSNOnly);
            Assert.Equal(WorkInstructionType.Read, read.InstructionType);
            // The data type stays FormatData even with CSN only chosen; ReadCSNOnly alone marks
            // the choice.
            Assert.Equal(DataType.FormatData, read.DataType);
            host.Run(read);
            Assert.Equal(Csn, read.CardSerialNumber);
        }

        [Fact]
        public void FormatDataWriteThenReadReturnsTheCredentialAndASecondWriteIsRefused()
        {
            var host = new Host("wizard format");
            // One page sequence serves both Write and Read; only Write fills the format
            // parameters.
            Action<SeosWorkInstructionWizard> formatPages(WorkInstructionType type) => w =>
            {
                Basic(w, type, 0);
                Find<ListBoxControl>(w, "formatSelectListBox").SelectedItem = FormatStore.Wiegand26;
                Next(w, "formatParamDefWizardPage");
                if (type == WorkInstructionType.Write)
                {
                    var grid = Find<FormatGridControl>(w, "formatGridControl1");
                    grid.SetParameterValue(FormatStore.FacilityCode, "12");
                    grid.SetParameterValue(FormatStore.CardNumber, "3456");
                }
                Next(w, "selectKeyWizardPage");
                Next(w, "completionWizardPage1");
                Finish(w);
            };
            var write = host.Configure(formatPages(WorkInstructionType.Write));
            Assert.Equal(WorkInstructionType.Write, write.InstructionType);
            Assert.Equal(DataType.FormatData, write.DataType);
            Assert.Equal(FormatStore.Wiegand26, write.FormatInfo.FormatName);
            // Parameter values are checked in grid order: facility code, then card number.
            Assert.Equal(new long[] { 12, 3456 }, write.FormatInfo.Parameters.Select(p => p.Value));
            // No key set is picked on these pages, so this asserts the default the wizard applies.
            Assert.Equal("Standard", ((SeOsKeySet)write.KeySet).ElbetoAccessAuthKey.Name);
            host.Run(write);

            // The read is configured and run after the write, which WorkOrder now holds.
            var read = host.Configure(formatPages(WorkInstructionType.Read));
            Assert.Equal(WorkInstructionType.Read, read.InstructionType);
            Assert.Equal(FormatStore.Wiegand26, read.FormatInfo.FormatName);
            Assert.False(read.ReadCSNOnly);
            host.Run(read);
            Assert.Equal(new byte[] { 0x06, 0x06, 0xC0, 0x40 }, read.Data); // FC 12, CN 3456 in 26 bits
            // Executing the first write again on the same card must fail, with the resource
            // message about the existing app.
            Assert.False(write.Execute(host.Info, out var errorMsg));
            Assert.Equal(Resources.UnableToOverwriteExistingElbetoAccessApp, errorMsg);
        }

        [Fact]
        public void CustomWriteInBasicModeThenCustomReadReturnsTheValue()
        {
            var host = new Host("wizard basic");
            // Each OID is looked up by label from the host's key list.
            var key = host.Oid("Customer key 1");
            var write = BasicWrite(host, key, new byte[] { 0xCA, 0xFE, 0x01 });
            var memMap = (SeosMemMap)write.MemoryMapConfig;
            var keySet = (SeOsKeySet)write.KeySet;
            Assert.Equal((WorkInstructionType.Write, DataType.CustomData), (write.InstructionType, write.DataType));
            // Basic mode fixes the data object tag to D0 without a tag being entered.
            Assert.Equal((AdfOid, SeosCustomWriteMode.Basic, "D0"), (memMap.AdfOid, memMap.CustomWriteMode, memMap.PrimaryObjectTag));
            Assert.Equal((key, key), (keySet.ADFPrivacyEncryptionKey.OID, keySet.ADFMacKey.OID));
            // The single basic-mode key also becomes the custom key in slot Key01.
            Assert.Equal(key, keySet.CustomKeys[SEosKeyID.Key01].OID);
            Assert.Equal(("Employee", DataPlugin.PluginID), (write.CustomInfo.FieldName, write.CustomInfo.PluginID));

            var read = host.Configure(w =>
            {
                Basic(w, WorkInstructionType.Read, 1, AdfOid);
                // A custom read takes its key and object tag on the basic page, then goes to the
                // privacy key page.
                PickKey(w, "customReadKeyComboBox", key);
                Find<TextEdit>(w, "objTagTextEdit").Text = "D0";
                Next(w, "privacyKeyConfigAppWizardPage");
                PrivacyKeys(w, "seosPrivacyKeyConfigControl1", key, key);
                Next(w, "customDataPluginWizardPage");
                CustomData(w, "Employee read");
                Finish(w);
            });
            memMap = (SeosMemMap)read.MemoryMapConfig;
            keySet = (SeOsKeySet)read.KeySet;
            Assert.Equal((WorkInstructionType.Read, DataType.CustomData), (read.InstructionType, read.DataType));
            Assert.Equal((AdfOid, "D0"), (memMap.AdfOid, memMap.PrimaryObjectTag));
            // The read key is recorded as the only data-access entry, with reference qualifier 1.
            Assert.Equal(new byte[] { 1 }, memMap.SeosAdfObjectList.Single().GetDataAccessList.Single().ReferenceQualifiers);
            Assert.Equal((key, key), (keySet.ADFPrivacyEncryptionKey.OID, keySet.ADFMacKey.OID));
            Assert.Equal(key, keySet.CustomKeys.Single().Value.OID);
            host.Run(read);
            // The read returns the bytes BasicWrite stored.
            Assert.Equal(new byte[] { 0xCA, 0xFE, 0x01 }, read.Data);
        }

        [Fact]
        public void UpdateOnlyReusesTheEarlierWritesLayoutAndUpdatesItsDataObject()
        {
            var host = new Host("wizard update");
            var first = BasicWrite(host, host.Oid("Customer key 1"), new byte[] { 1 });
            var update = host.Configure(w =>
            {
                // No ADF OID is entered; the update takes it from the earlier write.
                Basic(w, WorkInstructionType.Write, 1);
                Find<CheckEdit>(w, "updateDataObjectOnlyCheckEdit").Checked = true;
                // Choosing update only checks reuse of the earlier ADF configuration without the
                // test touching it.
                Assert.True(Find<CheckEdit>(w, "selectAdfConfigFromPreviousCheckEdit").Checked);
                Next(w, "customDataPluginWizardPage");
                CustomData(w, "Employee update");
                Finish(w);
            });
            var memMap = (SeosMemMap)update.MemoryMapConfig;
            // The ADF OID comes from the first write, and the configuration is marked as taken
            // from a previous instruction.
            Assert.Equal((AdfOid, SeosCustomWriteMode.UpdateOnly, true), (memMap.AdfOid, memMap.CustomWriteMode, memMap.PrevWorkInstructionConfiguration));
            update.CustomInfo.CurrentValue = new byte[] { 2 };
            host.Run(update);
            // The simulated card keeps data objects as hex text, so byte 2 appears as "02".
            Assert.Equal("02", DispatcherFactory.CardInField("wizard update").Adfs[AdfOid].DataObjects["D0"]);
        }

        [Fact]
        public void CustomWriteInStandardModeGoesThroughThePrivacyKeyUserRoleAndAdfPages()
        {
            var host = new Host("wizard standard");
            string privacyEnc = host.Oid("Customer key 1"), privacyMac = host.Oid("Customer key 2"), user = host.Oid("Customer A SEOS_SO_ADF_READ_KEY");
            var write = host.Configure(w =>
            {
                Basic(w, WorkInstructionType.Write, 1, AdfOid);
                // Standard mode is the default, with the single key combo disabled.
                Assert.True(Find<CheckEdit>(w, "standardModeCheckEdit").Checked && !Find<CustomKeyComboBox>(w, "singleKeyComboBox").Enabled);
                Find<ComboBoxEdit>(Find<GroupControl>(w, "gdfAuthKeysetGroup"), "ddlGdfAuthKeySets").SelectedItem = new SeosKey { Name = "Standard", KeyType = KeyType.KeySet };
                Next(w, "privacyKeyConfigAppWizardPage");
                PrivacyKeys(w, "seosPrivacyKeyConfigControl1", privacyEnc, privacyMac);
                Next(w, "primaryKeyRoleWizardPage");
                // The refused Next raises CustomKeyNotSelected, the one message this test expects.
                Next(w, "primaryKeyRoleWizardPage"); // the new role has no key yet
                PickKey(w, "customKeyComboBox1", user);
                Find<TextEdit>(w, "nameTextEdit").Text = "Reader";
                Next(w, "adfConfigWizardPage");
                Next(w, "customDataPluginWizardPage");
                CustomData(w, "Badge");
                Finish(w);
            }, messages: new[] { Resources.CustomKeyNotSelected });
            var memMap = (SeosMemMap)write.MemoryMapConfig;
            var keySet = (SeOsKeySet)write.KeySet;
            Assert.Equal((AdfOid, SeosCustomWriteMode.Standard, "D0"), (memMap.AdfOid, memMap.CustomWriteMode, memMap.PrimaryObjectTag));
            Assert.Equal((privacyEnc, privacyMac), (keySet.ADFPrivacyEncryptionKey.OID, keySet.ADFMacKey.OID));
            Assert.Equal(("Reader", user), (keySet.CustomKeys[SEosKeyID.Key01].Name, keySet.CustomKeys[SEosKeyID.Key01].OID));
            Assert.Equal("Standard", keySet.GDFAuthKeySet.Name);
            // The write access list grants D0 to reference qualifier 1, matching the user role
            // stored as Key01.
            Assert.Contains(memMap.SeosAdfObjectList.Single().PutDataAccessList, e => e.ObjectTag == "D0" && e.ReferenceQualifiers.SequenceEqual(new byte[] { 1 }));

            write.CustomInfo.CurrentValue = new byte[] { 0x42 };
            host.Run(write);
            var adf = DispatcherFactory.CardInField("wizard standard").Adfs[AdfOid];
            // The card now holds the user role key in Key01 and both privacy keys in Key00.
            Assert.Equal(user, adf.AuthenticationKeys[SEosKeyID.Key01]);
            Assert.Equal(new[] { privacyEnc, privacyMac }, adf.PrivacyKeys[SEosKeyID.Key00]);
            Assert.Equal("42", adf.DataObjects["D0"]);
        }

        [Fact]
        public void ChangeKeysWithTheKeyGridAndDeleteACustomAdfButNotTheStandardOne()
        {
            var host = new Host("wizard roll");
            string oldKey = host.Oid("Customer key 1"), newKey = host.Oid("Customer key 2"), newPrivacy = host.Oid("Customer A SEOS_SO_ADF_KEY0_ENC");
            BasicWrite(host, oldKey, new byte[] { 7 });

            var roll = host.Configure(w =>
            {
                Basic(w, WorkInstructionType.Change, 1, AdfOid);
                // Rolling privacy keys adds the roll privacy page after the current privacy key
                // page.
                Find<CheckEdit>(w, "customRollPrivacyKeysCheckEdit").Checked = true;
                Next(w, "privacyKeyConfigAppWizardPage");
                PrivacyKeys(w, "seosPrivacyKeyConfigControl1", oldKey, oldKey);
                Next(w, "rollPrivacyKeyWizardPage");
                PrivacyKeys(w, "privacyKeyRollConfigControl", newPrivacy, newPrivacy);
                Next(w, "selectKeyWizardPage");
                GridKey(w, 0, SEosKeyID.Key01, oldKey); // the key that authenticates the change
                GridKey(w, 1, SEosKeyID.Key01, newKey); // the key it becomes
                Next(w, "completionWizardPage1");
                Finish(w);
            });
            var keySet = (SeOsKeySet)roll.KeySet;
            Assert.Equal((WorkInstructionType.Change, DataType.CustomData), (roll.InstructionType, roll.DataType));
            Assert.Equal(AdfOid, ((SeosMemMap)roll.MemoryMapConfig).AdfOid);
            // Grid row 0 becomes the key that authorises the change; row 1 becomes the new custom
            // key.
            Assert.Equal((SEosKeyID.Key01, oldKey), (keySet.ADFAuthChangeKey.KeyID, keySet.ADFAuthChangeKey.OID));
            Assert.Equal(newKey, keySet.CustomKeys.Single(k => k.Key == SEosKeyID.Key01).Value.OID);
            Assert.True(keySet.CustomRollPrivacyKeys);
            // The old privacy key still encrypts the session, while the new one is set as both
            // change keys.
            Assert.Equal((oldKey, newPrivacy, newPrivacy), (keySet.ADFPrivacyEncryptionKey.OID, keySet.ADFPrivacyEncryptionChangeKey.OID, keySet.ADFMacChangeKey.OID));
            host.Run(roll);
            var card = DispatcherFactory.CardInField("wizard roll");
            Assert.Equal(newKey, card.Adfs[AdfOid].AuthenticationKeys[SEosKeyID.Key01]);
            Assert.Equal(new[] { newPrivacy, newPrivacy }, card.Adfs[AdfOid].PrivacyKeys[SEosKeyID.Key00]);

            // OID of the standard ADF, which the Delete route must refuse.
            var standardAdf = host.Oid("SEOS_SO_ADF");
            var delete = host.Configure(w =>
            {
                Basic(w, WorkInstructionType.Delete, 1, standardAdf);
                // Deleting the standard ADF is refused: the wizard stays on the basic page and
                // shows ErrorDeletingSeosStandardADF.
                Next(w, "basicSetupWizardPage");
                Find<TextEdit>(w, "adfOidTextEdit").Text = AdfOid;
                Next(w, "selectKeyWizardPage");
                Next(w, "completionWizardPage1");
                Finish(w);
            }, messages: new[] { Resources.ErrorDeletingSeosStandardADF });
            Assert.Equal((WorkInstructionType.Delete, DataType.CustomData), (delete.InstructionType, delete.DataType));
            Assert.Equal(AdfOid, ((SeosMemMap)delete.MemoryMapConfig).AdfOid);
            host.Run(delete);
            // The custom ADF is gone from the card after the delete runs.
            Assert.False(card.Adfs.ContainsKey(AdfOid));
        }

        [Fact]
        public void BasicPageRefusesAMissingOrShortAdfOidAndBackRetracesNext()
        {
            var host = new Host("wizard refusals");
            var instruction = host.Configure(w =>
            {
                Basic(w, WorkInstructionType.Write, 1);
                // No ADF OID: Next is refused with AdfOidNotSpecifiedWarning.
                Next(w, "basicSetupWizardPage");
                Find<TextEdit>(w, "adfOidTextEdit").Text = "0102030405";
                // A ten-character OID is refused with the too-short warning, formatted with 16.
                Next(w, "basicSetupWizardPage");
                Find<TextEdit>(w, "adfOidTextEdit").Text = AdfOid;

                // Basic mode, then standard mode: Next through the route, Back through the same pages.
                Find<CheckEdit>(w, "basicModeCheckEdit").Checked = true;
                PickKey(w, "singleKeyComboBox", host.Oid("Customer key 1"));
                var basicRoute = new[] { "basicSetupWizardPage", "selectKeyWizardPage", "customDataPluginWizardPage", "completionWizardPage1" };
                foreach (var page in basicRoute.Skip(1)) Next(w, page);
                // Back from completion must visit the same pages in reverse, ending on the basic
                // page.
                foreach (var page in Enumerable.Reverse(basicRoute).Skip(1)) Back(w, page);

                Find<CheckEdit>(w, "standardModeCheckEdit").Checked = true;
                var standardRoute = new[] { "basicSetupWizardPage", "privacyKeyConfigAppWizardPage", "primaryKeyRoleWizardPage", "adfConfigWizardPage", "customDataPluginWizardPage", "completionWizardPage1" };
                Next(w, standardRoute[1]);
                PrivacyKeys(w, "seosPrivacyKeyConfigControl1", host.Oid("Customer key 1"), host.Oid("Customer key 2"));
                Next(w, standardRoute[2]);
                PickKey(w, "customKeyComboBox1", host.Oid("Customer key 2"));
                foreach (var page in standardRoute.Skip(3)) Next(w, page);
                foreach (var page in Enumerable.Reverse(standardRoute).Skip(1)) Back(w, page);
                // One more Back reaches the welcome page before cancelling.
                Back(w, "welcomeWizardPage1");
                Wizard(w).PerformCancel();
            }, finished: false, messages: new[] { Resources.AdfOidNotSpecifiedWarning, string.Format(Resources.AdfOidTooShortWarning, 16) });
            // Cancelling leaves the instruction without a memory map, so nothing from the visited
            // pages was kept.
            Assert.Null(instruction.MemoryMapConfig);
        }
    }
}
