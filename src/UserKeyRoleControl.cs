/*
 * Edits one SEOS key (name, key slot 0 to 15, read/write/update roles, two flag checkboxes and a
 * custom key OID) and merges it back into a key set and a memory map. Call one of the Initialize
 * overloads first: it records _originalKeyID, and every later slot comparison depends on it. The
 * SeosKey getter builds a fresh key from the editors on each read. The SeosKeySet and MemMap
 * getters use it to write the key into the shared set and, when the slot differs from
 * _originalKeyID, move entries and access-list references to the new slot. The DrawItem,
 * EditValueChanging and ValidateConfiguration handlers each check against the set's used slots.
 */
using ELBETO.UniversalProgrammer.Base;
using ElbetoGlobal.Smartcard.CardEdge.SEos;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    public partial class UserKeyRoleControl : UserControl
    {
        /// <summary>
        /// Replaced by Initialize; the getters check for null before using it.
        /// </summary>
        private SeOsKeySet _seosKeySet = new SeOsKeySet();
        private SeosMemMap _memMap = new SeosMemMap();
        /// <summary>
        /// Slot the key held when loaded. A different selection counts as a move to a new slot.
        /// </summary>
        private SEosKeyID _originalKeyID = SEosKeyID.ADFPrivacyEncryptionKey;

        public UserKeyRoleControl()
        {
            InitializeComponent();

            // Adds 16 entries, so list index equals the SEosKeyID numeric value; the getter and
            // setter of SeosKey cast between them directly.
            for(int i = 0; i <= 15; i++)
            {
                seosKeyIdComboBox.Properties.Items.Add(Properties.Resources.Key + " " + i);
            }

            this.seosKeyIdComboBox.SelectedIndex = 0;
            // Subscribed after the initial selection, so setting index 0 is not checked against a
            // key set.
            seosKeyIdComboBox.EditValueChanging += seosKeyIdComboBox_EditValueChanging;
        }

        public bool KeyIdEnabled
        {
            get { return seosKeyIdComboBox.Enabled; }
            set { seosKeyIdComboBox.Enabled = value; }
        }

        public SeosKey SeosKey
        {
            get
            {
                // IsPrimaryKey is always true here, so the key written back is the one Initialize
                // picks as primary on the next load.
                SeosKey seosKey = new SeosKey
                {
                    Name = nameTextEdit.Text,
                    OID = customKeyComboBox1.SelectedKeyOID,
                    KeyID = (SEosKeyID)seosKeyIdComboBox.SelectedIndex,
                    IsReadKey = isReadKeyCheckEdit.Checked,
                    IsWriteKey = isWriteKeyCheckEdit.Checked,
                    IsUpdateKey = isUpdateKeyCheckEdit.Checked,
                    IsPrimaryKey = true,
                    KeyFlags = SEosKeyFlags.UseProtocolAndMechanismAndParameterAndSE
                };

                if(secureMessagingCheckEdit.Checked)
                {
                    seosKey.KeyFlags |= SEosKeyFlags.SecureMessagingEnforced;
                }

                // Inverted: a checked box leaves ExternalAuthRandomNumberRequired unset. The
                // setter below reverses this with its != test.
                if (!randomNumbersCheckEdit.Checked)
                {
                    seosKey.KeyFlags |= SEosKeyFlags.ExternalAuthRandomNumberRequired;
                }

                return seosKey;
            }

            private set
            {
                this.nameTextEdit.Text = value.Name;
                // Changing the index raises EditValueChanging, which compares against
                // _originalKeyID as it stands at that moment.
                this.seosKeyIdComboBox.SelectedIndex = (int)value.KeyID;
                isUpdateKeyCheckEdit.Checked = value.IsUpdateKey;
                isWriteKeyCheckEdit.Checked = value.IsWriteKey;
                isReadKeyCheckEdit.Checked = value.IsReadKey;
                secureMessagingCheckEdit.Checked = ((value.KeyFlags & SEosKeyFlags.SecureMessagingEnforced) == SEosKeyFlags.SecureMessagingEnforced);
                randomNumbersCheckEdit.Checked = ((value.KeyFlags & SEosKeyFlags.ExternalAuthRandomNumberRequired) != SEosKeyFlags.ExternalAuthRandomNumberRequired);
                nameTextEdit.SelectAll();                
            }
        }

        internal SeOsKeySet SeosKeySet
        {
            get
            {
                if (_seosKeySet != null)
                {
                    // Each read mutates _seosKeySet in place.
                    SeosKey seosKey = this.SeosKey;

                    // An empty set simply gets the key added.
                    if (_seosKeySet.CustomKeys.Count == 0)
                    {
                        _seosKeySet.CustomKeys.Add(seosKey.KeyID, seosKey);
                    }
                    else if (_originalKeyID != seosKey.KeyID)
                    {
                        // Slot changed: the old entry is removed, then the key is added or
                        // overwrites whatever already sits in the new slot.
                        if (_seosKeySet.CustomKeys.ContainsKey(_originalKeyID))
                        {
                            _seosKeySet.CustomKeys.Remove(_originalKeyID);
                        }

                        if (!_seosKeySet.CustomKeys.ContainsKey(seosKey.KeyID))
                        {
                            _seosKeySet.CustomKeys.Add(seosKey.KeyID, seosKey);
                        }
                        else if (_seosKeySet.CustomKeys.ContainsKey(seosKey.KeyID))
                        {
                            _seosKeySet.CustomKeys[seosKey.KeyID] = seosKey;
                        }
                    }
                    else if (_seosKeySet.CustomKeys.ContainsKey(seosKey.KeyID))
                    {
                        _seosKeySet.CustomKeys[seosKey.KeyID] = seosKey;
                    }
                }

                return _seosKeySet;
            }

            set
            {
                _seosKeySet = value;
                
            }
        }

        internal SeosMemMap MemMap
        {
            get
            {
                SeosKey seosKey = this.SeosKey;

                // References are rewritten only when the slot changed. Because the rewrite removes
                // the old ID, a second read finds nothing left to replace.
                if (_originalKeyID != seosKey.KeyID)
                {
                    foreach (SeosAdfObject adfObject in _memMap.SeosAdfObjectList)
                    {
                        ReplaceAccessListKeyIDReferences(adfObject.GetDataAccessList, _originalKeyID, seosKey.KeyID);
                        ReplaceAccessListKeyIDReferences(adfObject.PutDataAccessList, _originalKeyID, seosKey.KeyID);
                    }
                }

                return _memMap;
            }

            set
            {
                _memMap = value;                
            }
        }

        /// <summary>
        /// Swaps one key ID for another in each entry's reference qualifiers and avoids duplicates.
        /// Example: qualifiers {2,5}, old 2, new 7 give {5,7}; with new 5 the result is {5}.
        /// </summary>
        private void ReplaceAccessListKeyIDReferences(List<SeosAdfEntry> dataAccessList, SEosKeyID originalKeyID, SEosKeyID newKeyID)
        {
            for (int j = 0; j < dataAccessList.Count; j++)
            {
                SeosAdfEntry entry = dataAccessList[j];

                if (entry.ReferenceQualifiers.Contains((byte)originalKeyID))
                {
                    entry.ReferenceQualifiers.Remove((byte)originalKeyID);

                    if (!entry.ReferenceQualifiers.Contains((byte)newKeyID))
                        entry.ReferenceQualifiers.Add((byte)newKeyID);
                }
            }
        }

        /// <summary>
        /// Loads the key to edit from a key set, or builds a default key in an unused slot when the
        /// set is null or empty.
        /// </summary>
        public void Initialize(EncoderKeyReference keyRef, SeOsKeySet keySet, SeosMemMap memMap)
        {
            this.customKeyComboBox1.KeyRef = keyRef;
            this.SeosKeySet = keySet;
            this.MemMap = memMap;

            if (keySet != null && keySet.CustomKeys.Count > 0)
            {
                // Falls back to the first key. The loop keeps the last key flagged primary.
                SeosKey key = keySet.CustomKeys.Values[0];

                foreach(SeosKey k in keySet.CustomKeys.Values)
                {
                    if(k.IsPrimaryKey)
                    {
                        key = k;
                    }
                }

                // Set before the SeosKey setter runs, so the slot change it causes matches the
                // original and passes EditValueChanging.
                _originalKeyID = key.KeyID;
                this.customKeyComboBox1.SelectedKeyOID = key.OID;

                this.SeosKey = key;
            }
            else
            {
                // The initializer assigns _originalKeyID from FindUnusedKeyID before the setter
                // runs. The new key gets all three roles and secure messaging, plus the raw flag
                // value as written.
                this.SeosKey = new SeosKey
                {
                    KeyID = _originalKeyID = FindUnusedKeyID(),
                    Name = Properties.Resources.Admin,
                    IsReadKey = true,
                    IsWriteKey = true,
                    IsUpdateKey = true,
                    IsPrimaryKey = true,
                    KeyFlags = SEosKeyFlags.UseProtocolAndMechanismAndParameterAndSE | SEosKeyFlags.SecureMessagingEnforced | (SEosKeyFlags)0x01
                };
            }
        }

        /// <summary>
        /// Loads a single key. _originalKeyID is set only after the setter has changed the selected
        /// slot.
        /// </summary>
        public void Initialize(EncoderKeyReference keyRef, SeosKey key, SeosMemMap memMap)
        {
            this.customKeyComboBox1.KeyRef = keyRef;
            this.customKeyComboBox1.SelectedKeyOID = key.OID;
            this.SeosKey = key;
            this.MemMap = memMap;
            _originalKeyID = key.KeyID;
        }

        /// <summary>
        /// Starts from the ADFPrivacyEncryptionKey slot and steps past a clash with the privacy
        /// key, then makes one pass over the custom keys and steps by one on each match. The step
        /// is modulo 15, so 14 moves to 0.
        /// </summary>
        private SEosKeyID FindUnusedKeyID()
        {
            SEosKeyID usableKeyID = SEosKeyID.ADFPrivacyEncryptionKey;

            if (_seosKeySet != null)
            {
                if(_seosKeySet.ADFPrivacyEncryptionKey != null)
                {
                    if (usableKeyID == _seosKeySet.ADFPrivacyEncryptionKey.KeyID)
                        usableKeyID = (SEosKeyID)(((byte)usableKeyID + 1) % 15);
                }

                foreach (SEosKeyID keyid in _seosKeySet.CustomKeys.Keys)
                {
                    if (usableKeyID == keyid)
                        usableKeyID = (SEosKeyID)(((byte)usableKeyID + 1) % 15);
                }
            }

            return usableKeyID;
        }

        /// <summary>
        /// Shows a warning and returns false on the first failed check; true means the editors can
        /// be read back.
        /// </summary>
        public bool ValidateConfiguration()
        {
            if (string.IsNullOrEmpty(nameTextEdit.Text))
            {
                XtraMessageBox.Show(Properties.Resources.ProvideAccessListName, Properties.Resources.Warning);
                return false;
            }

            // If the slot is unchanged, a custom key must be chosen. If it changed, the new slot
            // must not be held by a custom key or the privacy key.
            if (_originalKeyID == (SEosKeyID)seosKeyIdComboBox.SelectedIndex)
            {
                if (customKeyComboBox1.SelectedKeyOID == string.Empty)
                {
                    XtraMessageBox.Show(Properties.Resources.CustomKeyNotSelected, Properties.Resources.Warning);
                    return false;
                }
            }
            else
            {
                if (_seosKeySet != null && (_seosKeySet.CustomKeys.ContainsKey((SEosKeyID)seosKeyIdComboBox.SelectedIndex) ||
                        _seosKeySet.ADFPrivacyEncryptionKey?.KeyID == (SEosKeyID)seosKeyIdComboBox.SelectedIndex))
                {
                    XtraMessageBox.Show(string.Format(Properties.Resources.KeyId_0_InUse, seosKeyIdComboBox.SelectedIndex), Properties.Resources.Warning);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Puts the cursor in the name field with its text selected, ready to overwrite.
        /// </summary>
        private void UserKeyRoleControl_Load(object sender, EventArgs e)
        {
            nameTextEdit.Focus();
            nameTextEdit.SelectAll();
        }

        /// <summary>
        /// Paints taken slots gray only in the plain state. Setting Handled skips default drawing,
        /// while selected or hot items keep the normal look.
        /// </summary>
        private void seosKeyIdComboBox_DrawItem(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e)
        {
            try
            {
                // A null key set or privacy key throws here. The exception is logged and the item
                // is drawn normally.
                if (_seosKeySet.ADFPrivacyEncryptionKey.KeyID == (SEosKeyID)e.Index ||
                        _seosKeySet.CustomKeys.ContainsKey((SEosKeyID)e.Index))
                {
                    if (e.State == DrawItemState.None)
                    {
                        using (SolidBrush brush = new SolidBrush(Color.LightGray))
                        {
                            e.Graphics.FillRectangle(brush, e.Bounds);
                        }

                        using (SolidBrush brush = new SolidBrush(Color.Black))
                        {
                            e.Graphics.DrawString(e.Item.ToString(), e.Appearance.Font, brush, e.Bounds.Location);
                        }

                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Instance.LogException(this, TraceEventType.Error, ex);
            }
        }

        /// <summary>
        /// Rejects a slot change by restoring the old value in the changing event, so the selection
        /// never takes the taken slot.
        /// </summary>
        private void seosKeyIdComboBox_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            try
            {
                // Maps the new item text back to its index, which is the key ID.
                SEosKeyID keyID = (SEosKeyID)seosKeyIdComboBox.Properties.Items.IndexOf(e.NewValue);

                // A custom-key clash is checked only when the combo is enabled and the slot
                // differs from the original; a privacy-key clash is always checked.
                if ((KeyIdEnabled && _originalKeyID != keyID && _seosKeySet.CustomKeys.ContainsKey(keyID)) || 
                    (_seosKeySet.ADFPrivacyEncryptionKey.KeyID == keyID))
                { 
                    XtraMessageBox.Show(string.Format(Properties.Resources.KeyId_0_InUse, e.NewValue), Properties.Resources.Warning);
                    e.NewValue = e.OldValue;
                }
            }
            catch (Exception ex)
            {
                Logging.Instance.LogException(this, TraceEventType.Error, ex);
            }
        }
    }
}
