using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using ElbetoGlobal.Smartcard.CardEdge.SEos;
using ELBETO.UniversalEncoder.SeOsUniversalPlugin.Properties;
using ELBETO.UniversalProgrammer.Base;
using Helper = ELBETO.UniversalProgrammer.Base.Helper;
using Logging = ELBETO.UniversalProgrammer.Base.Logging;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    /// <summary>
    /// Seos ADF configuration control.
    /// </summary>
    public class SeosAdfConfigControl : UserControl
    {
        /// <summary>
        /// Prefix of the change-key access list tags. GetTag appends the key ID in hex, so key 10
        /// gives DF7A.
        /// </summary>
        internal const string SEOS_UPDATE_OBJECT_TAG_PREFIX_KEYS0_15 = "DF7";
        internal const string SEOS_UPDATE_OBJECT_TAG_PREFIX_KEYS16_31 = "DF3";
        /// <summary>
        /// Tag used when a loaded map holds no ADF object.
        /// </summary>
        internal const string SEOS_DEFAULT_OBJECT_TAG = "D0";      
        
        /// <summary>
        /// ID of the ADF root row. Every object tag row uses it as ParentID, while the root has
        /// ParentID 0 and so stays the only top-level node.
        /// </summary>
        private const int ROOT_ADF_ID = 1;

        private SeosMemMap _adfConfig = new SeosMemMap();
        private SeOsKeySet _seosKeySet = new SeOsKeySet();

        private ListBoxControl availableKeysListBox;
        private LabelControl labelControl2;
        private TreeList adfConfigTreeList;
        private LabelControl labelControl3;
        private TreeListColumn colName;
        private TreeListColumn colAction;
        private TreeListColumn colKeyID;
        private SimpleButton addObjectTagButton;
        private SimpleButton deleteObjectTagButton;
        private TreeListColumn colID;
        private TreeListColumn colTableEntryID;
        private SimpleButton addUserKeyRoleButton;
        private SimpleButton deleteUserRoleButton;
        private RepositoryItemHyperLinkEdit actionHyperLinkEdit;
        private TreeListColumn colValue;
        private DataSet dsAdfConfig;
        private DataTable dtAdfEntry;
        private DataColumn dataColumn1;
        private DataColumn dataColumn2;
        private DataColumn dataColumn3;
        private DataColumn dataColumn4;
        private DataColumn dataColumn5;
        private DataColumn dataColumn6;
        private DataColumn dataColumn7;
        private SimpleButton editUserRoleButton;
        /// <summary>
        /// Next ID for a new tree row; it goes up by one after every row added. It starts past the
        /// root row's ID.
        /// </summary>
        private long _dataRowCounter = ROOT_ADF_ID + 1;
        private string _adfOID = string.Empty;
        private SeosCustomWriteMode _customWriteMode = SeosCustomWriteMode.Standard;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// SEOS ADF configuration control.
        /// </summary>
        public SeosAdfConfigControl()
        {
            InitializeComponent();
            // The column order is ID, Name, Value, ParentID, KeyID, TableEntryID, Action. The root
            // has ParentID 0 and no KeyID.
            dtAdfEntry.Rows.Add(new object[] { ROOT_ADF_ID, Resources.AdfOid, string.Empty, 0, null, (long)AdfEntryTableId.AdfRoot, Resources.EditColumnText });
        }

        /// <summary>
        /// Access the user control instance.
        /// </summary>
        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// Programmer plugin do not need to update memmap for HIDaccess APP
        /// </summary>
        public bool SkipMemMapForElbetoAccessApp
        {
            get { return true; }
        }        

        /// <summary>
        /// 'Work Instruction Type' option chosen by the user when a configuration profile was created. 
        /// </summary>
        public WorkInstructionType InstructionType { get; set; }

        /// <summary>
        /// Credential Type option chosen by the user when a configuration profile was created: SEOS or SEOS + PACS.
        /// </summary>
        public CredentialType CredentialType { get; set; }

        /// <summary>
        /// 'Cred and Part Num' option chosen by the user when a configuration profile was created.
        /// </summary>
        public DataType DataType { get; set; }

        /// <summary>
        /// SEOS ADF key set.
        /// </summary>
        public SeOsKeySet KeySet
        {
            get 
            {
                // A new set is built on each call. The MAC and privacy keys come from the stored
                // set, and the custom keys come from the list box in list order, keyed by KeyID;
                // of two roles kept under one KeyID, the later in the list holds it.
                // The SeosKey objects in it are the ones shown in the list.
                SeOsKeySet seosKeySet = new SeOsKeySet()
                {
                    ADFMacKey = _seosKeySet.ADFMacKey,
                    ADFPrivacyEncryptionKey = _seosKeySet.ADFPrivacyEncryptionKey
                };

                foreach (SeosKey seosKey in availableKeysListBox.Items)
                {
                    seosKeySet.CustomKeys[seosKey.KeyID] = seosKey;
                }

                return seosKeySet;
            }

            set 
            { 
                _seosKeySet = value;
                
                // A null set is stored but leaves the list box unchanged.
                if (_seosKeySet != null)
                {
                    availableKeysListBox.Items.Clear();

                    // Save the custom keys to the list.
                    foreach (SeosKey seosKey in _seosKeySet.CustomKeys.Values)
                    {
                        availableKeysListBox.Items.Add(seosKey);
                    }

                    // Insert a default key if all the custom keys have been removed (e.g. by loading an XML without any keys).
                    if (availableKeysListBox.Items.Count == 0)
                    {
                        // This keeps the list from being empty after a non-null set, which the
                        // MemMapConfig setter relies on when it reads Items[0].
                        availableKeysListBox.Items.Add(
                            new SeosKey()
                            {
                                KeyID = SEosKeyID.AdminKey,
                                Name = Resources.Admin,
                                IsReadKey = true,
                                IsWriteKey = true,
                                IsUpdateKey = true,
                                KeyFlags = SEosKeyFlags.AUTHENTICATE | SEosKeyFlags.WRITE | SEosKeyFlags.DIVERSIFY
                            });
                    }
                }
            }
        }

        /// <summary>
        /// MemMap configuration entities.
        /// </summary>
        internal SeosMemMap MemMapConfig
        {
            get
            {
                // Each read builds a new map from the tree and the key list and replaces
                // _adfConfig, so a map returned earlier does not follow later edits.
                _adfConfig = new SeosMemMap();
                _adfConfig.AdfOid = AdfOid;
                _adfConfig.ShowAdfAsAscii = ShowAdfOidAsAscii;
                _adfConfig.CustomWriteMode = CustomWriteMode;
                _adfConfig.PrevWorkInstructionConfiguration = PrevWorkInstructionConfiguration;

                // Fetched once for the whole walk, because KeySet rebuilds the set from the list
                // box on every call.
                SeOsKeySet seosKeySet = KeySet;
                SeosAdfObject seosAdfObject = new SeosAdfObject();

                // The only top-level node is the ADF root row, whose ParentID is 0. So this loop
                // visits the root, the loop below visits each object tag node, and the innermost
                // loop visits the user role nodes under that tag.
                foreach (TreeListNode adfRootNode in adfConfigTreeList.Nodes)
                {
                    foreach (TreeListNode objectTagNode in adfRootNode.Nodes)
                    {
                        object entryDataRecord = adfConfigTreeList.GetDataRecordByNode(objectTagNode);

                        if (entryDataRecord != null && entryDataRecord is DataRowView)
                        {
                            DataRow dataRow = ((DataRowView)entryDataRecord).Row;
                            object objectTag = dataRow[colValue.FieldName];
                            SeosAdfEntry seosAdfGetDataEntry = new SeosAdfEntry();
                            SeosAdfEntry seosAdfPutDataEntry = new SeosAdfEntry();

                            foreach (TreeListNode keyIDNode in objectTagNode.Nodes)
                            {
                                SEosKeyID? seosKeyId = GetNodeKeyID(keyIDNode);

                                if (seosKeyId != null)
                                {
                                    // We always store the object tag. This is used for both Put Data and Get Data rules
                                    seosAdfGetDataEntry.ObjectTag = seosAdfPutDataEntry.ObjectTag = objectTag != null && objectTag is string ? (string)objectTag : string.Empty;
                                    // Name is primarily used to let the user (in the XML profile) know why these keys are stored together
                                    seosAdfGetDataEntry.Name = seosAdfPutDataEntry.Name = (string)(dataRow[colName.FieldName]);
                                    AdfEntryTableId seosAdfTable = (AdfEntryTableId)((long)dataRow[colTableEntryID.FieldName]);
                                    
                                    // A role whose key ID is no longer in the key set falls back
                                    // to a new SeosKey, so it adds only whatever rights that
                                    // default carries.
                                    SeosKey customKey = seosKeySet.CustomKeys.ContainsKey(seosKeyId.Value) ? seosKeySet.CustomKeys[seosKeyId.Value] : new SeosKey();
                                
                                    if (customKey.IsReadKey)
                                    {
                                        seosAdfGetDataEntry.ReferenceQualifiers.Add((byte)seosKeyId);
                                    }

                                    if (customKey.IsWriteKey)
                                    {
                                        seosAdfPutDataEntry.ReferenceQualifiers.Add((byte)seosKeyId);
                                    }

                                    // Process the Update Key's update list
                                    if (customKey.IsUpdateKey)
                                    {
                                        // For an update key, every role under the same tag gets
                                        // its own DF7x change-key list, and each list holds all
                                        // update keys of that tag. Example: tag D0 holds role 2
                                        // with update rights and role 5 with read only; this gives
                                        // entries DF72 and DF75, each with qualifiers [2].
                                        foreach (TreeListNode subKeyIDNode in objectTagNode.Nodes)
                                        {
                                            SEosKeyID? subSeosKeyId = GetNodeKeyID(subKeyIDNode);

                                            if (subSeosKeyId != null)
                                            {
                                                bool isUpdateSet = false;
                                                string strSubTag = GetTag(subSeosKeyId.Value);

                                                // The scan covers only entries already in this ADF
                                                // object. When several tags lead to the same DF7x
                                                // tag, the first tag processed fills it and later
                                                // ones add nothing.
                                                foreach (SeosAdfEntry seosAdfEntry in seosAdfObject.PutDataAccessList)
                                                {
                                                    if (seosAdfEntry.ObjectTag == strSubTag)
                                                    {
                                                        isUpdateSet = true;
                                                        break;
                                                    }
                                                }

                                                if (!isUpdateSet)
                                                {
                                                    SeosAdfEntry subSeosAdfPutDataEntry = new SeosAdfEntry()
                                                    {
                                                        Name = customKey.Name + " " + Resources.UpdateKeyAccessList,
                                                        ObjectTag = strSubTag
                                                    };

                                                    // Add every update key of this object tag node to the access list
                                                    foreach (TreeListNode internalKeyIDNode in objectTagNode.Nodes)
                                                    {
                                                        SEosKeyID? seosInternalKeyID = GetNodeKeyID(internalKeyIDNode);

                                                        if (seosInternalKeyID != null)
                                                        {
                                                            // Unlike the role lookup above, a key ID missing
                                                            // from the key set is left out here instead of
                                                            // falling back to a default key.
                                                            if (seosKeySet.CustomKeys.ContainsKey(seosInternalKeyID.Value) && seosKeySet.CustomKeys[seosInternalKeyID.Value].IsUpdateKey)
                                                            {
                                                                subSeosAdfPutDataEntry.ReferenceQualifiers.Add((byte)seosInternalKeyID);
                                                            }   
                                                        }
                                                    }

                                                    seosAdfObject.PutDataAccessList.Add(subSeosAdfPutDataEntry);
                                                }
                                            }  
                                        }                                        
                                    }
                                }
                            }

                            // Add all collected access permissions
                            if (seosAdfGetDataEntry.ReferenceQualifiers.Count > 0)
                            {
                                // A tag whose roles give no read right produces no Get Data entry,
                                // and the same holds for write below. Such a tag does not come
                                // back when this map is loaded through the setter.
                                seosAdfObject.GetDataAccessList.Add(seosAdfGetDataEntry);
                            }

                            if (seosAdfPutDataEntry.ReferenceQualifiers.Count > 0)
                            {
                                // The tag's own Put Data entry comes after any DF7x lists created
                                // for its roles.
                                seosAdfObject.PutDataAccessList.Add(seosAdfPutDataEntry);
                            }
                        }
                    }
                }

                // Add the Put Item Rules (The key IDs for secure messaging)
                SeosAdfEntry seosAdfPutEntryUpdateKey = new SeosAdfEntry()
                {
                    Name = "Privacy Key Change Access List",
                    ObjectTag = GetTag(seosKeySet.ADFMacKey.KeyID) // This should be updatable with either the Master Read or Update
                };

                // Every update key in the set is listed here, whether or not it is placed on any
                // tag. The target tag comes from GetTag on the ADF MAC key ID, so it falls in the
                // same DF7x range as the per-role lists.
                foreach (SeosKey seosKey in seosKeySet.CustomKeys.Values)
                {
                    if (seosKey.IsUpdateKey)
                    {
                        seosAdfPutEntryUpdateKey.ReferenceQualifiers.Add((byte)seosKey.KeyID);
                    }
                }

                // The list is added only when at least one key has update rights.
                if (seosAdfPutEntryUpdateKey.ReferenceQualifiers.Count > 0)
                {
                    seosAdfObject.PutDataAccessList.Add(seosAdfPutEntryUpdateKey);
                }               

                // The map always holds exactly one ADF object; the setter reads only index 0.
                _adfConfig.SeosAdfObjectList.Add(seosAdfObject);

                return _adfConfig; 
            }

            set
            {
                // A null map is ignored and the tree keeps its current rows.
                if (value != null)
                {
                    // The passed map itself is kept, so the default ADF object added below also
                    // shows up in the caller's map.
                    _adfConfig = value;

                    // Adding a minimal set of entries when the map holds no ADF object
                    if (_adfConfig.SeosAdfObjectList.Count == 0)
                    {
                        // Items[0] needs at least one key in the list; the KeySet setter always
                        // leaves one when given a non-null set. The default map grants that first
                        // key write access to tag D0.
                        SeosKey seosKey = availableKeysListBox.Items[0] as SeosKey;

                        _adfConfig.SeosAdfObjectList.Add(new SeosAdfObject());

                        _adfConfig.SeosAdfObjectList[0].PutDataAccessList.Add(new SeosAdfEntry()
                            {
                                ObjectTag = SEOS_DEFAULT_OBJECT_TAG, 
                                ReferenceQualifiers = new List<byte>(new byte[] { (byte)seosKey.KeyID })
                            });


                    }

                    // Show Read and Write Rights for all combos set in this map.
                    _dataRowCounter = 2;
                    // Clear also drops the root row, so it is added again first with ID
                    // ROOT_ADF_ID. The counter above starts at 2 to stay clear of it.
                    dtAdfEntry.Rows.Clear();

                    // The next line must be placed before the other rows are added
                    dtAdfEntry.Rows.Add(new object[] { ROOT_ADF_ID, Resources.AdfOid + " - " + GenerateAdfOidDescription(AdfOid, ShowAdfOidAsAscii), AdfOid, 0, null, AdfEntryTableId.AdfRoot, Resources.EditColumnText });
                    
                    // The root row shows the AdfOid property, not an OID from the map, so AdfOid
                    // has to be set before this setter runs. Get entries are read before Put
                    // entries. Entries with the same tag merge into one node, and the same key
                    // under one tag merges into one role row, so a key found in both lists shows
                    // once. Its rights text comes from the current key list, not from the list
                    // that held it.
                    for (int i = 0; i < _adfConfig.SeosAdfObjectList[0].GetDataAccessList.Count; i++)
                    {
                        SeosAdfEntry seosAdfEntry = _adfConfig.SeosAdfObjectList[0].GetDataAccessList[i];

                        // Add entry for the object tag, in get data 
                        long entryId = AddObjectTagEntry(dtAdfEntry, seosAdfEntry.ObjectTag);

                        // Add the Get data object role references
                        foreach (SEosKeyID seosKeyId in seosAdfEntry.GetKeyIdList())
                        {
                            AddOrUpdateUserRoleEntry(dtAdfEntry, entryId, seosAdfEntry.ObjectTag, seosKeyId); 
                        }
                    }

                    // Include all Put data entries except the update key access lists (DF7x)
                    for (int i = 0; i < _adfConfig.SeosAdfObjectList[0].PutDataAccessList.Count; i++)
                    {
                        SeosAdfEntry seosAdfEntry = _adfConfig.SeosAdfObjectList[0].PutDataAccessList[i];

                        // DF7x lists are not shown as tags; the getter builds them again from the
                        // update keys of each tag's roles.
                        if (!seosAdfEntry.ObjectTag.StartsWith(SEOS_UPDATE_OBJECT_TAG_PREFIX_KEYS0_15))
                        {
                            // Add entry for the object tag, in put data
                            long entryId = AddObjectTagEntry(dtAdfEntry, seosAdfEntry.ObjectTag);

                            // Add the Put data object role references
                            foreach (SEosKeyID seosKeyId in seosAdfEntry.GetKeyIdList())
                            {
                                AddOrUpdateUserRoleEntry(dtAdfEntry, entryId, seosAdfEntry.ObjectTag, seosKeyId);
                            }
                        }
                    }

                    // Expand the treeview nodes, so the user can see the configuration.
                    adfConfigTreeList.ExpandAll();
                }
            }
        }

        /// <summary>
        /// Adds a object tag root node entry to the target entry table.
        /// </summary>
        /// <param name="entryTable">Target data table.</param>
        /// <param name="objectTag">Object tag.</param>
        /// <returns>Unique ID of the entry.</returns>
        private long AddObjectTagEntry(DataTable entryTable, string objectTag)
        {
            // Look for existing object tag entry
            for (int index = 0; index < entryTable.Rows.Count; index++)
            {
                // Check the value of the row entry.
                if ((string)entryTable.Rows[index][colValue.FieldName] == objectTag)
                {
                    // Role rows carry their tag in Value too. A tag row is added before its roles,
                    // so this forward scan reaches the tag row first. Returning the existing ID
                    // keeps one node per tag.
                    return (long)entryTable.Rows[index][colID.FieldName];
                }
            }

            // If not found then add a new object tag node entry to the table.
            entryTable.Rows.Add(new object[] { _dataRowCounter++, GenerateObjectTagDescription(objectTag), objectTag, ROOT_ADF_ID, null, AdfEntryTableId.ObjectTag, Resources.EditColumnText });
            // The counter went up after use, so this is the ID just given to the new row.
            return _dataRowCounter - 1;
        }

        /// <summary>
        /// Adds or updates a user role node entry.
        /// </summary>
        /// <param name="entryTable">Target data table.</param>
        /// <param name="entryID">Unique ID of the parent object tag node.</param>
        /// <param name="objectTag">Object tag</param>
        /// <param name="keyID">SE os key id.</param>
        private void AddOrUpdateUserRoleEntry(DataTable entryTable, long entryID, string objectTag, SEosKeyID keyID)
        {
            // Look for existing object tag entry
            for (int index = 0; index < entryTable.Rows.Count; index++)
            {
                // Check the item type is still a user role node and is not a custom write ota key flag entry (used for the Update keys)
                if (entryTable.Rows[index][colKeyID.FieldName] != DBNull.Value && !objectTag.StartsWith(SEOS_UPDATE_OBJECT_TAG_PREFIX_KEYS0_15) && (AdfEntryTableId)((long)entryTable.Rows[index][colTableEntryID.FieldName]) == AdfEntryTableId.UserRole)
                {
                    // Check the key types for the row
                    if ((byte)((long)entryTable.Rows[index][colKeyID.FieldName]) == (int)keyID && (string)entryTable.Rows[index][colValue.FieldName] == objectTag)
                    {
                        // Update row name field to reflect to key permissions (Read/Write/Update)
                        entryTable.Rows[index][colName.FieldName] = GenerateSeosKeyDescription(_seosKeySet, keyID);
                        // A match is made by key ID and tag over the whole table, not by entryID;
                        // only its name is refreshed and no second row is added. For a DF7x tag
                        // the condition above never holds, so a new row is always added.
                        return;
                    }
                }
            }

            // If not found then add a new seos key ID node entry to the table.
            entryTable.Rows.Add(new object[] { _dataRowCounter++, GenerateSeosKeyDescription(_seosKeySet, keyID), objectTag, entryID, keyID, AdfEntryTableId.UserRole, Resources.Remove });
        }

        /// <summary>
        /// Encoder key reference used by the host card edge.
        /// </summary>
        public EncoderKeyReference KeyRef { get; set; }

        /// <summary>
        /// Configuration setting indicates if user is finishing off Unrestricated A mode before unbricking the technology
        /// </summary>
        public bool PrevWorkInstructionConfiguration { get; set; }

        /// <summary>
        /// ADF OID.
        /// </summary>
        public string AdfOid 
        {
            get
            {
                return _adfOID;   
            }
            set
            {
                _adfOID = value;
            }
        }

        /// <summary>
        /// Format indicating if ADF OID should be entered as ASCII or as a HEX string.
        /// </summary>
        public bool ShowAdfOidAsAscii { get; set; }

        /// <summary>
        /// Enables the ability to use special custom profiles for reformatting.
        /// </summary>
        public SeosCustomWriteMode CustomWriteMode 
        {
            get
            {
                return _customWriteMode;
            }

            set
            {
                _customWriteMode = value;
            }
        }

        /// <summary>
        /// Generates the ADF OID description.
        /// </summary>
        /// <param name="adfOid">ADF OID as a hex string.</param>
        /// <param name="showAdfOidAsAscii">Specifies if the ADF OID should be displayed as ASCII or Hex formatted.</param>
        /// <returns>'ADF OID' - 'ADF OID description' string.</returns>
        static public string GenerateAdfOidDescription(string adfOid, bool showAdfOidAsAscii)
        {
            // Example: with ASCII display, "414243" reads "ABC (0x414243)". With hex display the
            // OID is returned unchanged. Bytes outside ASCII show as '?'.
            if (showAdfOidAsAscii) { return Encoding.ASCII.GetString(Helper.HexStringToByteArray(adfOid)) + " (0x" + adfOid + ")"; }
            else { return adfOid; }
        }

        /// <summary>
        /// Generates the Object Tag description.
        /// </summary>
        /// <param name="strObjTag">The Object Tag as a string.</param>
        /// <returns> A string of the form 'Object Tag - <strObjTag>'</returns>
        static public string GenerateObjectTagDescription(string strObjTag)
        {
            return Resources.ObjectTag + " - " + strObjTag; 
        }

        /// <summary>
        /// Generates the Seos Key description.
        /// </summary>
        /// <param name="seosKeySet">Seos key set.</param>
        /// <param name="keyID">Key ID to describe.</param>
        /// <returns>'Key name (access rights - key ID)' string.</returns>
        private string GenerateSeosKeyDescription(SeOsKeySet seosKeySet, SEosKeyID keyID)
        {
            StringBuilder sb = new StringBuilder();
            
            // The rights shown come from the key in the list box with this ID.
            foreach (SeosKey seosKey in availableKeysListBox.Items)
            {
                if (seosKey.KeyID == keyID)
                {
                    if (seosKey.IsReadKey) 
                    { 
                        sb.Append(Resources.RoleAccessRead); 
                    }

                    if (seosKey.IsWriteKey) 
                    {
                        if (sb.Length > 0) 
                        {
                            sb.Append('/');
                        }

                        sb.Append(Resources.RoleAccessWrite); 
                    }

                    if (seosKey.IsUpdateKey)
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append('/');
                        }

                        sb.Append(Resources.RoleAccessChangeKey);
                    }

                    // Example: a key named Admin with read and write rights reads "Admin
                    // (<read>/<write> - AdminKey)". The rights are the resource texts in read,
                    // write, change-key order, joined by '/'.
                    return string.Format("{0} ({1} - {2})", seosKey.Name, sb, keyID.ToString());
                }
            }

            // A key ID not in the list shows its enum name twice.
            return keyID.ToString() + " (" + keyID.ToString() + ")";
        }
        
        /// <summary>
        /// Event handler for remove entry menu item.
        /// </summary>
        /// <param name="sender">Menu item.</param>
        /// <param name="e">Event arguments.</param>
        private void DeleteNodeFromMenu(object sender, EventArgs e)
        {
            try
            {
                // The menu item's Tag holds the node stored when accessListTreeList_MouseDown
                // built the menu.
                adfConfigTreeList.DeleteNode((sender as DXMenuItem).Tag as TreeListNode);
            }
            catch (Exception err)
            {
                Logging.Instance.LogException(this, System.Diagnostics.TraceEventType.Error, err);                
            }
        }

        /// <summary>
        /// Event handler for remove entry menu item.
        /// </summary>
        /// <param name="sender">Menu item.</param>
        /// <param name="e">Event arguments.</param>
        private void DeleteObjectTagNodeFromMenu(object sender, EventArgs e)
        {
            // Nodes[0] is the ADF root, so this counts object tags; at least one must remain.
            if (adfConfigTreeList.Nodes[0].Nodes.Count < 2)
            {
                XtraMessageBox.Show(Resources.CannotRemoveLastObjectTag, Resources.InvalidAction);
            }
            else
            {
                if (XtraMessageBox.Show(Resources.DeleteObjectTagWarningMessage,
                    Resources.Warning, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    DeleteNodeFromMenu(sender, e);
                }
            }
        }
        
        /// <summary>
        /// Retrieve the keyId of the node selected.
        /// </summary>
        /// <param name="node">Tree list node.</param>
        /// <returns>Key ID of the node, or null when the node holds no key.</returns>
        private SEosKeyID? GetNodeKeyID(TreeListNode node)
        {
            object record = adfConfigTreeList.GetDataRecordByNode(node);
            if (record != null && record is DataRowView)
            {
                DataRow dataRow = ((DataRowView)record).Row;
                object keyIdValue = dataRow[colKeyID.FieldName];

                if (keyIdValue != null && keyIdValue != DBNull.Value)
                {
                    // KeyID is stored as long in the table and is narrowed to a byte before it
                    // becomes the key ID.
                    return (SEosKeyID)(long)keyIdValue;
                }
            }

            return null;
        }

        /// <summary>
        /// Verify Configuration.
        /// </summary>
        /// <returns>Returns true when configuration is valid, false otherwise.</returns>
        public bool VerifyConfiguration()
        {
            foreach (TreeListNode adfRootNode in adfConfigTreeList.Nodes)
            {
                foreach (TreeListNode objectTagNode in adfRootNode.Nodes)
                {
                    // Each object tag node must hold at least one user role. The check stops at
                    // the first empty tag and names it.
                    if (objectTagNode.Nodes.Count == 0)
                    {
                        object objectTag = string.Empty;
                        object entryDataRecord = adfConfigTreeList.GetDataRecordByNode(objectTagNode);
                        
                        if (entryDataRecord != null && entryDataRecord is DataRowView)
                        {
                            objectTag = ((DataRowView)entryDataRecord).Row[colValue.FieldName];                            
                        }

                        XtraMessageBox.Show(string.Format(Resources.ObjectTag_0_ContainsNoKeyRoles, objectTag), Resources.InvalidAction);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Edit selected user key role.
        /// </summary>
        private void EditSelectedUserKeyRole()
        {
            SeosKey modifiedKey = null;
            // The dialog edits a clone, so cancelling leaves the listed key untouched.
            if (EditUserKeyRole((availableKeysListBox.SelectedItem as SeosKey).Clone(), out modifiedKey, false))
            {
                int index = availableKeysListBox.SelectedIndex;
                // Removing and inserting again at the same index makes the list show the new text
                // while keeping the order.
                availableKeysListBox.Items.RemoveAt(index);
                availableKeysListBox.Items.Insert(index, modifiedKey);

                // Reselect the modified key.
                availableKeysListBox.SelectedIndex = index;

                // Find all associated user key references and update their names with the modified key description.
                foreach (DataRow dataRow in dtAdfEntry.Select(colKeyID.FieldName + " = " + (long)modifiedKey.KeyID))
                {
                    // The list already holds modifiedKey, so its new name and rights show.
                    dataRow[colName.FieldName] = GenerateSeosKeyDescription(KeySet, modifiedKey.KeyID);
                }

                adfConfigTreeList.Refresh();
            }
        }

        /// <summary>
        /// Edit user key role.
        /// </summary>
        /// <param name="editKey">SeosKeyObject</param>
        /// <param name="modifiedKey">Out Reference to the modified Seos Key output</param>
        /// <param name="allowKeyIdEdit">Enables editing of key Id.</param>
        /// <returns>true when 'OK' button was clicked.</returns>
        private bool EditUserKeyRole(SeosKey editKey, out SeosKey modifiedKey, bool allowKeyIdEdit)
        {
            modifiedKey = null;
            
            using (EditUserKeyRoleDialog dlg = new EditUserKeyRoleDialog())
            {
                dlg.SeosKeySet = KeySet;
                dlg.KeyIdEnabled = allowKeyIdEdit;
                dlg.Initialize(KeyRef, editKey);

                if (dlg.ShowDialog(ParentForm) == DialogResult.OK)
                {
                    SeOsKeySet currentKeySet = KeySet;
                    modifiedKey = dlg.SeosKey;

                    // Changing to an ID that another role already uses asks first. Yes keeps the
                    // duplicate ID; No discards the edit.
                    if (editKey.KeyID != modifiedKey.KeyID && currentKeySet.CustomKeys.ContainsKey(modifiedKey.KeyID))
                    {
                        if (XtraMessageBox.Show(string.Format(Resources.DuplicateKey_0_InUserRole_1_FoundMessage, modifiedKey.KeyID, currentKeySet.CustomKeys[modifiedKey.KeyID].Name),
                            Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                        {
                            return false;
                        }
                    }

                    return true;
                }

                return false;
            }
        }
 
        /// <summary>
        /// Event handler for mouse down in the available key tree list.
        /// </summary>
        /// <param name="sender">Treelist control.</param>
        /// <param name="e">Mouse event arguments.</param>
        private void availableKeysListBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Lock this control into event processing.
            availableKeysListBox.Capture = true;
        }

        /// <summary>
        /// Event handler for mouse move in the available key tree list.
        /// </summary>
        /// <param name="sender">Treelist control.</param>
        /// <param name="e">Mouse event arguments.</param>
        private void availableKeysListBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Check for mouse event already in progress.
            if (availableKeysListBox.Capture)
            {
                // Determine the hit test and then start the drag and drop operation.
                int index = availableKeysListBox.IndexFromPoint(e.Location);
                // A drag starts only while the mouse press holds capture and the pointer is over
                // an item. The SeosKey itself is the drag data.
                if (index >= 0)
                {
                    // DoDragDrop blocks until the drop completes or is cancelled.
                    availableKeysListBox.DoDragDrop(availableKeysListBox.GetItemValue(index), DragDropEffects.Copy);
                }
            }
        }

        /// <summary>
        /// Event handler for mouse up in the available key tree list.
        /// </summary>
        /// <param name="sender">Treelist control.</param>
        /// <param name="e">Mouse event arguments.</param>
        private void availableKeysListBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Release lock control from event processing.
            availableKeysListBox.Capture = false;
        }

        /// <summary>
        /// Event handler for drag over in the Access List tree list.
        /// </summary>
        /// <param name="sender">Treelist control.</param>
        /// <param name="e">Drag event arguments.</param>
        private void accessListTreeList_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(SeosKey)))
            {
                // Check the treelist point the mouse is being dragged over for object node.
                try
                {
                    TreeListNode hitNode = adfConfigTreeList.CalcHitInfo(adfConfigTreeList.PointToClient(new System.Drawing.Point(e.X, e.Y))).Node;

                    if (hitNode != null)
                    {
                        // A drop is accepted on a node whose first child is a role leaf with a key
                        // ID, or on a leaf without a key ID; that is, on an object tag with or
                        // without roles. The root, while it has tags, fails both tests, and role
                        // leaves have a key ID and are refused.
                        if (hitNode.HasChildren && !hitNode.FirstNode.HasChildren)
                        {
                            if (GetNodeKeyID(hitNode.FirstNode) != null)
                            {
                                e.Effect = DragDropEffects.Copy;
                                return;
                            }
                        }
                        else if (!hitNode.HasChildren)
                        {
                            if (GetNodeKeyID(hitNode) == null)
                            {
                                e.Effect = DragDropEffects.Copy;
                                return;
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    Logging.Instance.LogException(this, System.Diagnostics.TraceEventType.Error, err);
                }
            }

            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Event handler for drag drop in the Access List tree list.
        /// </summary>
        /// <param name="sender">Treelist control.</param>
        /// <param name="e">Drag event arguments.</param>
        private void accessListTreeList_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(SeosKey)))
            {
                // Only drop the data on a node without a key ID. 
                TreeListNode hitNode = adfConfigTreeList.CalcHitInfo(adfConfigTreeList.PointToClient(new System.Drawing.Point(e.X, e.Y))).Node;
                if (hitNode != null)
                {
                    object record = adfConfigTreeList.GetDataRecordByNode(hitNode);
                    if (record != null && record is DataRowView)
                    {
                        SeosKey seosKey = (SeosKey)e.Data.GetData(typeof(SeosKey));

                        // Give error message if user has no read/write rights.
                        if (!seosKey.IsWriteKey && !seosKey.IsReadKey)
                        {
                            XtraMessageBox.Show(Resources.NoKeyRoleReadOrWriteAccessRights, Resources.InvalidAction);
                            return;
                        }

                        // Check for duplicates in the user restricted access list.
                        if (hitNode.HasChildren)
                        {
                            foreach (TreeListNode node in hitNode.Nodes)
                            {
                                // Only one role per key ID is allowed under each tag.
                                if (GetNodeKeyID(node) == seosKey.KeyID)
                                {
                                    XtraMessageBox.Show(Resources.UserRoleAlreadyAddedToObjectTag, Resources.InvalidAction);
                                    return;
                                }
                            }
                        }

                        // Create a new user restricted access entry.
                        DataRow dataRow = (record as DataRowView).Row;
                        long objEntryId = (long)dataRow[colID.FieldName];
                        object keyIdValue = dataRow[colKeyID.FieldName];
                        // Only rows without a KeyID (object tags) take a drop; a drop on a role
                        // row does nothing. The new row copies the tag into Value and uses the tag
                        // row's ID as ParentID.
                        if (keyIdValue == null || keyIdValue == DBNull.Value)
                        {
                            dtAdfEntry.Rows.Add(new object[] { _dataRowCounter++, GenerateSeosKeyDescription(KeySet, seosKey.KeyID), dataRow[colValue.FieldName], objEntryId, seosKey.KeyID, AdfEntryTableId.UserRole, Resources.Remove });
                            adfConfigTreeList.ExpandAll();
                            adfConfigTreeList.Refresh();
                        }
                    }
                }
             }
        }

        /// <summary>
        /// Event handler for mouse down in the Access List tree list.
        /// </summary>
        /// <param name="sender">Treelist control.</param>
        /// <param name="e">Mouse event arguments.</param>
        private void accessListTreeList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeListNode hitNode = adfConfigTreeList.CalcHitInfo(new System.Drawing.Point(e.X, e.Y)).Node;
                if (hitNode != null)
                {
                    object entryDataRecord = adfConfigTreeList.GetDataRecordByNode(hitNode);
                    if (entryDataRecord != null && entryDataRecord is DataRowView)
                    {
                        DataRow dataRow = ((DataRowView)entryDataRecord).Row;
                        AdfEntryTableId seosAdfTable = (AdfEntryTableId)((long)dataRow[colTableEntryID.FieldName]);
                        // The root gets no menu. Object tags get a removal that asks first, and
                        // role rows are removed without asking.
                        switch (seosAdfTable)
                        {
                            case AdfEntryTableId.AdfRoot:
                                break;
                            case AdfEntryTableId.ObjectTag:
                                TreeListMenu objectTagMenu = new TreeListMenu(sender as TreeList);
                                DXMenuItem objectTagMenuItem = new DXMenuItem(Resources.RemoveObjectTag, new EventHandler(DeleteObjectTagNodeFromMenu), Resources.Delete__remove);
                                objectTagMenuItem.Tag = hitNode;
                                objectTagMenu.Items.Add(objectTagMenuItem);
                                objectTagMenu.Show(e.Location);
                                break;
                            default:
                                TreeListMenu menu = new TreeListMenu(sender as TreeList);
                                DXMenuItem menuItem = new DXMenuItem(Resources.RemoveUserRoleFromObject, new EventHandler(DeleteNodeFromMenu), Resources.Delete__remove);
                                menuItem.Tag = hitNode;
                                menu.Items.Add(menuItem);
                                menu.Show(e.Location);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for add user role button click.
        /// </summary>
        /// <param name="sender">Add user role button</param>
        /// <param name="e">Event arguments.</param>
        private void addUserKeyRoleButton_Click(object sender, EventArgs e)
        {
            // Look for a unique Seos Key ID
            // For this to work in the future, the master pin setup (the first thing to uniquely configure in future use) must 
            // Not be listed as a key in the availableKeysListBox and always be the kKeyZero or kKeyOffeset (depending on the feed in)
            // Until that time, this will work as is (now it also uses the master key if somebody tried to add a 0 or 1)
            SEosKeyID seosKeyId;
            // This searches 0 to 14 for the first ID not used by the privacy encryption key or a
            // listed role. When all are taken, the loop ends at 15, which is not checked.
            for (seosKeyId = SEosKeyID.Key00; seosKeyId < SEosKeyID.Key0F; seosKeyId++)
            {
                bool bFound = false;

                // First check's against Master Pin.
                if (seosKeyId == _seosKeySet.ADFPrivacyEncryptionKey.KeyID)
                {
                    bFound = true;
                }
                else
                {
                    // Second check's against all remaining available keys in the list
                    foreach (SeosKey seosKey in availableKeysListBox.Items)
                    {
                        if (seosKey.KeyID == seosKeyId)
                        {
                            bFound = true;
                            break;
                        }
                    }
                }

                // If the any of the above checks find this Key id in use, loop then try again
                if (!bFound)
                {
                    break;
                }                
            }

            // Add a unique key placeholder (yet to be edited key)
            SeosKey editKey = new SeosKey()
                {
                    KeyID = seosKeyId,
                    IsReadKey = true,
                    Name = Resources.NewUserRole,
                    KeyFlags = SEosKeyFlags.DIVERSIFY | SEosKeyFlags.AUTHENTICATE
                };

            // Open the dialog for editing the new key.
            SeosKey newKey = null;
            // The new role starts with read rights only, which is enough for the drop handler to
            // accept it. The key ID can be edited here, and the role joins the list only when the
            // dialog returns OK.
            if (EditUserKeyRole(editKey, out newKey, true))
            {
                availableKeysListBox.Items.Add(newKey);
            }
        }

        /// <summary>
        /// Event handler for delete user role button click.
        /// </summary>
        /// <param name="sender">Delete user role button</param>
        /// <param name="e">Event arguments.</param>
        private void deleteUserRoleButton_Click(object sender, EventArgs e)
        {
            if (availableKeysListBox.SelectedItem != null)
            {
                if (XtraMessageBox.Show(Resources.DeleteUserRoleWarningMessage, Resources.Warning, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    SeosKey removeKey = availableKeysListBox.SelectedItem as SeosKey;
                    availableKeysListBox.Items.Remove(removeKey);

                    // Remove all entries dependent on the deleted user role.
                    for (int index = (dtAdfEntry.Rows.Count - 1); index >= 0; index--)
                    {
                        // Walking backwards keeps RemoveAt from shifting rows not yet visited.
                        // Only role rows hold a long KeyID; the others hold DBNull. Tags left
                        // without roles then fail VerifyConfiguration.
                        object keyIdValue = dtAdfEntry.Rows[index][colKeyID.FieldName];
                        if (keyIdValue != null && keyIdValue is long)
                        {
                            if ((byte)((long)keyIdValue) == (int)removeKey.KeyID)
                            {
                                dtAdfEntry.Rows.RemoveAt(index);
                            }
                        }                   
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for hyper link edit control.
        /// </summary>
        /// <param name="sender">RepositoryItemHyperLinkEdit control.</param>
        /// <param name="e">Event arguments.</param>
        private void actionHyperLinkEdit_Click(object sender, EventArgs e)
        {
            if (adfConfigTreeList.Selection.Count > 0)
            {
                TreeListNode node = adfConfigTreeList.Selection[0];
                if (node != null)
                {
                    object record = adfConfigTreeList.GetDataRecordByNode(node);
                    if (record != null && record is DataRowView)
                    {
                        DataRow dataRow = ((DataRowView)record).Row;
                        AdfEntryTableId seosAdfTable = (AdfEntryTableId)((long)dataRow[colTableEntryID.FieldName]);
                        switch (seosAdfTable)
                        {
                            case AdfEntryTableId.AdfRoot:
                                using (MaskedTextEntryDialog dlg = new MaskedTextEntryDialog())
                                {
                                    string adfOid = dataRow[colValue.FieldName] as string;
                                    dlg.IsHexEntry = !ShowAdfOidAsAscii;
                                    // In ASCII mode each character is one byte, and in hex mode
                                    // two digits make one byte, so both limits mean 8 to 30 bytes.
                                    // For example, 30 ASCII characters become 60 hex digits.
                                    dlg.MinCharacters = ShowAdfOidAsAscii ? 8 : 16;
                                    dlg.MaxCharacters = ShowAdfOidAsAscii ? 30 : 60;
                                    dlg.EditMask = ShowAdfOidAsAscii ? "" : "[a-fA-F0-9]{2,}";
                                    dlg.EditMaskType = ShowAdfOidAsAscii ? MaskType.None : MaskType.RegEx;
                                    dlg.TextEntry = ShowAdfOidAsAscii ? Encoding.ASCII.GetString(Helper.HexStringToByteArray(adfOid)) : adfOid;
                                    dlg.DescriptiveTextLabel = Resources.AdfOid + ":";
                                    dlg.Text = Resources.EditAdfOidCaption;
                                    if (dlg.ShowDialog(ParentForm) == DialogResult.OK)
                                    {
                                        {
                                            if (!string.IsNullOrEmpty(dlg.TextEntry))
                                            {
                                                // The OID is always kept as hex, both in the row and
                                                // in AdfOid; ASCII entry is converted back to hex.
                                                // An empty entry leaves the OID unchanged.
                                                dataRow[colValue.FieldName] = AdfOid = ShowAdfOidAsAscii ? Helper.ByteArrayToHexString(Encoding.ASCII.GetBytes(dlg.TextEntry)) : dlg.TextEntry;
                                                dataRow[colName.FieldName] = Resources.AdfOid + " - " + GenerateAdfOidDescription(AdfOid, ShowAdfOidAsAscii);
                                            }
                                        }
                                    }
                                }

                                break;
                            case AdfEntryTableId.ObjectTag:
                                using (MaskedTextEntryDialog dlg = new MaskedTextEntryDialog())
                                {
                                    // Accepts two-character tags D0 to DF, E0 to EF and C0 to C7,
                                    // in either case.
                                    dlg.EditMask = "[DdEe][a-fA-F0-9]|[Cc][0-7]";
                                    dlg.EditMaskType = MaskType.RegEx;
                                    dlg.TextEntry = dataRow[colValue.FieldName] as string;
                                    dlg.DescriptiveTextLabel = Resources.ObjectTag + ":";
                                    dlg.Text = Resources.EditObjectTagCaption;
                                    if (dlg.ShowDialog(ParentForm) == DialogResult.OK)
                                    {
                                        {
                                            if (!string.IsNullOrEmpty(dlg.TextEntry))
                                            {
                                                // Role rows below keep the old tag in their Value;
                                                // MemMapConfig takes the tag from this row.
                                                dataRow[colValue.FieldName] = dlg.TextEntry;
                                                dataRow[colName.FieldName] = GenerateObjectTagDescription(dlg.TextEntry);
                                            }
                                        }
                                    }
                                }

                                break;
                            case AdfEntryTableId.UserRole:
                                // On a role row the action link reads Remove and deletes that row.
                                adfConfigTreeList.DeleteNode(node);
                                break;
                        }
                    }
                }
            }        
        }

        /// <summary>
        /// Event handler for add object tag button click.
        /// </summary>
        /// <param name="sender">Add object tag button click control.</param>
        /// <param name="e">Event arguments.</param>
        private void addObjectTagButton_Click(object sender, EventArgs e)
        {
            using (MaskedTextEntryDialog dlg = new MaskedTextEntryDialog())
            {
                dlg.EditMask = "[DdEe][a-fA-F0-9]|[Cc][0-7]";
                dlg.EditMaskType = MaskType.RegEx;
                dlg.TextEntry = "C0";
                dlg.DescriptiveTextLabel = Resources.ObjectTag + ":";
                dlg.Text = Resources.EditObjectTagCaption;
                if (dlg.ShowDialog(ParentForm) == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(dlg.TextEntry))
                    {
                        // An existing tag is not added twice; AddObjectTagEntry returns its ID
                        // instead.
                        AddObjectTagEntry(dtAdfEntry, dlg.TextEntry);
                    }
                }
            }      
        }

        /// <summary>
        /// Event handler for delete object tag button click.
        /// </summary>
        /// <param name="sender">Delete object tag button click control.</param>
        /// <param name="e">Event arguments.</param>
        private void deleteObjectTagButton_Click(object sender, EventArgs e)
        {
            // At least one object tag must remain. Only a selected object tag is deleted; any
            // other selection does nothing.
            if (adfConfigTreeList.Nodes[0].Nodes.Count < 2)
            {
                XtraMessageBox.Show(Resources.CannotRemoveLastObjectTag, Resources.InvalidAction);
            }  
            else
            {
                if (adfConfigTreeList.Selection.Count > 0)
                {
                    TreeListNode node = adfConfigTreeList.Selection[0];
                    if (node != null)
                    {
                        object record = adfConfigTreeList.GetDataRecordByNode(node);
                        if (record != null && record is DataRowView)
                        {
                            DataRow dataRow = ((DataRowView)record).Row;
                            AdfEntryTableId seosAdfTable = (AdfEntryTableId)((long)dataRow[colTableEntryID.FieldName]);
                            switch (seosAdfTable)
                            {
                                case AdfEntryTableId.ObjectTag:
                                    adfConfigTreeList.DeleteNode(node);
                                    adfConfigTreeList.Refresh();
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for double click in the available keys list.
        /// </summary>
        /// <param name="sender">Available keys list box</param>
        /// <param name="e">Event arguments.</param>
        private void availableKeysListBox_DoubleClick(object sender, EventArgs e)
        {
            EditSelectedUserKeyRole();
        }

        /// <summary>
        /// Event handler for edit user key button click.
        /// </summary>
        /// <param name="sender">Edit user key button</param>
        /// <param name="e">Event arguments.</param>
        private void editUserRoleButton_Click(object sender, EventArgs e)
        {
            EditSelectedUserKeyRole();
        }

        /// <summary>
        /// Returns the update object tag for a key, built from the update tag prefix and the key ID in hex.
        /// </summary>
        /// <param name="keyId">Seos key ID.</param>
        private string GetTag(SEosKeyID keyId)
        {
            // ToString("X") adds no padding, so key 3 gives DF73 and key 12 gives DF7C.
            return SEOS_UPDATE_OBJECT_TAG_PREFIX_KEYS0_15 + ((byte)keyId).ToString("X");
        }

        #region Auto generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeosAdfConfigControl));
            this.availableKeysListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.adfConfigTreeList = new DevExpress.XtraTreeList.TreeList();
            this.colID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colAction = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.actionHyperLinkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.colKeyID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colTableEntryID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.dsAdfConfig = new System.Data.DataSet();
            this.dtAdfEntry = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataColumn7 = new System.Data.DataColumn();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.addObjectTagButton = new DevExpress.XtraEditors.SimpleButton();
            this.deleteObjectTagButton = new DevExpress.XtraEditors.SimpleButton();
            this.addUserKeyRoleButton = new DevExpress.XtraEditors.SimpleButton();
            this.deleteUserRoleButton = new DevExpress.XtraEditors.SimpleButton();
            this.editUserRoleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.availableKeysListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adfConfigTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionHyperLinkEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAdfConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtAdfEntry)).BeginInit();
            this.SuspendLayout();
            // 
            // availableKeysListBox
            // 
            resources.ApplyResources(this.availableKeysListBox, "availableKeysListBox");
            this.availableKeysListBox.Name = "availableKeysListBox";
            this.availableKeysListBox.DoubleClick += new System.EventHandler(this.availableKeysListBox_DoubleClick);
            this.availableKeysListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.availableKeysListBox_MouseDown);
            this.availableKeysListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.availableKeysListBox_MouseMove);
            this.availableKeysListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.availableKeysListBox_MouseUp);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // adfConfigTreeList
            // 
            this.adfConfigTreeList.AllowDrop = true;
            resources.ApplyResources(this.adfConfigTreeList, "adfConfigTreeList");
            this.adfConfigTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colID,
            this.colName,
            this.colAction,
            this.colKeyID,
            this.colTableEntryID,
            this.colValue});
            this.adfConfigTreeList.DataSource = this.dsAdfConfig;
            this.adfConfigTreeList.Name = "adfConfigTreeList";
            this.adfConfigTreeList.PreviewFieldName = "ParentID";
            this.adfConfigTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.actionHyperLinkEdit});
            this.adfConfigTreeList.DragDrop += new System.Windows.Forms.DragEventHandler(this.accessListTreeList_DragDrop);
            this.adfConfigTreeList.DragOver += new System.Windows.Forms.DragEventHandler(this.accessListTreeList_DragOver);
            this.adfConfigTreeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.accessListTreeList_MouseDown);
            // 
            // colID
            // 
            resources.ApplyResources(this.colID, "colID");
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colName, "colName");
            // 
            // colAction
            // 
            this.colAction.AppearanceCell.Options.UseTextOptions = true;
            this.colAction.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAction.ColumnEdit = this.actionHyperLinkEdit;
            this.colAction.FieldName = "Action";
            this.colAction.Name = "colAction";
            this.colAction.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colAction, "colAction");
            // 
            // actionHyperLinkEdit
            // 
            this.actionHyperLinkEdit.Appearance.Options.UseTextOptions = true;
            this.actionHyperLinkEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.actionHyperLinkEdit, "actionHyperLinkEdit");
            this.actionHyperLinkEdit.Name = "actionHyperLinkEdit";
            this.actionHyperLinkEdit.Click += new System.EventHandler(this.actionHyperLinkEdit_Click);
            // 
            // colKeyID
            // 
            this.colKeyID.FieldName = "KeyID";
            this.colKeyID.Name = "colKeyID";
            resources.ApplyResources(this.colKeyID, "colKeyID");
            // 
            // colTableEntryID
            // 
            resources.ApplyResources(this.colTableEntryID, "colTableEntryID");
            this.colTableEntryID.FieldName = "TableEntryID";
            this.colTableEntryID.Name = "colTableEntryID";
            // 
            // colValue
            // 
            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            // 
            // dsAdfConfig
            // 
            this.dsAdfConfig.DataSetName = "AdfConfig";
            this.dsAdfConfig.Tables.AddRange(new System.Data.DataTable[] {
            this.dtAdfEntry});
            // 
            // dtAdfEntry
            // 
            this.dtAdfEntry.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn7});
            this.dtAdfEntry.TableName = "AdfEntry";
            // 
            // dataColumn1
            // 
            this.dataColumn1.Caption = "ID";
            this.dataColumn1.ColumnName = "ID";
            this.dataColumn1.DataType = typeof(long);
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "Name";
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "Value";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "ParentID";
            this.dataColumn4.DataType = typeof(long);
            // 
            // dataColumn5
            // 
            this.dataColumn5.ColumnName = "KeyID";
            this.dataColumn5.DataType = typeof(long);
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "TableEntryID";
            this.dataColumn6.DataType = typeof(long);
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "Action";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // addObjectTagButton
            // 
            resources.ApplyResources(this.addObjectTagButton, "addObjectTagButton");
            this.addObjectTagButton.Image = global::ELBETO.UniversalEncoder.SeOsUniversalPlugin.Properties.Resources.AddObject24x24;
            this.addObjectTagButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.addObjectTagButton.Name = "addObjectTagButton";
            this.addObjectTagButton.Click += new System.EventHandler(this.addObjectTagButton_Click);
            // 
            // deleteObjectTagButton
            // 
            resources.ApplyResources(this.deleteObjectTagButton, "deleteObjectTagButton");
            this.deleteObjectTagButton.Image = global::ELBETO.UniversalEncoder.SeOsUniversalPlugin.Properties.Resources.DeleteObject24x24;
            this.deleteObjectTagButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.deleteObjectTagButton.Name = "deleteObjectTagButton";
            this.deleteObjectTagButton.Click += new System.EventHandler(this.deleteObjectTagButton_Click);
            // 
            // addUserKeyRoleButton
            // 
            resources.ApplyResources(this.addUserKeyRoleButton, "addUserKeyRoleButton");
            this.addUserKeyRoleButton.Image = global::ELBETO.UniversalEncoder.SeOsUniversalPlugin.Properties.Resources.AddUserRole24x24;
            this.addUserKeyRoleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.addUserKeyRoleButton.Name = "addUserKeyRoleButton";
            this.addUserKeyRoleButton.Click += new System.EventHandler(this.addUserKeyRoleButton_Click);
            // 
            // deleteUserRoleButton
            // 
            resources.ApplyResources(this.deleteUserRoleButton, "deleteUserRoleButton");
            this.deleteUserRoleButton.Image = global::ELBETO.UniversalEncoder.SeOsUniversalPlugin.Properties.Resources.DeleteUserRole24x24;
            this.deleteUserRoleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.deleteUserRoleButton.Name = "deleteUserRoleButton";
            this.deleteUserRoleButton.Click += new System.EventHandler(this.deleteUserRoleButton_Click);
            // 
            // editUserRoleButton
            // 
            resources.ApplyResources(this.editUserRoleButton, "editUserRoleButton");
            this.editUserRoleButton.Image = global::ELBETO.UniversalEncoder.SeOsUniversalPlugin.Properties.Resources.EditUserRole24x24;
            this.editUserRoleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.editUserRoleButton.Name = "editUserRoleButton";
            this.editUserRoleButton.Click += new System.EventHandler(this.editUserRoleButton_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.editUserRoleButton);
            this.Controls.Add(this.deleteUserRoleButton);
            this.Controls.Add(this.addUserKeyRoleButton);
            this.Controls.Add(this.deleteObjectTagButton);
            this.Controls.Add(this.addObjectTagButton);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.adfConfigTreeList);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.availableKeysListBox);
            this.Name = "SeosAdfConfigControl";
            ((System.ComponentModel.ISupportInitialize)(this.availableKeysListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adfConfigTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionHyperLinkEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAdfConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtAdfEntry)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
