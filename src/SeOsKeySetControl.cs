using DevExpress.XtraEditors;
using ELBETO.UniversalProgrammer.Base;
using ELBETO.UniversalProgrammer.Core;
using ELBETO.UniversalProgrammer.Core.KeyManagement;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    /// <summary>
    /// User control used to prompt the user for the SEOS key sets and encryption keys.
    /// </summary>
    public partial class SeOsKeySetControl : UserControl, IKeySetControl
    {
        // Refers to the OID associated with the ELBETO Global KeySet for writing seos standard keys on SEOS execute installer blobs
        private const string SEOS_SO_ADF_WRITE_KEY = "2B0601040181E43801010201180101020204";

        /// <summary>
        /// Placed first in ddlEncryptionKey as the "none" choice.
        /// </summary>
        private SeosKey NoKeySelected = new SeosKey() { Name = Properties.Resources.EncryptionNone };
        /// <summary>
        /// Fallback for the ADF auth and change key sets when nothing is selected.
        /// </summary>
        private SeosKey StandardSeosAdfKeySet = new SeosKey() { KeyType = KeyType.KeySet, Name = "Standard", OID = SEOS_SO_ADF_WRITE_KEY };
        /// <summary>
        /// Fallback for the GDF key sets when nothing is selected. It has no OID.
        /// </summary>
        internal SeosKey StandardSeosGdfKeySet = new SeosKey() { KeyType = KeyType.KeySet, Name = "Standard" };

        /// <summary>
        /// Current DataType selected in the selection screen.
        /// </summary>
        private DataType _dataType = DataType.ELBETO;

        /// <summary>
        /// Current WorkInstruction InstructionType selected in the selection screen.
        /// </summary>
        private WorkInstructionType _instructionType;

        /// <summary>
        /// Current SEOS key and key set values.
        /// </summary>
        private SeOsKeySet _keySet = new SeOsKeySet();

        /// <summary>
        /// Name of the device to request keys from.
        /// </summary>
        private string _readerName = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="SeOsKeySetControl"/> class.
        /// </summary>
        public SeOsKeySetControl()
        {
            InitializeComponent();

            ddlEncryptionType.Properties.Items.Add(Properties.Resources.EncryptionNone);
            ddlEncryptionType.Properties.Items.Add(Properties.Resources.Encryption3Des);
        }

        #region Properties

        /// <summary>
        /// Gets the control.
        /// </summary>
        public Control Control { get { return this; } }

        /// <summary>
        /// Always false, so this control is never skipped for the legacy app.
        /// </summary>
        public bool SkipKeySetForLegacyElbetoAccessApp { get { return false; } }

        /// <summary>
        /// Gets or sets the key reference.
        /// </summary>
        /// <value>
        /// The key reference.
        /// </value>
        public EncoderKeyReference KeyRef { get { return seosKeyGridControl1.KeyRef; } set { seosKeyGridControl1.KeyRef = value; } }

        /// <summary>
        /// Gets or sets the key set.
        /// </summary>
        public IKeySet KeySet
        {
            get
            {
                // Only the ADF MAC and privacy keys, their change keys and CustomRollPrivacyKeys
                // carry over from the previous instance. Every other field is rebuilt from the
                // combo boxes and grid below, so an instance returned by an earlier get is never
                // changed by a later one.
                _keySet = new SeOsKeySet { ADFMacKey = _keySet.ADFMacKey, ADFPrivacyEncryptionKey = _keySet.ADFPrivacyEncryptionKey, ADFMacChangeKey = _keySet.ADFMacChangeKey, ADFPrivacyEncryptionChangeKey = _keySet.ADFPrivacyEncryptionChangeKey, CustomRollPrivacyKeys = _keySet.CustomRollPrivacyKeys };

                // set GDF values
                if (ddlGdfAuthKeySets.SelectedItem != null)
                    _keySet.GDFAuthKeySet = ddlGdfAuthKeySets.SelectedItem as SeosKey;
                else
                    _keySet.GDFAuthKeySet = StandardSeosGdfKeySet;
                if (ddlGdfChangeKeySets.SelectedItem != null)
                    _keySet.GDFChangeKeySet = ddlGdfChangeKeySets.SelectedItem as SeosKey;
                else
                    _keySet.GDFChangeKeySet = StandardSeosGdfKeySet;

                // set ADF values
                if (ddlAdfAuthKeySets.SelectedItem != null)
                    _keySet.ElbetoAccessAuthKey = ddlAdfAuthKeySets.SelectedItem as SeosKey;
                else
                    _keySet.ElbetoAccessAuthKey = StandardSeosAdfKeySet;
                if (ddlAdfChangeKeySets.SelectedItem != null)
                    _keySet.ElbetoAccessChangeKey = ddlAdfChangeKeySets.SelectedItem as SeosKey;
                else
                    _keySet.ElbetoAccessChangeKey = StandardSeosAdfKeySet;

                // With an empty list, SOEncryptionKey keeps the fresh instance's default rather
                // than the previous value.
                if (soEncryptKeyComboBox.Properties.Items.Count > 0)
                {
                    _keySet.SOEncryptionKey = this.soEncryptKeyComboBox.SelectedItem as SeosKey;
                }

                if (_dataType == DataType.Custom)
                {
                    // CustomEncryptionKey is written only when a non-None type is chosen and the
                    // key list has entries. Otherwise it stays unset on the fresh instance. Index
                    // 0 of ddlEncryptionKey is NoKeySelected, so that entry can still be returned
                    // here.
                    if (ddlEncryptionType.SelectedItem.ToString() != Properties.Resources.EncryptionNone &&
                        ddlEncryptionKey.Properties.Items.Count > 0)
                        _keySet.CustomEncryptionKey = ddlEncryptionKey.SelectedItem as SeosKey;
                }

                SeosKey adfAuthChangeKey;
                // The grid returns the custom keys and, through the out parameter, the ADF auth
                // change key.
                _keySet.CustomKeys = seosKeyGridControl1.GetUpdatedKeys(out adfAuthChangeKey);
                _keySet.ADFAuthChangeKey = adfAuthChangeKey;

                return _keySet;
            }
            set
            {
                // Values that are not SeOsKeySet, including null, are ignored, and the current key
                // set stays.
                if (value is SeOsKeySet)
                {
                    _keySet = value as SeOsKeySet;
                    // The combo selections are restored from the new key set first, then
                    // enablement is set, then the custom grid is reloaded.
                    SetDataTypeControls();
                    SetFileKeyComboBoxesEnabled();
                    InitializeCustomGridKeys();
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the data.
        /// </summary>
        public DataType DataType
        {
            get { return _dataType; }
            set
            {
                _dataType = value;
                SetDataTypeControls();
                SetFileKeyComboBoxesEnabled();
                InitializeCustomGridKeys();
            }
        }

        /// <summary>
        /// Gets or sets the type of the instruction.
        /// </summary>
        public WorkInstructionType InstructionType
        {
            get { return _instructionType; }
            set
            {
                _instructionType = value;
                SetDataTypeControls();
                SetFileKeyComboBoxesEnabled();
                InitializeCustomGridKeys();
            }
        }

        public CredentialType ElbetoAccessCredentialType { get; set; }

        /// <summary>
        /// Gets or sets the name of the device.
        /// </summary>
        /// <value>
        /// The name of the device.
        /// </value>
        public string ReaderName
        {
            get { return _readerName; }
            set { _readerName = value; }
        }

        public bool GroupKeysMode { get; set; }

        #endregion

        #region IKeySetControl Members

        /// <summary>
        /// Validates the keys.
        /// </summary>
        /// <returns></returns>
        public bool ValidateKeys()
        {
            // Grid checks run only for Write or BlankAndWrite with Custom data. Every other
            // combination passes. A false result from either grid check fails validation.
            if ((InstructionType == WorkInstructionType.Write || InstructionType == WorkInstructionType.BlankAndWrite) &&
                DataType == DataType.Custom)
            {
                if (!seosKeyGridControl1.NoDuplicateKeysExist())
                    return false;

                if (!seosKeyGridControl1.ValidateMinumumRequiredKeysDefined())
                    return false;
            }

            return true;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the data type controls.
        /// </summary>
        private void SetDataTypeControls()
        {
            // The SO encryption key can be chosen only for ELBETO data and only when not
            // erasing.
            this.soEncryptionKeysPanel.Enabled = _instructionType != WorkInstructionType.Erase && _dataType == DataType.ELBETO;

            // Change key set controls appear only for BlankAndWrite, because only then are keys
            // being replaced.
            adfChangeKeySetLbl.Visible = ddlAdfChangeKeySets.Visible = newAdfKeySetHyperlink2.Visible = (_instructionType == WorkInstructionType.BlankAndWrite);

            gdfChangeKeySetLbl.Visible = ddlGdfChangeKeySets.Visible = newGdfKeySetHyperlink2.Visible = (_instructionType == WorkInstructionType.BlankAndWrite);

            switch (_dataType)
            {
                case DataType.Custom:
                    encryptionKeysGroup.Visible = false;
                    adfKeySetGroupControl.Visible = false;
                    gdfKeysetGroupControl.Visible = true;
                    // The custom key grid is shown and switched to key change mode only for
                    // BlankAndWrite.
                    customKeysGroupControl.Visible = _instructionType == WorkInstructionType.BlankAndWrite;
                    seosKeyGridControl1.KeyChangeMode = _instructionType == WorkInstructionType.BlankAndWrite;
                    if (_keySet != null && SetKeyComboBox(ddlEncryptionKey, _keySet.CustomEncryptionKey))
                    {
                        // Index 1 is Encryption3Des and index 0 is EncryptionNone, in the order
                        // the constructor adds them.
                        ddlEncryptionType.SelectedIndex = 1;
                        SetEncryptionKeyControlsEnabled(true);
                    }
                    else
                    {
                        ddlEncryptionType.SelectedIndex = 0;
                        SetEncryptionKeyControlsEnabled(false);
                    }
                    break;
                case DataType.ELBETO:
                default:
                    encryptionKeysGroup.Visible = true;

                    gdfKeysetGroupControl.Visible = true;
                    adfKeySetGroupControl.Visible = true;

                    customKeysGroupControl.Visible = false;

                    if (_keySet != null)
                    {
                        SetKeyComboBox(ddlGdfAuthKeySets, _keySet.GDFAuthKeySet);
                        SetKeyComboBox(ddlGdfChangeKeySets, _keySet.GDFChangeKeySet);
                        SetKeyComboBox(ddlAdfAuthKeySets, _keySet.ElbetoAccessAuthKey);
                        SetKeyComboBox(ddlAdfChangeKeySets, _keySet.ElbetoAccessChangeKey);
                        SetKeyComboBox(soEncryptKeyComboBox, _keySet.SOEncryptionKey);
                    }
                    // ELBETO data never uses the custom encryption key, so its controls stay
                    // disabled.
                    SetEncryptionKeyControlsEnabled(false);
                    break;
            }
        }

        private void SetEncryptionKeyControlsEnabled(bool enabled)
        {
            lblEncryptionKey.Enabled = ddlEncryptionKey.Enabled = enabled;
        }

        /// <summary>
        /// Initializes the grid keys.
        /// </summary>
        public void InitializeCustomGridKeys()
        {
            if (_keySet != null)
            {
                seosKeyGridControl1.InitializeGridKeys(_keySet.CustomKeys, _keySet.ADFAuthChangeKey);
            }
        }

        private void SetFileKeyComboBoxesEnabled()
        {
            // The ADF auth key set is disabled only when erasing non-ELBETO data.
            ddlAdfAuthKeySets.Enabled = _instructionType != WorkInstructionType.Erase || _dataType == DataType.ELBETO;
        }

        /// <summary>
        /// Sets the key combo box.
        /// </summary>
        /// <param name="keySetComboBox">The key set combo box.</param>
        /// <param name="seosKey">Value to select.</param>
        private bool SetKeyComboBox(ComboBoxEdit keySetComboBox, SeosKey seosKey)
        {
            // Returns true only when the key is found in the list. An empty list clears the
            // selection and returns false.
            if (keySetComboBox.Properties.Items.Count > 0)
            {
                if (keySetComboBox.Properties.Items.Contains(seosKey))
                {
                    keySetComboBox.SelectedIndex = keySetComboBox.Properties.Items.IndexOf(seosKey);
                    return true;
                }
                else
                {
                    // Key set references are equal by name, so this finds the listed Standard set of
                    // either list. Index 0 is the fallback only when Standard is not listed. A
                    // fallback still returns false, so callers can tell it apart from an exact match.
                    if (keySetComboBox.Properties.Items.Contains(StandardSeosAdfKeySet))
                        keySetComboBox.SelectedItem = StandardSeosAdfKeySet;
                    else
                        keySetComboBox.SelectedIndex = 0;
                }
            }
            else
            {
                keySetComboBox.SelectedItem = null;
            }
            return false;
        }

        /// <summary>
        /// Gets the combo box key index.
        /// </summary>
        /// <param name="keyComboBox">The key combo box.</param>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        private int GetComboBoxKeyIndex(ComboBoxEdit keyComboBox, Key key)
        {
            for (int i = 0; i < keyComboBox.Properties.Items.Count; ++i)
            {
                var listedKey = keyComboBox.Properties.Items[i] as Key;
                if (listedKey.KeyLabel == key.KeyLabel && listedKey.OID == key.OID)
                    return i;
            }
            // Returns 0 when no item matches, which is the same result as a match at index 0.
            // Items are matched on KeyLabel and OID together.
            return 0;
        }

        /// <summary>
        /// Checks whether the combo box contains the key.
        /// </summary>
        /// <param name="keyComboBox">The key combo box.</param>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        private bool ComboBoxContainsKey(ComboBoxEdit keyComboBox, Key key)
        {
            foreach (Key listedKey in keyComboBox.Properties.Items)
            {
                // An item matches only when both KeyLabel and OID are equal.
                if (listedKey.KeyLabel == key.KeyLabel && listedKey.OID == key.OID)
                    return true;
            }
            return false;
        }

        internal static SeosKey CreateNewKeySet(string encoderName, EncoderKeyReference keyRef, string keySetType, ComboBoxEdit[] keySetComboBoxes, bool groupKeysMode)
        {
            string keySetName = KeySetForm.CreateNewKeySet(encoderName, keyRef, keySetType, groupKeysMode, false);
            // A null result from the key set form adds nothing and returns null.
            if (keySetName != null)
            {
                // The same SeosKey instance is added to every combo passed in, so the auth and
                // change lists share it.
                var seosKeyset = new SeosKey { Name = keySetName, KeyType = KeyType.KeySet };

                foreach (ComboBoxEdit cb in keySetComboBoxes)
                {
                    if (!cb.Properties.Items.Contains(seosKeyset))
                        cb.Properties.Items.Add(seosKeyset);
                }

                return seosKeyset;
            }
            else
                return null;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the Load event of the SeOsKeySetControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SeOsKeySetControl_Load(object sender, EventArgs e)
        {
            try
            {
                List<string> seosGdfKeySetNames = KeyRef.GetConfiguration("SEOS_GDF_ENCRYPTION_PRIVACY_KEY");
                if (seosGdfKeySetNames != null && seosGdfKeySetNames.Count > 0)
                {
                    // Moving "Standard" to the front makes it index 0, which is where
                    // SetKeyComboBox falls back when the stored key set is not listed.
                    if (seosGdfKeySetNames.Contains("Standard"))
                    {
                        seosGdfKeySetNames.Remove("Standard");
                        seosGdfKeySetNames.Insert(0, "Standard");
                    }
                    foreach (string keySetName in seosGdfKeySetNames)
                    {
                        // One instance is shared by the auth and change lists, so both lists hold
                        // the same object for each name.
                        SeosKey seosKeySet = new SeosKey { Name = keySetName, KeyType = KeyType.KeySet };
                        this.ddlGdfAuthKeySets.Properties.Items.Add(seosKeySet);
                        this.ddlGdfChangeKeySets.Properties.Items.Add(seosKeySet);
                    }
                }

                var elbetoSeosKeySets = KeyRef.GetConfiguration("SEOS_SO_ADF_WRITE_KEY");
                if (elbetoSeosKeySets != null && elbetoSeosKeySets.Count > 0)
                {
                    if (elbetoSeosKeySets.Contains("Standard"))
                    {
                        elbetoSeosKeySets.Remove("Standard");
                        elbetoSeosKeySets.Insert(0, "Standard");
                    }
                    foreach (string elbetoKeySetName in elbetoSeosKeySets)
                    {
                        SeosKey key = new SeosKey { Name = elbetoKeySetName, KeyType = KeyType.KeySet };
                        this.ddlAdfAuthKeySets.Properties.Items.Add(key);
                        this.ddlAdfChangeKeySets.Properties.Items.Add(key);
                    }
                }

                // SO encryption key names are listed in configuration order, with no Standard
                // reordering.
                var soEncKeies = KeyRef.GetConfiguration("SO_ENCRYPTION_KEY");
                if (soEncKeies != null && soEncKeies.Count > 0)
                {
                    foreach (string encKeyName in soEncKeies)
                    {
                        SeosKey key = new SeosKey { Name = encKeyName, KeyType = KeyType.KeySet };
                        this.soEncryptKeyComboBox.Properties.Items.Add(key);
                    }
                }

                // NoKeySelected goes in first so it sits at index 0. Keys of length 16 are listed
                // before keys of length 24.
                ddlEncryptionKey.Properties.Items.Add(NoKeySelected);
                var keys = new List<Key>(KeyRef.GetAllCustomerKeysOfLength(16));
                keys.AddRange(KeyRef.GetAllCustomerKeysOfLength(24));

                foreach (var key in keys)
                {
                    // Customer keys are tagged CustomUser and keep their OID, unlike configured
                    // key sets, which are KeySet with no OID. They are offered in both the SO list
                    // and the custom encryption list.
                    var seosKey = new SeosKey { Name = key.KeyLabel, KeyType = KeyType.CustomUser, OID = key.OID };
                    this.soEncryptKeyComboBox.Properties.Items.Add(seosKey);
                    ddlEncryptionKey.Properties.Items.Add(seosKey);
                }
            }
            catch (Exception ex)
            {
                // A failure part way through leaves the lists filled up to that point. Selection
                // below still runs against whatever was loaded.
                Logging.Instance.LogException(this, TraceEventType.Error, ex);
            }

            // The setters may have run before the lists were filled, so selections are applied
            // again now that the lists exist.
            SetDataTypeControls();
            InitializeCustomGridKeys();

            // These selections run for every data type, not only the ELBETO branch of
            // SetDataTypeControls.
            if (_keySet != null)
            {
                SetKeyComboBox(ddlGdfAuthKeySets, _keySet.GDFAuthKeySet);
                SetKeyComboBox(ddlGdfChangeKeySets, _keySet.GDFChangeKeySet);
                SetKeyComboBox(ddlAdfAuthKeySets, _keySet.ElbetoAccessAuthKey);
                SetKeyComboBox(ddlAdfChangeKeySets, _keySet.ElbetoAccessChangeKey);
                SetKeyComboBox(soEncryptKeyComboBox, _keySet.SOEncryptionKey);
            }

            if (SetKeyComboBox(ddlEncryptionKey, _keySet.CustomEncryptionKey))
            {
                ddlEncryptionType.SelectedIndex = 1;
                SetEncryptionKeyControlsEnabled(true);
            }
            else if (ddlEncryptionKey.Properties.Items.Count > 0)
            {
                ddlEncryptionType.SelectedIndex = 0;
                SetEncryptionKeyControlsEnabled(false);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the ddlKeySet control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ddlKeySet_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFileKeyComboBoxesEnabled();
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the ddlEncryptionType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ddlEncryptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any type other than index 0, which is None, needs a key.
            SetEncryptionKeyControlsEnabled(ddlEncryptionType.SelectedIndex > 0);
        }

        private void newGdfKeySetHyperlink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // GDF key sets are created with group keys mode true. ADF and SO key sets use false.
            // These are fixed literals and do not follow the GroupKeysMode property.
            SeosKey newKey = CreateNewKeySet(ReaderName, KeyRef, "Seos GDF",
                            new ComboBoxEdit[] { ddlGdfAuthKeySets, ddlGdfChangeKeySets }, true);
            if (newKey != null)
            {
                ddlGdfAuthKeySets.SelectedItem = newKey;
            }
        }

        private void newAdfKeySetHyperlink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            SeosKey newKey = CreateNewKeySet(ReaderName, KeyRef, "Seos",
                            new ComboBoxEdit[] { ddlAdfAuthKeySets, ddlAdfChangeKeySets }, false);
            if (newKey != null)
            {
                ddlAdfAuthKeySets.SelectedItem = newKey;
            }
        }

        private void newGdfKeySetHyperlink2_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            SeosKey newKey = CreateNewKeySet(ReaderName, KeyRef, "Seos GDF",
                            new ComboBoxEdit[] { ddlGdfAuthKeySets, ddlGdfChangeKeySets }, true);
            if (newKey != null)
            {
                ddlGdfChangeKeySets.SelectedItem = newKey;
            }
        }

        private void newAdfKeySetHyperlink2_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            SeosKey newKey = CreateNewKeySet(ReaderName, KeyRef, "Seos",
                            new ComboBoxEdit[] { ddlAdfAuthKeySets, ddlAdfChangeKeySets }, false);
            if (newKey != null)
            {
                ddlAdfChangeKeySets.SelectedItem = newKey;
            }
        }

        private void newSoKeySetHyperLink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            SeosKey newKey = CreateNewKeySet(ReaderName, KeyRef, "SO",
                            new ComboBoxEdit[] { soEncryptKeyComboBox }, false);
            if (newKey != null)
            {
                soEncryptKeyComboBox.SelectedItem = newKey;
            }
        }

        #endregion

    }
}
