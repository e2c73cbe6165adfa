/*
 * Lets the user choose a privacy key ID (0 to 15) and an encryption key and a MAC key, then writes
 * them into KeySet. In roll key mode they go to the change keys; otherwise they go to the ADF
 * privacy encryption and MAC keys. Initialize runs on Load, filling the combos from KeyRef and
 * KeySet, so those properties must be set before the control loads. UpdateKeysAndAdfConfiguration
 * copies the choices back, and ValidateConfiguration checks that both key combos hold a selection.
 * One set of key flags in _keyFlags, editable through the advanced dialog, is applied to both
 * keys.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ELBETO.UniversalEncoder.SeOsUniversalPlugin.Properties;
using ELBETO.UniversalProgrammer.Base;
using ElbetoGlobal.Smartcard.CardEdge.Artemis;
using ElbetoGlobal.Smartcard.CardEdge.SEos;
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using EncoderInfo = ElbetoGlobal.UniversalEncoder.Stubs.BaseProgrammer.EncoderInfo;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    public partial class SeosPrivacyKeyConfigControl : UserControl
    {
        /// <summary>
        /// Used until Initialize reads flags from KeySet or the advanced dialog returns OK; the
        /// same value goes to both the encryption and the MAC key.
        /// </summary>
        SEosKeyFlags _keyFlags = SEosKeyFlags.IsCommitted | SEosKeyFlags.IsEnabled | SEosKeyFlags.CommandSet_All;

        /// <summary>
        /// Placeholder whose OID ValidateConfiguration compares against each key combo's selection.
        /// </summary>
        readonly Key NoKeySelected = new Key { KeyLabel = Resources.NoKeySelected };

        private bool _rollKeyMode;

        public bool RollKeyMode
        {
            get => _rollKeyMode;
            set
            {
                _rollKeyMode = value;
                // Disabling the key ID combo in roll mode keeps the key ID shown by Initialize
                // from being changed.
                privacyKeyIdComboBox.Enabled = !_rollKeyMode;
            }
        }

        public EncoderKeyReference KeyRef{ get; set; }

        public SeOsKeySet KeySet { get;set; }

        public SeosMemMap AdfConfig { get; set; }

        public SeosPrivacyKeyConfigControl()
        {
            InitializeComponent();
            // Items are added in ID order, so combo index equals key ID;
            // UpdateKeysAndAdfConfiguration relies on this when it casts SelectedIndex, e.g. index
            // 3 becomes (SEosKeyID)3.
            for (byte i = 0; i <= 0xF; i++)
            {
                privacyKeyIdComboBox.Properties.Items.Add(new SeosKeyIdDataGridObject((SEosKeyID)i));
            }
        }

        public void UpdateKeysAndAdfConfiguration()
        {
            // With no KeySet nothing is written.
            if (KeySet != null)
            {
                if(RollKeyMode)
                {
                    KeySet.ADFPrivacyEncryptionChangeKey.OID = encryptionKeyComboBox.SelectedKeyOID;
                    KeySet.ADFPrivacyEncryptionChangeKey.KeyID =
                        (SEosKeyID)privacyKeyIdComboBox.SelectedIndex;
                    KeySet.ADFPrivacyEncryptionChangeKey.KeyFlags = _keyFlags;

                    KeySet.ADFMacChangeKey.OID = macKeyComboBox.SelectedKeyOID;
                    KeySet.ADFMacChangeKey.KeyID =(SEosKeyID)privacyKeyIdComboBox.SelectedIndex;
                    KeySet.ADFMacChangeKey.KeyFlags = _keyFlags;
                    // Records which pair of keys this call filled.
                    KeySet.CustomRollPrivacyKeys = true;
                }
                else
                {
                    KeySet.ADFPrivacyEncryptionKey.OID = encryptionKeyComboBox.SelectedKeyOID;
                    KeySet.ADFPrivacyEncryptionKey.KeyID =
                        (SEosKeyID)privacyKeyIdComboBox.SelectedIndex;
                    KeySet.ADFPrivacyEncryptionKey.KeyFlags = _keyFlags;

                    KeySet.ADFMacKey.OID = macKeyComboBox.SelectedKeyOID;
                    KeySet.ADFMacKey.KeyID = (SEosKeyID)privacyKeyIdComboBox.SelectedIndex;
                    KeySet.ADFMacKey.KeyFlags = _keyFlags;
                    KeySet.CustomRollPrivacyKeys = false;
                }
            }
        }

        public void Initialize()
        {
            //default the combo
            privacyKeyIdComboBox.SelectedIndex = 0;

            if (KeyRef != null)
            {
                // Both key combos get the reference before any OID is selected in them.
                encryptionKeyComboBox.KeyRef = KeyRef;
                macKeyComboBox.KeyRef = KeyRef;

                if (KeySet != null)
                {

                    if (RollKeyMode)
                    {
                        // Even in roll mode the key ID comes from ADFPrivacyEncryptionKey, not the
                        // change key, so the disabled combo shows the existing key's ID.
                        privacyKeyIdComboBox.SelectedIndex =
                            (int)KeySet.ADFPrivacyEncryptionKey.KeyID;
                        encryptionKeyComboBox.SelectedKeyOID = KeySet.ADFPrivacyEncryptionChangeKey.OID;
                        macKeyComboBox.SelectedKeyOID = KeySet.ADFMacChangeKey.OID;
                        _keyFlags = KeySet.ADFPrivacyEncryptionChangeKey.KeyFlags;
                    }
                    else
                    {
                        privacyKeyIdComboBox.SelectedIndex =
                            (int) KeySet.ADFPrivacyEncryptionKey.KeyID;
                        encryptionKeyComboBox.SelectedKeyOID = KeySet.ADFPrivacyEncryptionKey.OID;
                        macKeyComboBox.SelectedKeyOID = KeySet.ADFMacKey.OID;
                        _keyFlags = KeySet.ADFPrivacyEncryptionKey.KeyFlags;
                    }
                }
            }
        }

        internal bool ValidateConfiguration()
        {
            // The MAC key is checked first, so at most one warning is shown per call.
            if (macKeyComboBox.SelectedKeyOID == NoKeySelected.OID)
            {
                XtraMessageBox.Show(Resources.AdfPrivacyMacKeyNotDefined, Resources.MisconfiguredKeyWarning);
                return false;
            }
            if (encryptionKeyComboBox.SelectedKeyOID == NoKeySelected.OID)
            {
                XtraMessageBox.Show(Resources.AdfPrivacyEncryptionKeyNotDefined, Resources.MisconfiguredKeyWarning);
                return false;
            }
            return true;
        }


        private void SeosPrivacyKeyConfigControl_Load(object sender, EventArgs e)
        {
            Initialize();
        }

        private void advancedoptionsHyperLink_OpenLink(object sender, OpenLinkEventArgs e)
        {

            using (var dlg = new SeosKeyFlagsDialog())
            {
                // The dialog starts from the current flags; any result other than OK leaves them
                // unchanged.
                dlg.KeyFlags = _keyFlags; 
                if(dlg.ShowDialog(this) == DialogResult.OK)
                { 
                    _keyFlags = dlg.KeyFlags;
                } 
            }
        }

        private void encryptionKeyComboBox_CustomKeyAddedEvent(Key newKey)
        {
            // A key added in the encryption combo is offered in the MAC combo by repopulating it,
            // passing its current selection.
            macKeyComboBox.PopulateCustomKeyCombobox(macKeyComboBox.SelectedKeyOID);
        }

        private void macKeyComboBox_CustomKeyAddedEvent(Key newKey)
        {
            // Mirror of the encryption handler: the encryption combo is repopulated, passing its
            // current selection.
            encryptionKeyComboBox.PopulateCustomKeyCombobox(encryptionKeyComboBox.SelectedKeyOID);
        }
    }
}
