/*
 * Edits the SEOS ADF key rows of one application in a grid backed by the dtAppKeys table.
 * InitializeGridKeys loads cached 16-byte customer keys from KeyRef and writes one row per key.
 * The user then edits rows through navigator buttons, the key combo box and the flags dialog.
 * Callers are expected to run ValidateMinumumRequiredKeysDefined and NoDuplicateKeysExist before
 * GetUpdatedKeys rebuilds CustomKeys from the rows. KeyChangeMode decides whether row 0 is the
 * auth change key, so it should be set before InitializeGridKeys and kept until GetUpdatedKeys
 * returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ELBETO.UniversalEncoder.SeOsUniversalPlugin.Properties;
using ELBETO.UniversalProgrammer.Base;
using ELBETO.UniversalProgrammer.Core;
using ElbetoGlobal.UniversalEncoder.Stubs.BaseProgrammer;
using ElbetoGlobal.Smartcard.CardEdge.SEos;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    public partial class SeosKeyGridControl : UserControl
    {
        /// <summary>
        /// Inside this class the simple name KeyType means this nested enum, which is why the
        /// namespace-level KeyType.CustomUser is written fully qualified in UpdateKeysFromGridRow.
        /// </summary>
        public enum KeyType
        {
            PrivacyMac,
            PrivacyEncryption,
            Custom
        };

        /// <summary>
        /// The constructor loop runs 0 through 15, so the ID combo offers 16 IDs. Append only opens
        /// its dialog while there are fewer than 15 rows.
        /// </summary>
        private const int MAX_SEOS_ADF_KEYS = 15;
        private const int ADF_AUTH_CHANGE_KEY_ROW_INDEX = 0;
        private const string DEFAULT_SEOS_TRANSPORT_KEY_OID = "";
        private SortedList<SEosKeyID, SeosKey> _customKeys = new SortedList<SEosKeyID, SeosKey>();
        private SeosKey _adfPrivacyEncryptionKey = new SeosKey();
        private SeosKey _adfPrivacyMacKey = new SeosKey();
        private SortedList<SEosKeyID, SeosKey> _changeKeys = new SortedList<SEosKeyID, SeosKey>();
        /// <summary>
        /// Filled only by UpdateKeysFromGridRow for row 0 in key change mode. InitializeGridKeys
        /// never resets it, so values from an earlier GetUpdatedKeys call remain.
        /// </summary>
        private SeosKey _authChangeKey = new SeosKey();

        /// <summary>
        /// Static, so every instance of the grid shares these two placeholder entries that head the
        /// key combo box.
        /// </summary>
        public static Key NoKeySelected = new Key
        {
            KeyLabel = Resources.NoKeySelected
        };
        public static Key NewKey = new Key
        {
            KeyLabel = String.Format("<{0}>", Resources.CreateNewKey)
        };

        /// <summary>
        /// Keyed by OID, so SortedList.Add throws on a repeated OID. This cache of KeyRef's 16-byte
        /// keys feeds both the combo box and the OID lookup in AddKeyToGrid.
        /// </summary>
        private SortedList<string, Key> _custom16ByteKeys = new SortedList<string, Key>();

        public SeosKeyGridControl()
        {
            InitializeComponent();
            
            // The member name must match the TableName "App Keys" given to dtAppKeys in the
            // designer, or the grid shows no rows.
            seosKeysGridControl.DataSource = dataSet1;
            seosKeysGridControl.DataMember = "App Keys";

            for (int i = 0; i <= MAX_SEOS_ADF_KEYS; i++)
            {
                keyIdRepositoryItemComboBox.Items.Add(new SeosKeyIdDataGridObject((SEosKeyID)i));
            }
        }

        /// <summary>
        /// When null, no customer keys are cached and choosing NewKey in the combo does nothing.
        /// </summary>
        public EncoderKeyReference KeyRef { get; set; }

        /// <summary>
        /// The getter hands out the same list instance. GetUpdatedKeys clears and refills it, so
        /// the list passed to InitializeGridKeys is the one that changes.
        /// </summary>
        public SortedList<SEosKeyID, SeosKey> CustomKeys
        {
            get => _customKeys;
            private set => _customKeys = value;
        }

        public bool KeyChangeMode { get; set; }

        /// <summary>
        /// Row 0 holds the auth change key in key change mode, and the user keys start right after
        /// it (at row 0 otherwise). The OID check in ValidateMinumumRequiredKeysDefined starts here.
        /// </summary>
        public int StartingCustomKeyIndex => KeyChangeMode ? ADF_AUTH_CHANGE_KEY_ROW_INDEX + 1 : ADF_AUTH_CHANGE_KEY_ROW_INDEX;

        /// <summary>
        /// A failure while loading keys is only logged, leaving the cache with whatever was added
        /// before it. The grid is still rebuilt from customKeys. A null customKeys throws at the
        /// Count check, which is outside the try block.
        /// </summary>
        public void InitializeGridKeys(SortedList<SEosKeyID, SeosKey> customKeys, SeosKey authChangeKey)
        {
            try
            {
                // load up the available keys to reduce hitting the database
                _custom16ByteKeys.Clear();
                if (KeyRef != null)
                {
                    IList<Key> keys = KeyRef.GetAllCustomerKeysOfLength(16);
                    foreach (Key key in keys)
                    {
                        _custom16ByteKeys.Add(key.OID, key);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Instance.LogException(this, TraceEventType.Error, ex);
            }

            this.CustomKeys = customKeys;
            // Removes every existing row, so calling this again replaces the grid rather than
            // appending to it.
            dtAppKeys.Clear();
            if (KeyChangeMode)
            {
                // Must be added before the custom keys so it lands at
                // ADF_AUTH_CHANGE_KEY_ROW_INDEX.
                this.AddKeyToGrid(authChangeKey.Name, authChangeKey);
            }

            // With an empty list the grid starts with a single admin row holding all three
            // permissions.
            if (customKeys.Count > 0)
            {
                // add the custom keys
                for (int i = 0; i < customKeys.Count; i++)
                {
                    // Values is ordered by SEosKeyID, so rows appear in ascending key ID order.
                    SeosKey key = customKeys.Values[i];
                    this.AddKeyToGrid(key.Name, key);
                }
            }
            else
            {
                // add default app admin key
                SeosKey defaultKey = new SeosKey
                {
                    KeyID = SEosKeyID.ADF_ADMIN_KEYID,
                    KeyFlags = (SEosKeyFlags.ADF_SECURE_MESSAGING | SEosKeyFlags.ADF_COMMAND_FROMAPP),
                    IsUpdateKey = true,
                    IsWriteKey = true,
                    IsReadKey = true
                };
                this.AddKeyToGrid(Resources.Admin, defaultKey);
            }
            this.gridView1.RefreshData();
        }

        /// <summary>
        /// If any row fails to convert, the exception is logged and the partially rebuilt list is
        /// returned. The out key is then still the fresh SeosKey from the first line rather than
        /// _authChangeKey.
        /// </summary>
        public SortedList<SEosKeyID, SeosKey> GetUpdatedKeys(out SeosKey adfAuthChangeKey)
        {
            adfAuthChangeKey = new SeosKey();

            try
            {
                // Clear out all Keys and start from scratch
                this.CustomKeys.Clear();
                for (int i = 0; i < dtAppKeys.Rows.Count; i++)
                {
                    this.UpdateKeysFromGridRow(i, dtAppKeys.Rows[i], this.CustomKeys);
                }

                adfAuthChangeKey = this._authChangeKey;
            }
            catch (Exception ex)
            {
                Logging.Instance.LogException(this, TraceEventType.Error, ex);
            }

            return this.CustomKeys;
        }

        /// <summary>
        /// The array order must match the designer's column order: Description, CustomKey,
        /// KeyFlags, SeosKeyID, IsUpdateKey, IsReadKey, IsWriteKey. An OID not found in the cache
        /// displays as NoKeySelected.
        /// </summary>
        private void AddKeyToGrid(string keyDescription, SeosKey key)
        {
            this.dtAppKeys.Rows.Add(
                    new object[] 
                    {
                        keyDescription, 
                        this._custom16ByteKeys.ContainsKey(key.OID) ? _custom16ByteKeys[key.OID] : NoKeySelected,
                        new SeosKeyFlagsDataGridObject {KeyFlags = key.KeyFlags},
                        new SeosKeyIdDataGridObject(key.KeyID),
                        key.IsUpdateKey,
                        key.IsReadKey,
                        key.IsWriteKey
                    }
            );
        }

        /// <summary>
        /// This function extracts the key and permissions information from the grid control and
        /// populates the designated SortedList with this information.
        /// </summary>
        /// <param name="rowNum">Row number of grid to process</param>
        /// <param name="row">DataRow object that contains grid control</param>
        /// <param name="keyList">SortedList of keys to be updated with custom keys and permissions</param>
        private void UpdateKeysFromGridRow(int rowNum, DataRow row, SortedList<SEosKeyID, SeosKey> keyList)
        {
            string description = (string)row[colDescription.FieldName];
            // For the auth change row only name, OID, flags and ID are taken; its permission check
            // boxes are not read.
            if (this.KeyChangeMode && rowNum == ADF_AUTH_CHANGE_KEY_ROW_INDEX)
            {
                this._authChangeKey.Name = description;
                this._authChangeKey.OID = ((Key)row[colKey.FieldName]).OID;
                this._authChangeKey.KeyFlags = ((SeosKeyFlagsDataGridObject)row[colKeyFlags.FieldName]).KeyFlags;
                this._authChangeKey.KeyID = ((SeosKeyIdDataGridObject)row[colSeosKeyID.FieldName]).KeyID;
            }
            else
            {
                SEosKeyID keyId = ((SeosKeyIdDataGridObject)row[colSeosKeyID.FieldName]).KeyID;
                // SortedList.Add throws on a repeated key ID. GetUpdatedKeys catches that and
                // returns the list built so far, so NoDuplicateKeysExist should pass first.
                keyList.Add(
                        keyId, 
                        new SeosKey
                        {
                            KeyType = ELBETO.UniversalEncoder.SeOsUniversalPlugin.KeyType.CustomUser, 
                            KeyFlags = ((SeosKeyFlagsDataGridObject)row[colKeyFlags.FieldName]).KeyFlags, 
                            KeyID = keyId, 
                            Name = description,
                            OID = ((Key)row[colKey.FieldName]).OID,
                            IsUpdateKey = (bool)row[colIsUpdateKey.FieldName], 
                            IsReadKey = (bool)row[colIsReadKey.FieldName], 
                            IsWriteKey = (bool)row[colIsWriteKey.FieldName] 
                        }
                );
            }
        }

        internal bool ValidateMinumumRequiredKeysDefined()
        {
            // Key change mode needs 2 rows (the auth row plus one user key); otherwise 1 row is
            // enough.
            var minRows = KeyChangeMode ? ADF_AUTH_CHANGE_KEY_ROW_INDEX + 2 : ADF_AUTH_CHANGE_KEY_ROW_INDEX + 1;
            if (this.dtAppKeys.Rows.Count < minRows)
            {
                XtraMessageBox.Show(Resources.NotEnoughCustomKeysDefined, Resources.Warning);
                return false;
            }

            // Stops at the first user row whose selected Key has a null or empty OID and names
            // that row's description in the warning.
            for (int i = this.StartingCustomKeyIndex; i < this.dtAppKeys.Rows.Count; i++)
            {
                if (String.IsNullOrEmpty(((Key) this.dtAppKeys.Rows[i][colKey.FieldName]).OID))
                {
                    XtraMessageBox.Show(String.Format(Resources.MisconfiguredKeyWarningMessage, this.dtAppKeys.Rows[i][colDescription.FieldName]), Resources.MisconfiguredKeyWarning);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Compares every ordered pair of user rows, so each pair is checked twice. The auth row is
        /// skipped, so it may share an ID with a user row. Example: user rows with IDs 1, 2, 1
        /// match at i=0, j=2, and the message shows 1.
        /// </summary>
        internal bool NoDuplicateKeysExist()
        {
            for (int i = 0; i < dtAppKeys.Rows.Count; i++)
            {
                if (this.KeyChangeMode && (i == ADF_AUTH_CHANGE_KEY_ROW_INDEX))
                {
                    continue;
                }
            
                for (int j = 0; j < dtAppKeys.Rows.Count; j++)
                {
                    if (this.KeyChangeMode && (j == ADF_AUTH_CHANGE_KEY_ROW_INDEX))
                    {
                        continue;
                    }
            
                    if (i == j)
                    {
                        continue;
                    }

                    if (((SeosKeyIdDataGridObject)dtAppKeys.Rows[i][colSeosKeyID.FieldName]).KeyID == ((SeosKeyIdDataGridObject)dtAppKeys.Rows[j][colSeosKeyID.FieldName]).KeyID)
                    {
                        SEosKeyID kid = ((SeosKeyIdDataGridObject)dtAppKeys.Rows[i][colSeosKeyID.FieldName]).KeyID;
                        XtraMessageBox.Show(String.Format(Resources.DuplicateKeyMessage, (int)kid), Resources.DuplicateKeyCaption);
                        return false;
                    }
                }
            }
            
            return true;
        }

        private void SeosKeyGridControl_Load(object sender, EventArgs e)
        {
        }

        private void seosKeysGridControl_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            if (e.Button.ButtonType == NavigatorButtonType.Remove)
            {
                // Handled stops the navigator's own remove and append, so rows are only added
                // through EditUserKeyRoleDialog. In change mode the auth change row stays.
                e.Handled = true;
                // GetDataSourceRowIndex maps the grid handle to the table index, which can differ
                // from the handle once the view is sorted.
                if (!this.KeyChangeMode || gridView1.GetDataSourceRowIndex(gridView1.FocusedRowHandle) != ADF_AUTH_CHANGE_KEY_ROW_INDEX)
                    gridView1.DeleteRow(gridView1.FocusedRowHandle);
                gridView1.RefreshData();
            }
            else if (e.Button.ButtonType == NavigatorButtonType.Append)
            {
                e.Handled = true;
                // In key change mode the auth row counts toward the 15-row limit.
                if (this.dtAppKeys.Rows.Count < MAX_SEOS_ADF_KEYS)
                {
                    // This is only a suggested ID. Example: one admin row outside change mode
                    // gives ID 2, and in change mode an auth row plus one user row also gives 2. A
                    // duplicate chosen in the dialog is caught later by NoDuplicateKeysExist.
                    var seosKeyId = this.KeyChangeMode ? this.dtAppKeys.Rows.Count : this.dtAppKeys.Rows.Count + 1;                                        

                    using (EditUserKeyRoleDialog euk = new EditUserKeyRoleDialog())
                    {
                        euk.Initialize(KeyRef,
                                       new SeosKey
                                       {
                                           KeyID = (SEosKeyID)seosKeyId,
                                           IsReadKey = true,
                                           Name = Resources.NewUserRole,
                                           KeyFlags = (SEosKeyFlags.ADF_SECURE_MESSAGING | SEosKeyFlags.ADF_COMMAND_FROMAPP)
                                       }
                        );

                        // Cancelling the dialog adds nothing.
                        if (euk.ShowDialog(this.ParentForm) == DialogResult.OK)
                        {
                            this.AddKeyToGrid(euk.SeosKey.Name, euk.SeosKey);
                            gridView1.RefreshData();
                        }
                    }
                }
            }
        }

        private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            // The list is rebuilt each time an editor opens, so keys created since the last edit
            // appear. It starts with NoKeySelected and NewKey, followed by the cached keys in OID
            // order.
            if (this.gridView1.FocusedColumn == this.colKey || this.gridView1.FocusedColumn == this.colIsUpdateKey)
            {
                this.keysRepositoryItemComboBox.Items.Clear();
                this.keysRepositoryItemComboBox.Items.Add(NoKeySelected);
                this.keysRepositoryItemComboBox.Items.Add(NewKey);
                foreach (Key key in this._custom16ByteKeys.Values)
                {
                    this.keysRepositoryItemComboBox.Items.Add(key);
                }
            }
            else if (this.gridView1.FocusedColumn == this.colKeyFlags)
            {
                int rowIndex = this.gridView1.GetDataSourceRowIndex(this.gridView1.FocusedRowHandle);
                // Key change mode does not allow the auth row's flags to be edited.
                if (this.KeyChangeMode && (rowIndex == ADF_AUTH_CHANGE_KEY_ROW_INDEX))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// colKeyFlags is read-only in the designer, so this dialog is the only way its flags
        /// change. A new wrapper object is stored rather than the existing one being altered.
        /// </summary>
        private void keyFlagsRepositoryItemButtonEdit_Click(object sender, System.EventArgs e)
        {
            using (SeosKeyFlagsDialog keyFlagsDialog = new SeosKeyFlagsDialog())
            {
                keyFlagsDialog.KeyFlags = ((SeosKeyFlagsDataGridObject) this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, this.colKeyFlags)).KeyFlags;
                if (keyFlagsDialog.ShowDialog(this) == DialogResult.OK)
                {
                    SeosKeyFlagsDataGridObject keyFlags = new SeosKeyFlagsDataGridObject { KeyFlags = keyFlagsDialog.KeyFlags };
                    this.gridView1.SetRowCellValue(this.gridView1.FocusedRowHandle, colKeyFlags, keyFlags);
                    this.gridView1.RefreshData();
                }
            }
        }

        private void keysRepositoryItemComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item is checked against NewKey; any other choice is simply stored by
            // the grid.
            Key customKey = (Key) ((sender as ComboBoxEdit).SelectedItem);

            // A new key needs the key reference to hold it, so without one nothing is created.
            if (customKey == NewKey && KeyRef != null)
            {
                using (KeyCreateForm kcf = new KeyCreateForm(new EncoderInfo(KeyRef.EncoderName), this._custom16ByteKeys.Values, 16, 0))
                {
                    kcf.ShowSeosADFOidCheckBox = false;
                    if (kcf.ShowDialog(this) == DialogResult.OK)
                    {
                        Key newKey = kcf.Key;
                        // this is to ensure uniqueness
                        newKey.OID = "03010709" + Helper.ByteArrayToHexString(Helper.GenerateRandomBytes(4));
                        // Count - 1 places the new key just before the combo box's current last
                        // item.
                        this.keysRepositoryItemComboBox.Items.Insert(this.keysRepositoryItemComboBox.Items.Count - 1, newKey);
                        this._custom16ByteKeys.Add(newKey.OID, newKey);

                        // Add it to our Encoder Key Reference
                        KeyRef.CustomerKeys.Add(newKey);

                        // Points the focused row at the new key so the row refers to it and not to
                        // the NewKey placeholder.
                        this.gridView1.SetRowCellValue(this.gridView1.FocusedRowHandle, colKey, newKey);

                        // Add it to our list of new customer keys
                        KeyRef.NewCustomerKeys.Add(newKey);

                    }
                }
            }
        }
    }
}
