/*
 * Drives the plugin's WinForms and DevExpress configuration controls as the wizard does. Each
 * control gets a key reference, key set and memory map, is hosted in a real Form by Show, is
 * edited by finding its child controls by name, and is then read back through its properties. The
 * constructor hooks XtraMessageBox.Answer, so every prompt returns _answer and its text is
 * recorded in _messages; Dispose removes the hook. Modal dialogs are answered by handlers attached
 * to XtraForm.FormShown for one click only. Role, KeySet, Map and Entries build fixtures from
 * short strings, and Lists writes a map back in the same notation for comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ELBETO.UniversalEncoder.SeOsUniversalPlugin;
using ELBETO.UniversalEncoder.SeOsUniversalPlugin.Properties;
using ELBETO.UniversalProgrammer.Base;
using ElbetoGlobal.Smartcard.CardEdge.SEos;
using Xunit;

namespace Security.Tests
{
    /// <summary>Each configuration control driven as the wizard drives it: set up, edited through its own controls, read back.</summary>
    [Collection(nameof(UiControlTests))]
    public class UiControlTests : IDisposable
    {
        /// <summary>
        /// The message box hook and FormShown are static, so tests in this collection must not
        /// overlap.
        /// </summary>
        [CollectionDefinition(nameof(UiControlTests), DisableParallelization = true)]
        public class Serial { }

        // Customer keys of the key reference (16 bytes each).
        private const string K1 = "0301070911111111", K2 = "0301070922222222", K3 = "0301070933330003", K4 = "0301070933330004";

        /// <summary>
        /// xUnit builds a new instance per test, so each test loads its own key reference and can
        /// reorder or edit it freely.
        /// </summary>
        private readonly EncoderKeyReference _keyRef = TestHost.ExecuteInfo("ui controls").KeyRef;
        private readonly List<string> _messages = new List<string>();
        /// <summary>
        /// Default answer for every message box; a test sets Yes before an action whose
        /// confirmation it must accept.
        /// </summary>
        private DialogResult _answer = DialogResult.OK;

        /// <summary>Every message box is answered with _answer and its text kept.</summary>
        public UiControlTests()
        {
            // The lambda reads _answer when the box is shown, so later changes to _answer take
            // effect.
            XtraMessageBox.Answer = (text, caption, buttons, icon) => { _messages.Add(text); return _answer; };
        }

        /// <summary>
        /// Clears the static hook so message boxes outside these tests are not answered with this
        /// instance's state.
        /// </summary>
        public void Dispose() => XtraMessageBox.Answer = null;

        /// <summary>
        /// Hosting in a shown form, then pumping messages, lets the control run its load and layout
        /// handlers before the test reads it. Callers dispose the form, and with it the control.
        /// </summary>
        private static Form Show(Control control)
        {
            var form = new Form { Width = 900, Height = 700 };
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Searches all descendants; Single throws if the name is missing or appears twice.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        /// <summary>A user role; rights is any of R (read), W (write), C (change keys).</summary>
        private static SeosKey Role(string name, SEosKeyID id, string oid, string rights) => new SeosKey
        {
            Name = name, KeyID = id, OID = oid, KeyType = KeyType.CustomUser, KeyFlags = SEosKeyFlags.ADF_SECURE_MESSAGING,
            IsReadKey = rights.Contains('R'), IsWriteKey = rights.Contains('W'), IsUpdateKey = rights.Contains('C'),
        };

        private static SeOsKeySet KeySet(params SeosKey[] roles)
        {
            var keySet = new SeOsKeySet();
            foreach (var role in roles) keySet.AddCustomKey(role);
            return keySet;
        }

        /// <summary>Reader (key 2, read), Admin (key 3, read/write/change keys), Writer (key 5, write); privacy keys in slot 1.</summary>
        private static SeOsKeySet ThreeRoles()
        {
            // Reader and Writer share OID K3 but use different slots, so the summary must list the
            // OID under both roles.
            var keySet = KeySet(Role("Reader", SEosKeyID.Key02, K3, "R"), Role("Admin", SEosKeyID.Key03, K4, "RWC"), Role("Writer", SEosKeyID.Key05, K3, "W"));
            // Both privacy keys sit in slot Key01, a slot no role uses.
            keySet.ADFPrivacyEncryptionKey.KeyID = keySet.ADFMacKey.KeyID = SEosKeyID.Key01;
            keySet.ADFPrivacyEncryptionKey.OID = K1;
            keySet.ADFMacKey.OID = K2;
            return keySet;
        }

        /// <summary>A map of one ADF object from lists written "D0:2,3 D1:5".</summary>
        private static SeosMemMap Map(string get, string put) => new SeosMemMap
        {
            AdfOid = "A000000440000101",
            SeosAdfObjectList = { new SeosAdfObject { GetDataAccessList = Entries(get), PutDataAccessList = Entries(put) } },
        };

        /// <summary>
        /// "D0:2,3 D1:5" becomes two entries: D0 with qualifiers [2,3] and D1 with [5]. An empty
        /// string gives an empty list; an entry with no colon throws on parts[1].
        /// </summary>
        private static List<SeosAdfEntry> Entries(string text) => text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(entry => entry.Split(':'))
            .Select(parts => new SeosAdfEntry { ObjectTag = parts[0], ReferenceQualifiers = parts[1].Split(',').Select(byte.Parse).ToList() }).ToList();

        /// <summary>The map's lists written as Map takes them, get / put.</summary>
        private static string Lists(SeosMemMap map) => string.Join(" | ", map.SeosAdfObjectList.Select(o => Text(o.GetDataAccessList) + " / " + Text(o.PutDataAccessList)));

        private static string Text(List<SeosAdfEntry> list) => string.Join(" ", list.Select(e => e.ObjectTag + ":" + string.Join(",", e.ReferenceQualifiers)));

        // The ADF editor holds D0 (read: Reader, Admin; write: Admin) and D1 (write: Writer).
        private const string Get = "D0:2,3", Put = "DF72:3 DF73:3 D0:3 D1:5 DF71:3";

        private SeosAdfConfigControl AdfEditor()
        {
            // The control's AdfOid matches the one Map writes into every map.
            var control = new SeosAdfConfigControl { KeyRef = _keyRef, AdfOid = "A000000440000101" };
            control.KeySet = ThreeRoles();
            control.MemMapConfig = Map(Get, Put);
            return control;
        }

        #region ADF editor

        [Fact]
        public void AdfEditorGivesBackTheLoadedAccessListsWithChangeKeyListsForUpdateKeys()
        {
            var control = AdfEditor();
            using (Show(control))
            {
                // The loaded DF7x lists are not shown; they come back rebuilt: one per role of a tag
                // holding an update key (DF72, DF73), and the privacy key change list (DF71).
                SeosMemMap map = control.MemMapConfig;
                // Exact string equality: the rebuilt DF7x lists must come back in the loaded
                // order, after D0 and D1.
                Assert.Equal(Get + " / " + Put, Lists(map));
                Assert.Equal("A000000440000101", map.AdfOid);
                Assert.Equal(new[] { SEosKeyID.Key02, SEosKeyID.Key03, SEosKeyID.Key05 }, control.KeySet.CustomKeys.Keys);
            }
        }

        [Fact]
        public void AdfEditorRefusesAnObjectTagLeftWithoutRoles()
        {
            var control = AdfEditor();
            using (Show(control))
            {
                // Valid before the edit, so the later failure comes from the deletion alone.
                Assert.True(control.VerifyConfiguration());
                // Deleting Writer, the only role of D1, and answering Yes.
                var roles = Find<ListBoxControl>(control, "availableKeysListBox");
                roles.SelectedItem = roles.Items.Cast<SeosKey>().Single(k => k.Name == "Writer");
                // Yes accepts the delete warning; the default OK answer is not used for this
                // confirmation.
                _answer = DialogResult.Yes;
                Find<SimpleButton>(control, "deleteUserRoleButton").PerformClick();

                Assert.False(control.VerifyConfiguration());
                // The warning comes first, then the validation message for D1, now left with no
                // role.
                Assert.Equal(new[] { Resources.DeleteUserRoleWarningMessage, string.Format(Resources.ObjectTag_0_ContainsNoKeyRoles, "D1") }, _messages);
            }

            // A tag added before any map is loaded goes under the ADF root, so it is checked too.
            var fresh = new SeosAdfConfigControl { KeyRef = _keyRef, KeySet = ThreeRoles() };
            // Accepts the tag entry dialog with its default text, which the assertion below
            // expects to be C0.
            EventHandler accept = (sender, e) => ((MaskedTextEntryDialog)sender).OkButton.PerformClick();
            using (Show(fresh))
            {
                XtraForm.FormShown += accept;
                try { Find<SimpleButton>(fresh, "addObjectTagButton").PerformClick(); }
                finally { XtraForm.FormShown -= accept; }
                // Cleared so only the validation's messages are compared.
                _messages.Clear();
                Assert.False(fresh.VerifyConfiguration());
                Assert.Equal(new[] { string.Format(Resources.ObjectTag_0_ContainsNoKeyRoles, "C0") }, _messages);
            }
        }

        #endregion

        #region Custom key grid

        private static GridView View(Control grid) => (GridView)Find<GridControl>(grid, "seosKeysGridControl").MainView;

        /// <summary>
        /// Finds the column by its field name, not by its caption or position.
        /// </summary>
        private static void SetCell(Control grid, int row, string field, object value)
        {
            var view = View(grid);
            view.SetRowCellValue(row, view.Columns.Single(c => c.FieldName == field), value);
        }

        [Fact]
        public void KeyGridGivesBackItsKeysAndTheAuthChangeKeyInKeyChangeMode()
        {
            var grid = new SeosKeyGridControl { KeyRef = _keyRef, KeyChangeMode = true };
            using (Show(grid))
            {
                var keys = KeySet(Role("Reader", SEosKeyID.Key02, K2, "R"), Role("Admin", SEosKeyID.Key03, K3, "RWC")).CustomKeys;
                // The expected XML is taken before the grid sees the keys, so any change the grid
                // makes to them fails the comparison.
                var expected = keys.Values.Select(k => k.WriteXmlString()).ToList();
                var auth = new SeosKey { Name = "Auth change", OID = K1, KeyID = SEosKeyID.Key01, KeyFlags = SEosKeyFlags.EnforceSecureMessaging };

                grid.InitializeGridKeys(keys, auth);
                // Remove on the auth change row leaves it in place.
                View(grid).FocusedRowHandle = 0;
                // Remove is clicked with the auth change row focused; that row must survive.
                Find<GridControl>(grid, "seosKeysGridControl").EmbeddedNavigator.Buttons.Remove.PerformClick();
                var updated = grid.GetUpdatedKeys(out SeosKey authChange);

                Assert.Equal(expected, updated.Values.Select(k => k.WriteXmlString()));
                // Compared field by field, since the grid may hand back a new SeosKey object.
                Assert.Equal((auth.Name, auth.OID, auth.KeyID, auth.KeyFlags), (authChange.Name, authChange.OID, authChange.KeyID, authChange.KeyFlags));
            }
        }

        [Fact]
        public void KeyGridRefusesARowWithoutAKeyUntilOneIsChosen()
        {
            var grid = new SeosKeyGridControl { KeyRef = _keyRef, KeyChangeMode = true };
            using (Show(grid))
            {
                // In change mode row 0 is the auth change key and the first user key follows it.
                grid.InitializeGridKeys(KeySet(Role("Reader", SEosKeyID.Key02, "", "R"), Role("Admin", SEosKeyID.Key03, K3, "RWC")).CustomKeys,
                                        new SeosKey { OID = K1, KeyID = SEosKeyID.Key01 });
                Assert.False(grid.ValidateMinumumRequiredKeysDefined());
                Assert.Equal(new[] { string.Format(Resources.MisconfiguredKeyWarningMessage, "Reader") }, _messages);

                // Row 1 is Reader; giving it the customer key with OID K4 makes the grid valid.
                SetCell(grid, 1, "CustomKey", _keyRef.CustomerKeys.First(k => k.OID == K4));
                Assert.True(grid.ValidateMinumumRequiredKeysDefined());
            }

            // Without a key reference, choosing to create a new key makes none.
            var bare = new SeosKeyGridControl();
            using (Show(bare))
            {
                bare.InitializeGridKeys(KeySet(Role("Reader", SEosKeyID.Key02, "", "R")).CustomKeys, new SeosKey());
                View(bare).FocusedColumn = View(bare).Columns.Single(c => c.FieldName == "CustomKey");
                View(bare).ShowEditor();
                // The in-place combo editor opened by ShowEditor is reached through the grid's
                // children, and the NewKey sentinel is chosen there.
                Find<GridControl>(bare, "seosKeysGridControl").Controls.OfType<DataGridView>().Single().Controls.OfType<ComboBoxEdit>().Single().SelectedItem = SeosKeyGridControl.NewKey;
                Assert.False(bare.ValidateMinumumRequiredKeysDefined());
            }
        }

        #endregion

        #region Key set choice

        private static SeosKey SetRef(string name) => new SeosKey { Name = name, KeyType = KeyType.KeySet };

        /// <summary>
        /// Item text as the combo shows it, through ToString.
        /// </summary>
        private static string[] Names(ComboBoxEdit combo) => combo.Properties.Items.Cast<object>().Select(i => i.ToString()).ToArray();

        [Fact]
        public void KeySetControlListsTheKeySetsStandardFirstAndGivesBackTheChosenSets()
        {
            // The key reference lists Customer A before Standard.
            var sets = _keyRef.KeySets.Reverse().ToList();
            // Clearing and re-adding is how the order is reversed; only this test's own _keyRef
            // changes.
            _keyRef.KeySets.Clear();
            foreach (var set in sets) _keyRef.KeySets.Add(set.Key, set.Value);

            var keySet = new SeOsKeySet
            {
                GDFAuthKeySet = SetRef("Customer A"), GDFChangeKeySet = SetRef("Standard"),
                ElbetoAccessAuthKey = SetRef("Customer A"), ElbetoAccessChangeKey = SetRef("Standard"), SOEncryptionKey = SetRef("Customer A"),
            };
            var control = new SeOsKeySetControl { DataType = DataType.FormatData, InstructionType = WorkInstructionType.Change };
            control.KeySet = keySet;
            control.KeyRef = _keyRef;
            using (Show(control))
            {
                foreach (var list in new[] { "ddlGdfAuthKeySets", "ddlGdfChangeKeySets", "ddlAdfAuthKeySets", "ddlAdfChangeKeySets" })
                    Assert.Equal(new[] { "Standard", "Customer A" }, Names(Find<ComboBoxEdit>(control, list)));

                var chosen = (SeOsKeySet)control.KeySet;
                // Before any edit, the control gives back the five loaded choices unchanged.
                Assert.Equal(new[] { "Customer A", "Standard", "Customer A", "Standard", "Customer A" },
                    new[] { chosen.GDFAuthKeySet, chosen.GDFChangeKeySet, chosen.ElbetoAccessAuthKey, chosen.ElbetoAccessChangeKey, chosen.SOEncryptionKey }.Select(k => k.Name));

                // The user picks Customer A as the new ADF key set and a customer key to seal the credential.
                Find<ComboBoxEdit>(control, "ddlAdfChangeKeySets").SelectedIndex = 1;
                var so = Find<ComboBoxEdit>(control, "soEncryptKeyComboBox");
                so.SelectedItem = so.Properties.Items.OfType<SeosKey>().Single(k => k.OID == K2);

                chosen = (SeOsKeySet)control.KeySet;
                Assert.Equal("Customer A", chosen.ElbetoAccessChangeKey.Name);
                // A customer key chosen for SO sealing comes back as a CustomUser key with that
                // key's OID, not as a key set reference.
                Assert.Equal((KeyType.CustomUser, K2), (chosen.SOEncryptionKey.KeyType, chosen.SOEncryptionKey.OID));
            }

            // A new instruction's SO list shows Standard, though Customer A is listed before it.
            var fresh = new SeOsKeySetControl { DataType = DataType.FormatData, InstructionType = WorkInstructionType.Write, KeySet = new SeOsKeySet(), KeyRef = _keyRef };
            using (Show(fresh))
                Assert.Equal("Standard", Find<ComboBoxEdit>(fresh, "soEncryptKeyComboBox").SelectedItem.ToString());
        }

        [Fact]
        public void KeySetControlValidatesTheGridForCustomDataInChangeMode()
        {
            var keySet = KeySet(Role("Reader", SEosKeyID.Key02, K2, "R"), Role("Admin", SEosKeyID.Key03, K3, "RWC"));
            keySet.ADFAuthChangeKey.OID = K1;
            var control = new SeOsKeySetControl { KeyRef = _keyRef, DataType = DataType.CustomData, InstructionType = WorkInstructionType.Change };
            control.KeySet = keySet;
            using (Show(control))
            {
                // Valid as loaded: the auth change key has an OID, and Key02 and Key03 are
                // distinct.
                Assert.True(control.ValidateKeys());

                // Row 0 is the auth change key; Admin (row 2) is given Reader's key ID.
                SetCell(control, 2, "SeosKeyID", new SeosKeyIdDataGridObject(SEosKeyID.Key02));
                // Admin now shares Key02 with Reader, so validation fails with the duplicate key
                // message.
                Assert.False(control.ValidateKeys());
                Assert.Equal(new[] { string.Format(Resources.DuplicateKeyMessage, 2) }, _messages);
            }
        }

        #endregion

        #region Privacy keys

        [Fact]
        public void PrivacyKeysGetTheChosenKeysSlotAndFlags()
        {
            var keySet = ThreeRoles();
            // A non-null AdfConfig is given here; the roll and missing-key tests leave it unset.
            var control = new SeosPrivacyKeyConfigControl { KeyRef = _keyRef, KeySet = keySet, AdfConfig = new SeosMemMap() };
            using (Show(control))
            {
                var encryption = Find<CustomKeyComboBox>(control, "encryptionKeyComboBox");
                // The combo starts on the loaded encryption key, K1 from ThreeRoles.
                Assert.Equal(K1, encryption.SelectedKeyOID);
                encryption.SelectedKeyOID = K3;
                Find<CustomKeyComboBox>(control, "macKeyComboBox").SelectedKeyOID = K4;
                // Index 4 gives slot Key04, as the assertions after the form closes expect.
                Find<ComboBoxEdit>(control, "privacyKeyIdComboBox").SelectedIndex = 4;

                // Advanced options: the flags dialog, where the user asks for secure messaging.
                EventHandler shown = (sender, e) =>
                {
                    var dialog = (SeosKeyFlagsDialog)sender;
                    Find<CheckEdit>(dialog, "secureMessagingCheckEdit").Checked = true;
                    Find<SimpleButton>(dialog, "btnOk").PerformClick();
                };
                XtraForm.FormShown += shown;
                try { Find<HyperLinkEdit>(control, "advancedoptionsHyperLink").PerformClick(); }
                finally { XtraForm.FormShown -= shown; }

                Assert.True(control.ValidateConfiguration());
                // Writes into the same keySet instance, which is why the assertions read keySet
                // after the form is closed.
                control.UpdateKeysAndAdfConfiguration();
            }

            // The contactless flag is expected alongside secure messaging, though the dialog only
            // ticked secure messaging.
            var flags = SEosKeyFlags.ExploitableForContactlessInterface | SEosKeyFlags.EnforceSecureMessaging;
            Assert.Equal((K3, SEosKeyID.Key04, flags), (keySet.ADFPrivacyEncryptionKey.OID, keySet.ADFPrivacyEncryptionKey.KeyID, keySet.ADFPrivacyEncryptionKey.KeyFlags));
            Assert.Equal((K4, SEosKeyID.Key04, flags), (keySet.ADFMacKey.OID, keySet.ADFMacKey.KeyID, keySet.ADFMacKey.KeyFlags));
            // Outside roll mode, choosing keys replaces the current privacy keys and does not ask
            // for a roll.
            Assert.False(keySet.CustomRollPrivacyKeys);
        }

        [Fact]
        public void PrivacyKeysInRollModeGetTheChangeKeysInTheCurrentSlot()
        {
            var keySet = ThreeRoles();
            var control = new SeosPrivacyKeyConfigControl { KeyRef = _keyRef, KeySet = keySet, RollKeyMode = true };
            using (Show(control))
            {
                Find<CustomKeyComboBox>(control, "encryptionKeyComboBox").SelectedKeyOID = K3;
                Find<CustomKeyComboBox>(control, "macKeyComboBox").SelectedKeyOID = K4;
                Assert.True(control.ValidateConfiguration());
                control.UpdateKeysAndAdfConfiguration();
            }

            // In roll mode the chosen keys become change keys in the current slot Key01, and the
            // current K1 and K2 stay.
            Assert.Equal((K3, SEosKeyID.Key01), (keySet.ADFPrivacyEncryptionChangeKey.OID, keySet.ADFPrivacyEncryptionChangeKey.KeyID));
            Assert.Equal((K4, SEosKeyID.Key01), (keySet.ADFMacChangeKey.OID, keySet.ADFMacChangeKey.KeyID));
            Assert.Equal((K1, K2), (keySet.ADFPrivacyEncryptionKey.OID, keySet.ADFMacKey.OID));
            Assert.True(keySet.CustomRollPrivacyKeys);
        }

        [Fact]
        public void PrivacyKeysRefuseAMissingMacKey()
        {
            var keySet = ThreeRoles();
            // An empty OID counts as no MAC key.
            keySet.ADFMacKey.OID = string.Empty;
            var control = new SeosPrivacyKeyConfigControl { KeyRef = _keyRef, KeySet = keySet };
            using (Show(control))
            {
                Assert.False(control.ValidateConfiguration());
                Assert.Equal(new[] { Resources.AdfPrivacyMacKeyNotDefined }, _messages);
            }
        }

        #endregion

        #region User key role

        private UserKeyRoleControl RoleEditor(SeOsKeySet keySet, SeosMemMap map)
        {
            var control = new UserKeyRoleControl();
            // The key set may be null, as the bare editor below shows.
            control.Initialize(_keyRef, keySet, map);
            return control;
        }

        [Fact]
        public void UserRoleMovedToAnotherKeyIdMovesInTheKeySetAndEveryAccessList()
        {
            var admin = Role("Admin", SEosKeyID.Key02, K3, "RWC");
            admin.IsPrimaryKey = true;
            var control = RoleEditor(KeySet(admin, Role("Reader", SEosKeyID.Key03, K4, "R")), Map("D0:2,3", "D0:2 D1:3,2"));
            using (Show(control))
            {
                // Index 6 gives Key06, Admin's new slot.
                Find<ComboBoxEdit>(control, "seosKeyIdComboBox").SelectedIndex = 6;
                Assert.True(control.ValidateConfiguration());

                var keys = control.SeosKeySet.CustomKeys;
                // Admin leaves Key02 for Key06, now listed after Reader's Key03; its rights and
                // OID move with it.
                Assert.Equal(new[] { SEosKeyID.Key03, SEosKeyID.Key06 }, keys.Keys);
                Assert.Equal(("Admin", K3, true), (keys[SEosKeyID.Key06].Name, keys[SEosKeyID.Key06].OID, keys[SEosKeyID.Key06].IsUpdateKey));
                // Every qualifier 2 becomes 6 in both lists: "D0:2,3 / D0:2 D1:3,2" becomes
                // "D0:3,6 / D0:6 D1:3,6".
                Assert.Equal("D0:3,6 / D0:6 D1:3,6", Lists(control.MemMap));
                Assert.Empty(_messages);
            }
        }

        [Fact]
        public void UserRoleRefusesAKeyIdInUse()
        {
            var admin = Role("Admin", SEosKeyID.Key02, K3, "RWC");
            admin.IsPrimaryKey = true;
            var control = RoleEditor(KeySet(admin, Role("Reader", SEosKeyID.Key03, K4, "R")), Map("D0:2,3", "D0:2"));
            using (Show(control))
            {
                var keyId = Find<ComboBoxEdit>(control, "seosKeyIdComboBox");
                // Index 3 is Key03, held by Reader; the combo snaps back to index 2, and the
                // message names "Key 3".
                keyId.SelectedIndex = 3;
                Assert.Equal(2, keyId.SelectedIndex);
                Assert.Equal(new[] { string.Format(Resources.KeyId_0_InUse, "Key 3") }, _messages);
                // The refused move leaves Admin in Key02.
                Assert.Equal(SEosKeyID.Key02, control.SeosKeySet.CustomKeys.Values.Single(k => k.Name == "Admin").KeyID);
            }

            // With no key set every slot is free.
            var bare = RoleEditor(null, new SeosMemMap());
            using (Show(bare))
            {
                Find<ComboBoxEdit>(bare, "seosKeyIdComboBox").SelectedIndex = 5;
                Assert.True(bare.ValidateConfiguration());
            }
        }

        #endregion

        #region Summary

        [Fact]
        public void SummaryNamesTheAdfOidEachObjectTagWithItsKeysAndThePrivacyAndUserKeys()
        {
            var keySet = ThreeRoles();
            using (var control = new SeosCustomSummaryControl())
            {
                // Two ADF objects: each tag and key is still named once.
                var map = Map(Get, Put);
                // An empty second ADF object must not repeat any tag or key line.
                map.SeosAdfObjectList.Add(new SeosAdfObject());
                control.Initialize(_keyRef, keySet, map);

                Assert.Equal("A000000440000101", Find<LabelControl>(control, "adfOidSummaryLabel").Text);
                string tags = Find<LabelControl>(control, "objectTagSummaryLabel").Text;
                // One line per tag, each role shown with its slot and rights letters joined by
                // "/".
                Assert.Equal(new[] { "D0: Reader (Key 2 - R), Admin (Key 3 - R/W/C)", "D1: Writer (Key 5 - W)" },
                    tags.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                string keys = Find<LabelControl>(control, "adfKeySummaryLabel").Text;
                // Each expected key line must occur exactly once; Reader and Writer both show K3,
                // each under its own role.
                foreach (var line in new[] { keySet.ADFPrivacyEncryptionKey.Name + ": OID=\"" + K1 + "\"", keySet.ADFMacKey.Name + ": OID=\"" + K2 + "\"",
                                             "Reader (Key 2): OID=\"" + K3 + "\"", "Admin (Key 3): OID=\"" + K4 + "\"", "Writer (Key 5): OID=\"" + K3 + "\"" })
                    Assert.Single(keys.Split('\n'), l => l.Trim() == line);
            }
        }

        #endregion
    }
}
