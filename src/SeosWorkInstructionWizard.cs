/*
 * Runs a wizard form that edits one Seos work-order instruction in place: the constructor copies
 * the instruction's key set, memory map, format and custom-data settings into the page controls,
 * and scans earlier instructions for a GDF key set and for reusable custom configurations. Changes
 * to the instruction-type and data-type radio groups go through SetCustomGroupVisibility, which
 * decides which groups are shown or enabled. On every page change,
 * wizardControl1_SelectedPageChanging first asks GetNextPage for the target page, then checks the
 * page being left and passes key sets and memory maps on to the control on the next page. Several
 * child controls share key-set instances, and _tempKeySet holds the displaced set while a previous
 * configuration is borrowed. wizardControl1_FinishClick writes the collected state back into
 * WorkInstruction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ELBETO.UniversalProgrammer.Base;
using ElbetoGlobal.Smartcard.CardEdge.SEos;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
   
    /// <summary>
    /// A form shown for one IWorkOrderInstruction. The caller must use the four-argument
    /// constructor; the parameterless one only builds the controls and leaves WorkInstruction null,
    /// which FinishClick reads.
    /// </summary>
    public class SeosWorkInstructionWizard : XtraForm
    {
        /// <summary>
        /// Hex strings that the entered ADF OID, after conversion by AdfOidInHex, must not equal.
        /// The check runs when leaving the basic setup page for custom data, and the same list is
        /// printed in the warning shown to the user.
        /// </summary>
        private static readonly List<string> INVALID_ADF_OIDS = new List<string>(new string[] { "03", "12", "2B", "63", "68" });

        private static Key NoKeySelected = new Key() {KeyLabel = Properties.Resources.NoKeySelected};

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage basicSetupWizardPage;
        private DevExpress.XtraEditors.GroupControl optionsGroupControl;
        private DevExpress.XtraEditors.CheckEdit allowOverwriteCheckEdit;
        private DevExpress.XtraEditors.GroupControl instructionTypeGroupControl;
        private DevExpress.XtraEditors.GroupControl ElbetoAccessAppGroup;
        private DevExpress.XtraEditors.PanelControl formatControlsPanel;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ListBoxControl formatSelectListBox;
        private DevExpress.XtraEditors.HyperLinkEdit addFormatHyperLink;
        private DevExpress.XtraEditors.LabelControl elbetoAccessControlAppFormatLabel;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraWizard.WizardPage formatParamDefWizardPage;
        private ELBETO.UniversalProgrammer.Core.FormatGridControl formatGridControl1;
        private DevExpress.XtraWizard.WizardPage selectKeyWizardPage;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.RadioGroup dataTypeRadioGroup;
        private DevExpress.XtraEditors.RadioGroup instructionTypeRadioGroup;
        private DevExpress.XtraEditors.GroupControl customWriteOperationGroup;
        private DevExpress.XtraWizard.WizardPage adfConfigWizardPage;
        private SeosAdfConfigControl seosAdfConfigControl1;
        private SeOsKeySetControl seosKeySetControl1;
        private DevExpress.XtraWizard.WizardPage privacyKeyConfigAppWizardPage;
        private SeosPrivacyKeyConfigControl seosPrivacyKeyConfigControl1;
        private DevExpress.XtraEditors.GroupControl adfConfigGroupControl;
        private DevExpress.XtraEditors.TextEdit adfOidTextEdit;
        private DevExpress.XtraEditors.ComboBoxEdit prevWorkInstructionComboBox;
        private DevExpress.XtraEditors.CheckEdit selectAdfConfigFromPreviousCheckEdit;
        private DevExpress.XtraEditors.CheckEdit updateDataObjectOnlyCheckEdit;
        private DevExpress.XtraEditors.CheckEdit standardModeCheckEdit;
        private DevExpress.XtraWizard.WizardPage customDataPluginWizardPage;
        private DevExpress.XtraEditors.PanelControl customControlsPanel;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit customDataPluginsComboBox;
        private DevExpress.XtraEditors.TextEdit customNameTextEdit;
        private DevExpress.XtraEditors.GroupControl readAdfConfigGroup;
        private DevExpress.XtraEditors.ComboBoxEdit customReadKeyIdComboBox;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit objTagTextEdit;
        private DevExpress.XtraEditors.ComboBoxEdit objTagComboBox;
        private DevExpress.XtraWizard.WizardPage primaryKeyRoleWizardPage;
        private UserKeyRoleControl userKeyRoleControl1;
        private DevExpress.XtraEditors.CheckEdit showAdfOidAsAsciiCheckEdit;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private SeosCustomSummaryControl seosCustomSummaryControl1;
        private DevExpress.XtraEditors.CheckEdit basicModeCheckEdit;
        private DevExpress.XtraEditors.GroupControl customKeyRollOptionsGroup;
        private DevExpress.XtraEditors.CheckEdit customRollPrivacyKeysCheckEdit;
        private DevExpress.XtraWizard.WizardPage rollPrivacyKeyWizardPage;
        private SeosPrivacyKeyConfigControl privacyKeyRollConfigControl;
        private CustomKeyComboBox customReadKeyComboBox;
        private CustomKeyComboBox singleKeyComboBox;
        private DevExpress.XtraEditors.GroupControl gdfAuthKeysetGroup;
        private DevExpress.XtraEditors.ComboBoxEdit ddlGdfAuthKeySets;
        private DevExpress.XtraEditors.HyperLinkEdit newGdfKeySetHyperlink;
        private DevExpress.XtraEditors.LabelControl labelControl8;

        /// <summary>
        /// Backing field for PrimaryObjectTag. A null or empty value here makes the property fall
        /// back to "D0".
        /// </summary>
        private string _primaryObjectTag = null;
        /// <summary>
        /// Filled only when "select ADF config from previous" is checked. It keeps the privacy
        /// control's own key set so that unchecking can put it back on the privacy and key set
        /// controls.
        /// </summary>
        private SeOsKeySet _tempKeySet = null;
        /// <summary>
        /// Becomes true only as the last step of the constructor's try block. Until then
        /// WorkInstructionConfigurationIntegrityCheck returns true without prompting, so the
        /// check-box values set during loading raise no message box. If loading throws, it stays
        /// false.
        /// </summary>
        private bool _controlLoaded = false;
        /// <summary>
        /// Designer component container; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ITechnologyPlugin TechPlugin { get; private set; }
        /// <summary>
        /// The instruction object passed in by the caller. FinishClick overwrites its fields, so
        /// edits reach the caller through this reference and not through a return value.
        /// </summary>
        public IWorkOrderInstruction WorkInstruction { get; private set; }
        /// <summary>
        /// Stored on formatGridControl1, so the format list box and the parameter grid read one
        /// shared store.
        /// </summary>
        private IFormatStore FormatStore
        {
            get { return formatGridControl1.FormatStore; }
            set { formatGridControl1.FormatStore = value; }
        }

        /// <summary>
        /// Never returns null or empty. For example, a stored value of "" or null reads back as
        /// "D0", while "D1" reads back unchanged.
        /// </summary>
        private string PrimaryObjectTag
        {
            get { return !String.IsNullOrEmpty(_primaryObjectTag) ? _primaryObjectTag : "D0"; }
            set { _primaryObjectTag = value; }
        }

        /// <summary>
        /// The value is kept in formatGridControl1 and not in a field of this form, so the getter
        /// reflects whatever the grid holds. The setter also pushes the type to the summary, ADF
        /// and key set controls. SetCustomGroupVisibility later overrides
        /// optionsGroupControl.Enabled with a stricter rule.
        /// </summary>
        public WorkInstructionType InstructionType
        {
            get { return formatGridControl1.InstructionType; }
            set
            {
                formatGridControl1.InstructionType = value;
                customWriteOperationGroup.Enabled = ElbetoAccessAppGroup.Enabled =
                    (value == WorkInstructionType.Read || value == WorkInstructionType.Write);
                
                // Reads customWriteOperationGroup.Enabled, which the previous statement has just
                // set. Keep these two statements in this order, or the stale value from the old
                // type is read.
                optionsGroupControl.Enabled = (value == WorkInstructionType.Read ||
                    value == WorkInstructionType.Write) && customWriteOperationGroup.Enabled &&
                    DataType == DataType.FormatData;

                seosCustomSummaryControl1.InstructionType = seosAdfConfigControl1.InstructionType =
                    seosKeySetControl1.InstructionType = value;
            }
        }
        /// <summary>
        /// Index 1 is CustomData. Index 0 and index 2 (read CSN only) both count as FormatData, so
        /// code that must tell the CSN-only case apart tests dataTypeRadioGroup.SelectedIndex == 2
        /// directly.
        /// </summary>
        public DataType DataType { get { return dataTypeRadioGroup.SelectedIndex == 1 ? DataType.CustomData : DataType.FormatData; } }

        /// <summary>
        /// In ASCII mode each typed character is encoded to one byte and the bytes are turned into
        /// a hex string, so an 8-character ASCII OID gives an 8-byte value. In hex mode the text is
        /// returned as typed, without padding or case change.
        /// </summary>
        public string AdfOidInHex
        {
            get
            {
                if (showAdfOidAsAsciiCheckEdit.Checked)
                {
                    return Helper.ByteArrayToHexString(Encoding.ASCII.GetBytes(adfOidTextEdit.Text));
                }
                else
                    return adfOidTextEdit.Text;

            }
        }

        /// <summary>
        /// Builds the controls, then fills the read-key-id combo. The skin is set on
        /// UserLookAndFeel.Default, the application-wide default look and feel, so it affects every
        /// DevExpress form that uses that default.
        /// </summary>
        public SeosWorkInstructionWizard()
        {
            InitializeComponent();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "Blue";

            // Adds sixteen entries for ids 0x00 to 0x0F in order, so an entry's combo index equals
            // its numeric key id. The constructor relies on this when it selects by (int) key id.
            for (int i = 0x00; i <= 0x0f; ++i)
            {
                customReadKeyIdComboBox.Properties.Items.Add(new SeosKeyIdDataGridObject((SEosKeyID)i));
            }
            // Default read key id is the entry at index 1, that is id 0x01, until a stored custom
            // key replaces it.
            customReadKeyIdComboBox.SelectedIndex = 1;
        }

        /// <summary>
        /// Loads all controls from the instruction. The whole body is inside one try: an exception
        /// is logged, the form stays partly filled, and _controlLoaded stays false. The order of
        /// the assignments matters because several of them raise change handlers that read controls
        /// filled earlier.
        /// </summary>
        public SeosWorkInstructionWizard(ITechnologyPlugin techPlugin, IList<IWorkOrderInstruction> previousWorkInstructions, 
            IWorkOrderInstruction workOrderInstruction, WorkOrderExecuteInfo executeInfo) : this()
        {
            try
            {
                this.TechPlugin = techPlugin;
                this.WorkInstruction = workOrderInstruction;
                this.FormatStore = executeInfo.FormatStore;
                // Both values come from 'as' casts. A memory map that is null gets a new empty
                // SeosMemMap, so the later reads of memMapConfig have an object to use.
                SeOsKeySet keySet = this.WorkInstruction.KeySet as SeOsKeySet;
                SeosMemMap memMapConfig = this.WorkInstruction.MemoryMapConfig != null 
                    ? this.WorkInstruction.MemoryMapConfig as SeosMemMap : new SeosMemMap();
                PrimaryObjectTag = memMapConfig.PrimaryObjectTag;

                // Lists every registered custom-data plugin and preselects the one whose PluginID
                // matches the stored instruction. If none matches, the first plugin is chosen when
                // the table is not empty.
                foreach (ICustomDataPlugin plugin in CustomDataPluginManager.CustomDataPluginTable.Values)
                {
                    this.customDataPluginsComboBox.Properties.Items.Add(plugin);
                    if (plugin.PluginID == WorkInstruction.CustomInfo.PluginID)
                        customDataPluginsComboBox.SelectedItem = plugin;
                }
                if (this.customDataPluginsComboBox.SelectedItem == null && this.customDataPluginsComboBox.Properties.Items.Count > 0)
                    this.customDataPluginsComboBox.SelectedIndex = 0;
                this.customNameTextEdit.Text = WorkInstruction.CustomInfo.FieldName;
                
                // The format list is rebuilt from the store. The stored format name is reselected
                // when it is still available; otherwise the first format is chosen.
                this.formatSelectListBox.Items.Clear();
                this.formatSelectListBox.Items.AddRange(this.FormatStore.AvailableFormats.ToArray());

                this.formatGridControl1.InstructionType = workOrderInstruction.InstructionType;
                this.formatGridControl1.PreviousWorkInstructions = previousWorkInstructions;

                this.allowOverwriteCheckEdit.Checked = this.WorkInstruction.AllowOverwriteExistingData;
                if (this.formatSelectListBox.Items.Contains(this.WorkInstruction.FormatInfo.FormatName))
                {
                    this.formatSelectListBox.SelectedItem = this.WorkInstruction.FormatInfo.FormatName;
                }
                else if (this.formatSelectListBox.Items.Count > 0)
                {
                    this.formatSelectListBox.SelectedIndex = 0;
                }

                // Walks the previous instructions from the end of the list back to the start and
                // stops at the first Seos Write or Change. For example, with [Write A, Read B,
                // Change C], C is found first and its GDFChangeKeySet becomes this key set's
                // GDFAuthKeySet. Read entries are skipped.
                for (int i = previousWorkInstructions.Count - 1; i >= 0; --i)
                {
                    if (previousWorkInstructions[i] is SeOsWorkInstruction)
                    {
                        if (previousWorkInstructions[i].InstructionType == WorkInstructionType.Write)
                        {
                            keySet.GDFAuthKeySet = (previousWorkInstructions[i].KeySet as SeOsKeySet).GDFAuthKeySet;
                            break;
                        }
                        else if (previousWorkInstructions[i].InstructionType == WorkInstructionType.Change)
                        {
                            keySet.GDFAuthKeySet = (previousWorkInstructions[i].KeySet as SeOsKeySet).GDFChangeKeySet;
                            break;
                        }
                    }
                }

                // The same keySet instance is given to the key set control, the privacy key
                // control and the roll control. Edits made through one of them are therefore
                // visible through the others until one of them receives another instance.
                this.seosKeySetControl1.KeySet = keySet;
                this.seosKeySetControl1.KeyRef = seosAdfConfigControl1.KeyRef = executeInfo.KeyRef;
                this.seosKeySetControl1.ReaderName = executeInfo.EncoderName;

                this.seosPrivacyKeyConfigControl1.AdfConfig = memMapConfig;
                this.seosPrivacyKeyConfigControl1.KeySet = keySet;
                this.seosPrivacyKeyConfigControl1.KeyRef = executeInfo.KeyRef;

                this.privacyKeyRollConfigControl.AdfConfig = memMapConfig;
                this.privacyKeyRollConfigControl.KeySet = keySet;
                this.privacyKeyRollConfigControl.KeyRef = executeInfo.KeyRef;

                // The OID text is replaced only when the stored OID is non-empty; otherwise the
                // text the designer set is kept.
                if (!string.IsNullOrEmpty(memMapConfig.AdfOid))
                {
                    this.adfOidTextEdit.Text = memMapConfig.AdfOid;
                }

                // Set after the text on purpose. Checking ASCII mode fires
                // showAdfOidAsAsciiCheckEdit_CheckedChanged, which converts the hex OID just
                // loaded into its ASCII display form.
                this.showAdfOidAsAsciiCheckEdit.Checked = memMapConfig.ShowAdfAsAscii;
                // The object tag text box is filled only for a custom-data Read; PrimaryObjectTag
                // supplies "D0" when none was stored.
                if (this.WorkInstruction.InstructionType == WorkInstructionType.Read &&
                    this.WorkInstruction.DataType == DataType.CustomData)
                {
                    this.objTagTextEdit.Text = PrimaryObjectTag;
                }

                // only look at previous instructions that may define a CUSTOM type format
                if (previousWorkInstructions != null && previousWorkInstructions.Count > 0)
                {
                    // The candidates are Seos instructions with custom data that are Read or
                    // Write. This same list is later searched for duplicate custom field names on
                    // the custom data plugin page.
                    foreach (IWorkOrderInstruction prevInstruction in previousWorkInstructions)
                    {
                        if (prevInstruction is SeOsWorkInstruction)
                        {
                            SeOsWorkInstruction prevSeosInst = prevInstruction as SeOsWorkInstruction;
                            if (prevSeosInst.DataType == DataType.CustomData &&
                                (prevSeosInst.InstructionType == WorkInstructionType.Read || 
                                 prevSeosInst.InstructionType == WorkInstructionType.Write))
                            {
                                this.prevWorkInstructionComboBox.Properties.Items.Add(prevInstruction);
                            }
                        }
                    }
                    // Selecting the first candidate raises
                    // prevWorkInstructionComboBox_SelectedIndexChanged. That handler changes
                    // nothing yet, because the "from previous" check box is still unchecked at
                    // this point.
                    if (this.prevWorkInstructionComboBox.Properties.Items.Count > 0)
                    {
                        this.prevWorkInstructionComboBox.SelectedIndex = 0;
                    }
                }

                // Both casts assume the enum values match the radio item order: Read 0, Write 1,
                // Change 2, CustomRead 3 for the instruction type, and the 0/1 index split that
                // DataType reads back. Setting an index that differs from the current one raises
                // that group's SelectedIndexChanged handler.
                this.instructionTypeRadioGroup.SelectedIndex = (int)WorkInstruction.InstructionType;
                this.dataTypeRadioGroup.SelectedIndex = (int)WorkInstruction.DataType;
                // These check edits share one radio group, so at most one of basic and update-only
                // ends up checked. Their EditValueChanging handlers run the integrity check, which
                // cannot prompt yet because _controlLoaded is still false.
                this.basicModeCheckEdit.Checked = memMapConfig.CustomWriteMode == SeosCustomWriteMode.Basic;
                this.updateDataObjectOnlyCheckEdit.Checked = memMapConfig.CustomWriteMode == SeosCustomWriteMode.UpdateOnly;
                // Must follow the filling of prevWorkInstructionComboBox. Checking this box raises
                // its CheckedChanged handler, which reads the selected previous instruction's
                // memory map.
                this.selectAdfConfigFromPreviousCheckEdit.Checked = memMapConfig.PrevWorkInstructionConfiguration;
                this.customRollPrivacyKeysCheckEdit.Checked = keySet.CustomRollPrivacyKeys;

                // With no candidate instruction, both the check box and the combo are hidden.
                this.prevWorkInstructionComboBox.Visible = this.selectAdfConfigFromPreviousCheckEdit.Visible = 
                    this.prevWorkInstructionComboBox.Properties.Items.Count > 0;

                // FormatData read only instruction is just to read the CSN so we can ignore everything else
                if (workOrderInstruction.ReadCSNOnly)
                {
                    // Forces the CSN-only item even if the stored data type said otherwise.
                    // DataType then reads FormatData, and the format group is hidden.
                    this.dataTypeRadioGroup.SelectedIndex = 2;
                }

                // One more visibility pass after all values are set, because some of the
                // assignments above do not raise a change event when the value is unchanged.
                SetCustomGroupVisibility();

                // Both key combos look keys up through the same KeyRef as the other controls.
                customReadKeyComboBox.KeyRef = singleKeyComboBox.KeyRef = executeInfo.KeyRef;
                // Restores the first stored custom key: its id selects the id combo entry (the
                // index equals the id, see the constructor loop), and its OID preselects both key
                // combos. With no custom keys, index 1 and the combos' defaults stay.
                if (this.seosPrivacyKeyConfigControl1.KeySet.CustomKeys.Count > 0)
                {
                    customReadKeyIdComboBox.SelectedIndex = (int)this.seosPrivacyKeyConfigControl1.KeySet.CustomKeys.Keys[0];
                    singleKeyComboBox.SelectedKeyOID = this.seosPrivacyKeyConfigControl1.KeySet.CustomKeys.Values[0].OID;
                    customReadKeyComboBox.SelectedKeyOID = this.seosPrivacyKeyConfigControl1.KeySet.CustomKeys.Values[0].OID;
                }

                _controlLoaded = true;
            }
            catch (Exception ex) { Logging.Instance.LogException(this, TraceEventType.Error, ex); }
        }

        /// <summary>
        /// Refills the object tag combo with each distinct put-data tag across all ADF objects. For
        /// example, put entries D0, D1 and DF70 give the items D0 and D1. If PrimaryObjectTag is
        /// "D1", D1 is selected; if it is absent, the first item is selected.
        /// </summary>
        private void PopulateObjectTagComboBox(SeosMemMap memMap)
        {
            string selectedTag = PrimaryObjectTag;
            this.objTagComboBox.Properties.Items.Clear();

            // Set object tags to those defined in the ADF config. Cannot include DF7x tags
            foreach (var objEntry in memMap.SeosAdfObjectList)
            {
                foreach (var access in objEntry.PutDataAccessList)
                {
                    if (!this.objTagComboBox.Properties.Items.Contains(access.ObjectTag) && 
                        !access.ObjectTag.StartsWith("DF7"))
                    {
                        if (selectedTag == null)
                        {
                            selectedTag = access.ObjectTag;
                        }
                        this.objTagComboBox.Properties.Items.Add(access.ObjectTag);
                    }
                }

                // This selection step runs after each ADF object, so the selection left at the end
                // reflects the tags gathered from every object.
                if (selectedTag != null && this.objTagComboBox.Properties.Items.Contains(selectedTag))
                    this.objTagComboBox.SelectedItem = selectedTag;
                else
                    this.objTagComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Derives the enabled and visible state of the groups from DataType, InstructionType and
        /// the write-mode check boxes. With custom data: Write shows the write-mode group, the tag
        /// combo and the GDF group; Read shows the tag text box and the read-key group; Change
        /// shows the key-roll group. Without custom data, only the format group is shown.
        /// </summary>
        private void SetCustomGroupVisibility()
        {
            bool isCustomData = DataType == DataType.CustomData;

            this.ElbetoAccessAppGroup.Visible = !isCustomData;
            // Radio item 3 (CustomRead) can be chosen only while the data type is custom data.
            this.instructionTypeRadioGroup.Properties.Items[3].Enabled = isCustomData;
            // Stricter than the InstructionType setter: the overwrite options are enabled only for
            // a format-data Write.
            this.optionsGroupControl.Enabled = !isCustomData && DataType == DataType.FormatData &&
                InstructionType == WorkInstructionType.Write;
            
            this.adfConfigGroupControl.Visible = isCustomData;
            this.customWriteOperationGroup.Visible = isCustomData && InstructionType == WorkInstructionType.Write;
            this.objTagComboBox.Visible = isCustomData && InstructionType == WorkInstructionType.Write;
            this.objTagTextEdit.Visible = isCustomData && InstructionType == WorkInstructionType.Read;
            this.readAdfConfigGroup.Visible = isCustomData && InstructionType == WorkInstructionType.Read;
            this.customKeyRollOptionsGroup.Visible = isCustomData && InstructionType == WorkInstructionType.Change;
            // Reusing a previous configuration is possible only when a candidate exists and
            // update-only mode is checked.
            this.selectAdfConfigFromPreviousCheckEdit.Enabled = this.prevWorkInstructionComboBox.Properties.Items.Count > 0 &&
                this.updateDataObjectOnlyCheckEdit.Checked;
            this.prevWorkInstructionComboBox.Enabled = selectAdfConfigFromPreviousCheckEdit.Checked;

            // The CSN-only data item (index 2) can be chosen only for Read, which matches the
            // instruction-type handler resetting it for Write and Change.
            this.dataTypeRadioGroup.Properties.Items[2].Enabled = InstructionType == WorkInstructionType.Read;

            // CSN-only counts as FormatData, so the earlier line showed the format group; it is
            // hidden again here.
            if (dataTypeRadioGroup.SelectedIndex == 2)
            {
                this.ElbetoAccessAppGroup.Visible = false;
            }

            this.gdfAuthKeysetGroup.Visible = isCustomData && InstructionType == WorkInstructionType.Write;
        }
        
        /// <summary>
        /// Chooses the page to show without changing any state; when no rule matches, it returns
        /// the wizard's default neighbour from the Pages order. For example, a standard custom-data
        /// Write moves forward basic → privacy keys → key roles → ADF config → custom plugin
        /// (default) → completion, and a format-data Write moves basic → format parameters
        /// (default) → select key → completion.
        /// </summary>
        private DevExpress.XtraWizard.BaseWizardPage GetNextPage(DevExpress.XtraWizard.BaseWizardPage prevWizardPage,
            DevExpress.XtraWizard.BaseWizardPage nextWizardPage, DevExpress.XtraWizard.Direction direction)
        {
            if (direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // Leaving basic setup: CustomRead goes to key selection. A custom Write goes to
                // the plugin page when reusing a previous configuration and to key selection in
                // basic mode; all other custom cases go to privacy keys. A format-data Change
                // skips format parameters.
                if (prevWizardPage == basicSetupWizardPage)
                {
                    if (InstructionType == WorkInstructionType.CustomRead)
                    {
                        return selectKeyWizardPage;
                    }
                    else if (DataType == DataType.CustomData)
                    {
                        if (InstructionType == WorkInstructionType.Write && selectAdfConfigFromPreviousCheckEdit.Checked)
                        {
                            return customDataPluginWizardPage;
                        }
                        else if (InstructionType == WorkInstructionType.Write && basicModeCheckEdit.Checked)
                        {
                            return selectKeyWizardPage;
                        }
                        else
                        {
                            return privacyKeyConfigAppWizardPage;
                        }
                    }
                    else if (DataType == DataType.FormatData && InstructionType == WorkInstructionType.Change)
                    {
                        return selectKeyWizardPage;
                    }
                }
                else if (prevWizardPage == formatParamDefWizardPage)
                {
                    return selectKeyWizardPage;
                }
                else if (prevWizardPage == privacyKeyConfigAppWizardPage)
                {
                    if (InstructionType == WorkInstructionType.Read)
                    {
                        return customDataPluginWizardPage;
                    }
                    else if (InstructionType == WorkInstructionType.Write)
                    {
                        return primaryKeyRoleWizardPage;
                    }
                    else if (InstructionType == WorkInstructionType.Change && !customRollPrivacyKeysCheckEdit.Checked)
                    {
                        return selectKeyWizardPage;
                    }
                }
                else if (prevWizardPage == rollPrivacyKeyWizardPage)
                {
                    return selectKeyWizardPage;
                }
                else if (prevWizardPage == primaryKeyRoleWizardPage)
                {
                    if (InstructionType == WorkInstructionType.Write)
                    {
                        return adfConfigWizardPage;
                    }
                }
                else if (prevWizardPage == selectKeyWizardPage)
                {
                    if (DataType == DataType.CustomData)
                    {
                        if (InstructionType == WorkInstructionType.Write && basicModeCheckEdit.Checked)
                        {
                            return customDataPluginWizardPage;
                        }
                        else if (InstructionType == WorkInstructionType.Change || InstructionType == WorkInstructionType.CustomRead)
                        {
                            return completionWizardPage1;
                        }
                    }
                    else
                    {
                        return completionWizardPage1;
                    }
                }
            }
            else // BACKWARD
            {
                if (prevWizardPage == formatParamDefWizardPage)
                {
                    if (InstructionType == WorkInstructionType.Change || DataType == DataType.CustomData)
                    {
                        return basicSetupWizardPage;
                    }
                }
                else if (prevWizardPage == privacyKeyConfigAppWizardPage)
                {
                    if (DataType == DataType.FormatData)
                    {
                        return InstructionType == WorkInstructionType.Change ? basicSetupWizardPage :
                            formatParamDefWizardPage;
                    }
                    else
                        return basicSetupWizardPage;
                }
                else if (prevWizardPage == primaryKeyRoleWizardPage)
                {
                    return privacyKeyConfigAppWizardPage;
                }
                else if (prevWizardPage == selectKeyWizardPage)
                {
                    if (DataType == DataType.FormatData)
                    {
                        return InstructionType == WorkInstructionType.Change ? basicSetupWizardPage :
                            formatParamDefWizardPage;
                    }
                    else if (InstructionType == WorkInstructionType.Write)
                    {
                        // A custom Write reached key selection directly from basic setup in basic
                        // mode; otherwise it came from the key role page.
                        return basicModeCheckEdit.Checked ? basicSetupWizardPage : primaryKeyRoleWizardPage;
                    }
                    else if (InstructionType == WorkInstructionType.Change)
                    {
                        // A custom Change reached key selection either from the roll page or
                        // directly from privacy keys, depending on the roll option.
                        return customRollPrivacyKeysCheckEdit.Checked ? rollPrivacyKeyWizardPage : privacyKeyConfigAppWizardPage;
                    }
                    else if (InstructionType == WorkInstructionType.CustomRead)
                    {
                        return basicSetupWizardPage;
                    }
                }
                else if (prevWizardPage == adfConfigWizardPage)
                {
                    if (InstructionType == WorkInstructionType.Write)
                    {
                        return primaryKeyRoleWizardPage;
                    }
                }
                else if (prevWizardPage == customDataPluginWizardPage)
                {
                    if (InstructionType == WorkInstructionType.Read)
                    {
                        return privacyKeyConfigAppWizardPage;
                    }
                    else if (InstructionType == WorkInstructionType.Write)
                    {
                        if (selectAdfConfigFromPreviousCheckEdit.Checked)
                        {
                            return basicSetupWizardPage;
                        }
                        else if (basicModeCheckEdit.Checked)
                        {
                            return selectKeyWizardPage;
                        }
                    }
                }
                else if (prevWizardPage == completionWizardPage1)
                {
                    // These cases reached completion from key selection. Other custom cases came
                    // from the plugin page, which is the default previous page.
                    if (DataType == DataType.FormatData || InstructionType == WorkInstructionType.CustomRead ||
                        InstructionType == WorkInstructionType.Change)
                    {
                        return selectKeyWizardPage;
                    }
                }
            }

            return nextWizardPage;
        }

        /// <summary>
        /// Builds the memory map for an update-only write that reuses a previous instruction. It
        /// works on the object returned by Clone, marks it as coming from a previous configuration,
        /// and sets the write mode (UpdateOnly, then Basic, else Standard). The primary tag is
        /// taken from the tag combo, not from objectTag.
        /// </summary>
        private SeosMemMap CopyMemMapFromPreviousWorkInstsruction(SeosMemMap prevMemMap, string objectTag)
        {
            SeosMemMap memMap = prevMemMap.Clone() as SeosMemMap;
            memMap.PrevWorkInstructionConfiguration = true;
            memMap.CustomWriteMode = updateDataObjectOnlyCheckEdit.Checked ? SeosCustomWriteMode.UpdateOnly :
                        basicModeCheckEdit.Checked ? SeosCustomWriteMode.Basic : SeosCustomWriteMode.Standard;

            memMap.PrimaryObjectTag = this.objTagComboBox.SelectedItem as string;

            // remove Put Data Access Entries if other Object Tags were selected other than the one specified here
            if (this.updateDataObjectOnlyCheckEdit.Checked && !string.IsNullOrEmpty(objectTag))
            {
                // Keeps only the entries whose tag equals objectTag, in both the get and put
                // lists. The loops run backwards so RemoveAt does not skip the entry that moves
                // into the freed slot. For example, with objectTag "D1", put entries [D0, D1,
                // DF70] become [D1].
                foreach (var obj in memMap.SeosAdfObjectList)
                {
                    for (int i = obj.GetDataAccessList.Count - 1; i >= 0; --i)
                    {
                        if (obj.GetDataAccessList[i].ObjectTag != objectTag)
                            obj.GetDataAccessList.RemoveAt(i);
                    }
                    for (int i = obj.PutDataAccessList.Count - 1; i >= 0; --i)
                    {
                        if (obj.PutDataAccessList[i].ObjectTag != objectTag)
                            obj.PutDataAccessList.RemoveAt(i);
                    }
                }
            }

            return memMap;
        }

        /// <summary>
        /// Detects possible errors where the configuration for ADF requires having privacy keys defined.
        /// </summary>
        private bool WorkInstructionConfigurationIntegrityCheck()
        {
            if (this._controlLoaded && (this.seosPrivacyKeyConfigControl1.KeySet.CustomKeys.Count > 0 || 
                this.seosPrivacyKeyConfigControl1.AdfConfig.SeosAdfObjectList.Count > 0))
            {
                // ADF configuration is not empty but no keys are set to use. Prompt the user for corrective action.
                if (XtraMessageBox.Show(this.ParentForm, Properties.Resources.CustomADFIntegrityCheckOverrideWarning, 
                    Properties.Resources.Warning, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // reset any ADF privacy keys that were setup
                    this.seosKeySetControl1.KeySet = this.seosPrivacyKeyConfigControl1.KeySet =
                        this.seosAdfConfigControl1.KeySet = new SeOsKeySet();
                    this.seosPrivacyKeyConfigControl1.AdfConfig = this.seosAdfConfigControl1.MemMapConfig = new SeosMemMap();
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the GDF auth key set combo only once, while it is still empty, from the
        /// configuration list that KeyRef returns. "Standard" is moved to the front, so
        /// ["A","Standard","B"] gives Standard, A, B. Each name becomes a SeosKey of type KeySet.
        /// The current GDFAuthKeySet is selected only when the combo's Contains finds it.
        /// </summary>
        private void LoadGdfKeySets()
        {
            if (ddlGdfAuthKeySets.Properties.Items.Count == 0)
            {
                List<string> authKeySets = seosAdfConfigControl1.KeyRef.GetConfiguration("SEOS_GDF_ENCRYPTION_PRIVACY_KEY");
                
                if (authKeySets != null && authKeySets.Count > 0)
                {
                    if (authKeySets.Contains("Standard"))
                    {
                        authKeySets.Remove("Standard");
                        authKeySets.Insert(0, "Standard");
                    }

                    foreach (string key in authKeySets)
                    {
                        SeosKey keySet = new SeosKey {Name = key, KeyType = KeyType.KeySet};
                        ddlGdfAuthKeySets.Properties.Items.Add(keySet);
                    }

                    if (seosPrivacyKeyConfigControl1.KeySet.GDFAuthKeySet != null &&
                        ddlGdfAuthKeySets.Properties.Items.Contains(seosPrivacyKeyConfigControl1.KeySet.GDFAuthKeySet))
                    {
                        ddlGdfAuthKeySets.SelectedItem = seosPrivacyKeyConfigControl1.KeySet.GDFAuthKeySet;
                    }
                }
            }
        }

        /// <summary>
        /// For example, "ABC" becomes "0ABC", so the tag always holds whole bytes.
        /// </summary>
        private void objTagTextEdit_Leave(object sender, EventArgs e)
        {
            // pad left with zero if the object tag length is not even length
            if (objTagTextEdit.Text.Length % 2 != 0)
            {
                objTagTextEdit.Text = objTagTextEdit.Text.Insert(0, "0");
            }
        }

        /// <summary>
        /// Only in hex mode; in ASCII mode each character is already one byte. For example, "12345"
        /// becomes "012345".
        /// </summary>
        private void adfOidTextEdit_Leave(object sender, EventArgs e)
        {
            // pad left with zero if the Adf OID length is not even length
            if (!showAdfOidAsAsciiCheckEdit.Checked && adfOidTextEdit.Text.Length % 2 != 0)
            {
                adfOidTextEdit.Text = adfOidTextEdit.Text.Insert(0, "0");
            }
        }

        /// <summary>
        /// Maps the radio index to the instruction type; any index other than 0, 1 or 2 is
        /// CustomRead. Write and Change move the CSN-only data choice back to index 0, which raises
        /// the data-type handler. The type is assigned before that, so the data-type handler
        /// already sees the new type.
        /// </summary>
        private void instructionTypeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (instructionTypeRadioGroup.SelectedIndex)
            {
                case 0:
                    InstructionType = WorkInstructionType.Read;
                    break;
                case 1:
                    InstructionType = WorkInstructionType.Write;
                    if (dataTypeRadioGroup.SelectedIndex == 2)
                        dataTypeRadioGroup.SelectedIndex = 0;
                    break;
                case 2:
                    InstructionType = WorkInstructionType.Change;
                    if (dataTypeRadioGroup.SelectedIndex == 2)
                        dataTypeRadioGroup.SelectedIndex = 0;
                    break;
                default:
                    InstructionType = WorkInstructionType.CustomRead;
                    break;
            }
            SetCustomGroupVisibility();
        }

        /// <summary>
        /// GetNextPage chooses the target first. The checks that follow may cancel, which keeps the
        /// current page, or redirect, as CSN-only does. On forward moves they also pass the state
        /// edited on the page being left to the control on the next page.
        /// </summary>
        private void wizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            e.Page = GetNextPage(e.PrevPage, e.Page, e.Direction);

            if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                if (e.PrevPage == basicSetupWizardPage)
                {
                    // The OID must be at least 8 bytes: 8 characters in ASCII mode or 16 hex
                    // digits in hex mode. For example, the ASCII text "ABCDEFG" (7 characters) is
                    // rejected. Text shown in red returns to black through
                    // adfOidTextEdit_EditValueChanged once the user edits it.
                    if (DataType == DataType.CustomData)
                    {
                        if (adfOidTextEdit.Text.Length == 0)
                        {
                            this.adfOidTextEdit.ForeColor = Color.Red;
                            XtraMessageBox.Show(Properties.Resources.AdfOidNotSpecifiedWarning,
                                Properties.Resources.AdfOidNotSpecifiedCaption);
                            e.Cancel = true;
                        }
                        else if (adfOidTextEdit.Text.Length < 8 && showAdfOidAsAsciiCheckEdit.Checked)
                        {
                            this.adfOidTextEdit.ForeColor = Color.Red;
                            XtraMessageBox.Show(string.Format(Properties.Resources.AdfOidTooShortWarning, 8),
                                Properties.Resources.AdfOidNotSpecifiedCaption);
                            e.Cancel = true;
                        }
                        else if (adfOidTextEdit.Text.Length < 16 && !showAdfOidAsAsciiCheckEdit.Checked)
                        {
                            this.adfOidTextEdit.ForeColor = Color.Red;
                            XtraMessageBox.Show(string.Format(Properties.Resources.AdfOidTooShortWarning, 16),
                                Properties.Resources.AdfOidNotSpecifiedCaption);
                            e.Cancel = true;
                        }
                        else
                        {
                            // For CustomRead, the text as typed is compared with the OID that
                            // OIDFinder returns for the "Standard" ADF application key, and a
                            // match stops the move.
                            if (InstructionType == WorkInstructionType.CustomRead)
                            {
                                // ensure we are not overwriting the SEOS Standard ADF, cannot do that
                                string standardSeosAdfOid = WorkOrderInstruction.OIDFinder(this.seosKeySetControl1.KeyRef, "Standard", 
                                    ElbetoGlobal.Smartcard.Reader.Artemis.Configuration.KeyIdentifier.ApplicationKey);
                                if (adfOidTextEdit.Text == standardSeosAdfOid)
                                {
                                    this.adfOidTextEdit.ForeColor = Color.Red;
                                    XtraMessageBox.Show(Properties.Resources.ErrorDeletingSeosStandardADF,
                                        Properties.Resources.InvalidAdfSpecifiedCaption);
                                    e.Cancel = true;
                                    return;
                                }
                            }

                            // The message lists every entry of the invalid list. A single-byte
                            // entry whose value is above 0x20 is also shown as its ASCII character
                            // in quotes.
                            if (INVALID_ADF_OIDS.Contains(AdfOidInHex))
                            {
                                StringBuilder sb = new StringBuilder(Properties.Resources.InvalidAdfSpecifiedWarning);
                                foreach (string invalidOid in INVALID_ADF_OIDS)
                                {
                                    byte[] oid = Helper.HexStringToByteArray(invalidOid);
                                    if (oid.Length == 1 && oid[0] > 0X20)
                                    {
                                        sb.AppendLine(invalidOid + " '" + Encoding.ASCII.GetString(oid) + "'");
                                    }
                                    else
                                    {
                                        sb.AppendLine(invalidOid);
                                    }
                                }
                                this.adfOidTextEdit.ForeColor = Color.Red;
                                XtraMessageBox.Show(sb.ToString(),
                                    Properties.Resources.AdfOidNotSpecifiedCaption);
                                e.Cancel = true;
                            }
                            else
                            {
                                // The privacy control is reinitialised each time basic setup is
                                // left forward, before the Write or Read setup below.
                                seosPrivacyKeyConfigControl1.Initialize();

                                if (this.InstructionType == WorkInstructionType.Write)
                                {
                                    // Basic mode needs no privacy or role pages, so a complete
                                    // configuration is built here from one chosen key OID. ADF
                                    // privacy encryption and MAC keys use id Key00, and a custom
                                    // admin key uses Key01. A single ADF object grants get access
                                    // to D0 and put access to D0, DF70 and DF71, all gated by
                                    // Key01.
                                    if (this.basicModeCheckEdit.Checked)
                                    {
                                        if (this.singleKeyComboBox.SelectedKeyOID == String.Empty)
                                        {
                                            XtraMessageBox.Show(Properties.Resources.BasicModeKeyNotSpecifiedWarning, 
                                                Properties.Resources.Warning);
                                            e.Cancel = true;
                                            return;
                                        }

                                        string keyOid = singleKeyComboBox.SelectedKeyOID;
                                        SeosMemMap memMap = new SeosMemMap()
                                        {
                                            AdfOid = this.AdfOidInHex,
                                            ShowAdfAsAscii = showAdfOidAsAsciiCheckEdit.Checked,
                                            PrimaryObjectTag = "D0",
                                            CustomWriteMode = SeosCustomWriteMode.Basic,
                                        };
                                        SeOsKeySet keySet = new SeOsKeySet();
                                        keySet.ADFPrivacyEncryptionKey =
                                            new SeosKey()
                                            {
                                                Name = Properties.Resources.AdfPrivacyEncKey, OID = keyOid,
                                                KeyFlags = 
                                                    SEosKeyFlags.KeyIdSpecified | 
                                                    SEosKeyFlags.PrimaryKey | 
                                                    SEosKeyFlags.ReadKey |
                                                    SEosKeyFlags.UpdateKey,
                                                KeyID = SEosKeyID.Key00,
                                            };
                                        keySet.ADFMacKey =
                                             new SeosKey()
                                             {
                                                 Name = Properties.Resources.AdfPrivacyMacKey, OID = keyOid,
                                                 KeyFlags =
                                                 SEosKeyFlags.KeyIdSpecified |
                                                 SEosKeyFlags.PrimaryKey |
                                                 SEosKeyFlags.ReadKey |
                                                 SEosKeyFlags.UpdateKey,
                                                 KeyID = SEosKeyID.Key00,
                                             };
                                        keySet.CustomKeys.Add(SEosKeyID.Key01, 
                                            new SeosKey()
                                            {
                                                OID = keyOid,
                                                IsReadKey = true,
                                                IsPrimaryKey = true,
                                                IsUpdateKey = true,
                                                IsWriteKey = true,
                                                KeyFlags = 
                                                    SEosKeyFlags.KeyIdSpecified | 
                                                    SEosKeyFlags.ReadKey | 
                                                    SEosKeyFlags.PrimaryKey,
                                                KeyID = SEosKeyID.Key01,
                                                Name = Properties.Resources.Admin,
                                            });

                                        // A new list holding exactly one ADF object, which the
                                        // following lines reach by index 0.
                                        memMap.SeosAdfObjectList = new List<SeosAdfObject>(new SeosAdfObject[] { new SeosAdfObject() });
                                        
                                        memMap.SeosAdfObjectList[0].GetDataAccessList.Add(
                                            new SeosAdfEntry()
                                            {
                                                Name = Properties.Resources.Admin, ObjectTag = "D0", ReferenceQualifiers = new List<byte>(new byte[]{(byte)SEosKeyID.Key01})
                                            });
                                        
                                        memMap.SeosAdfObjectList[0].PutDataAccessList.Add(
                                            new SeosAdfEntry()
                                            {
                                                Name = Properties.Resources.Admin, ObjectTag = "D0", ReferenceQualifiers = new List<byte>(new byte[]{(byte)SEosKeyID.Key01})
                                            });

                                        // Although DF70 and DF71 receive put access,
                                        // PopulateObjectTagComboBox leaves them out, so D0 is the
                                        // only tag offered in basic mode.
                                        memMap.SeosAdfObjectList[0].PutDataAccessList.Add(
                                            new SeosAdfEntry()
                                            {
                                                Name = Properties.Resources.Admin, ObjectTag = "DF70", ReferenceQualifiers = new List<byte>(new byte[] { (byte)SEosKeyID.Key01 })
                                            });

                                        memMap.SeosAdfObjectList[0].PutDataAccessList.Add(
                                            new SeosAdfEntry()
                                            {
                                                Name = Properties.Resources.Admin,
                                                ObjectTag = "DF71",
                                                ReferenceQualifiers = new List<byte>(new byte[] { (byte)SEosKeyID.Key01 })
                                            });

                                        // One chained assignment, so the privacy and ADF controls
                                        // hold the same key set instance.
                                        this.seosPrivacyKeyConfigControl1.KeySet = this.seosAdfConfigControl1.KeySet = keySet;
                                        this.seosAdfConfigControl1.MemMapConfig = memMap;
                                        PopulateObjectTagComboBox(memMap);
                                        seosCustomSummaryControl1.Initialize(seosPrivacyKeyConfigControl1.KeyRef, keySet, memMap);
                                    }

                                    // Runs for every Write mode, not only basic. Because the three
                                    // mode check boxes form one radio group, at most one of them
                                    // is checked.
                                    this.seosAdfConfigControl1.AdfOid = AdfOidInHex;
                                    this.seosAdfConfigControl1.ShowAdfOidAsAscii = showAdfOidAsAsciiCheckEdit.Checked;
                                    this.seosAdfConfigControl1.CustomWriteMode = basicModeCheckEdit.Checked ? SeosCustomWriteMode.Basic :
                                        updateDataObjectOnlyCheckEdit.Checked ? SeosCustomWriteMode.UpdateOnly :
                                        SeosCustomWriteMode.Standard;
                                }
                                else if (this.InstructionType == WorkInstructionType.Read)
                                {
                                    // A custom Read goes to the privacy page next; the summary
                                    // starts from the privacy control's current state.
                                    seosCustomSummaryControl1.Initialize(seosPrivacyKeyConfigControl1.KeyRef,
                                        seosPrivacyKeyConfigControl1.KeySet, seosPrivacyKeyConfigControl1.AdfConfig);
                                }
                            }
                        }
                    }
                    else // Format Data
                    {
                        // CSN-only skips everything else and goes straight to completion,
                        // overriding GetNextPage.
                        if (dataTypeRadioGroup.SelectedIndex == 2) // read CSN only
                        {
                            e.Page = this.completionWizardPage1;
                        }
                        else
                        {
                            formatParamDefWizardPage.DescriptionText =
                                InstructionType == WorkInstructionType.Read ? Properties.Resources.ReadOnlyFormatWizardDescription : Properties.Resources.DefineFormatParameterSpecifics;

                            // If the selected name equals the stored instruction's format, the
                            // stored FormatInfo is reused, which keeps its parameter values. No
                            // selection cancels the move. Any other name builds a new Format from
                            // the store's field info for that name.
                            if (this.WorkInstruction.FormatInfo != null && this.WorkInstruction.FormatInfo.FormatName ==
                                this.formatSelectListBox.SelectedItem as string)
                            {
                                this.formatGridControl1.SetSelectedFormat(this.WorkInstruction.FormatInfo);
                            }
                            else if (string.IsNullOrEmpty(this.formatSelectListBox.SelectedItem as string))
                            {
                                XtraMessageBox.Show(Properties.Resources.NoFormatSelectedWarning,
                                    Properties.Resources.NoFormatSelectedCaption);
                                e.Cancel = true;
                            }
                            else
                            {
                                string creds = string.Empty;
                                string formatName = this.formatSelectListBox.SelectedItem as string;
                                this.formatGridControl1.SetSelectedFormat(
                                    new ELBETO.PACSFormat.Format(formatName, FormatStore.GetFormatFieldInfo(formatName, out creds)));
                            }
                        }
                    }
                }
                else if (e.PrevPage == formatParamDefWizardPage)
                {
                    string message;
                    // The grid reports any problem as a message, which is shown while the wizard
                    // stays on the page.
                    if (!this.formatGridControl1.ValidateSelectedFormatParameters(out message))
                    {
                        XtraMessageBox.Show(message, Properties.Resources.InvalidAction,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        e.Cancel = true;
                    }
                }
                else if (e.PrevPage == privacyKeyConfigAppWizardPage)
                {
                    // A valid configuration is applied with UpdateKeysAndAdfConfiguration, then
                    // handed on: Write goes to the role control. Read or Change goes to the roll
                    // control when rolling is checked, otherwise to the key set control, whose key
                    // set FinishClick later reads.
                    if (seosPrivacyKeyConfigControl1.ValidateConfiguration())
                    {
                        seosPrivacyKeyConfigControl1.UpdateKeysAndAdfConfiguration();

                        if (InstructionType == WorkInstructionType.Write)
                        {
                            userKeyRoleControl1.Initialize(this.seosPrivacyKeyConfigControl1.KeyRef,
                                this.seosPrivacyKeyConfigControl1.KeySet, this.seosPrivacyKeyConfigControl1.AdfConfig);
                        }
                        else
                        {
                            if (customRollPrivacyKeysCheckEdit.Checked)
                            {
                                this.privacyKeyRollConfigControl.KeySet = this.seosPrivacyKeyConfigControl1.KeySet;
                                this.privacyKeyRollConfigControl.Initialize();
                            }
                            else
                            {
                                this.seosKeySetControl1.KeySet = this.seosPrivacyKeyConfigControl1.KeySet;
                            }
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else if (e.PrevPage == rollPrivacyKeyWizardPage)
                {
                    // Applies the rolled keys, then gives that key set to the key selection page.
                    this.privacyKeyRollConfigControl.UpdateKeysAndAdfConfiguration();
                    this.seosKeySetControl1.KeySet = this.privacyKeyRollConfigControl.KeySet;
                }
                else if (e.PrevPage == primaryKeyRoleWizardPage)
                {
                    if (InstructionType == WorkInstructionType.Write)
                    {
                        // The ADF config page starts from the key set and memory map that the role
                        // control built.
                        if (userKeyRoleControl1.ValidateConfiguration())
                        {
                            seosAdfConfigControl1.KeySet = userKeyRoleControl1.SeosKeySet;
                            seosAdfConfigControl1.MemMapConfig = userKeyRoleControl1.MemMap;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                }
                else if (e.PrevPage == selectKeyWizardPage)
                {
                    if (DataType == DataType.CustomData)
                    {
                        if (InstructionType == WorkInstructionType.Change)
                        {
                            // Only a custom Change checks its keys here; other data and
                            // instruction types leave key selection without this check.
                            if (!seosKeySetControl1.ValidateKeys())
                            {
                                e.Cancel = true;
                            }
                        }
                    }
                }
                else if (e.PrevPage == adfConfigWizardPage)
                {
                    if (DataType == DataType.CustomData)
                    {
                        if (InstructionType == WorkInstructionType.Write)
                        {
                            // A verified ADF config feeds the summary and refreshes the tag combo
                            // from the memory map just verified.
                            if (!this.seosAdfConfigControl1.VerifyConfiguration())
                            {
                                e.Cancel = true;
                            }
                            else
                            {
                                this.seosCustomSummaryControl1.Initialize(this.seosAdfConfigControl1.KeyRef,
                                    this.seosAdfConfigControl1.KeySet, this.seosAdfConfigControl1.MemMapConfig);
                                PopulateObjectTagComboBox(this.seosAdfConfigControl1.MemMapConfig);
                            }
                        }
                    }
                }
                else if (e.PrevPage == customDataPluginWizardPage)
                {
                    // Rejects a custom field name already used by a candidate previous
                    // instruction; the comparison is an exact string match. For example, a second
                    // "Badge" is refused, while "badge" passes.
                    foreach (IWorkOrderInstruction prevWorkInst in this.prevWorkInstructionComboBox.Properties.Items)
                    {
                        if (prevWorkInst.DataType == DataType.CustomData && 
                            prevWorkInst.CustomInfo.FieldName == this.customNameTextEdit.Text)
                        {
                            XtraMessageBox.Show(string.Format(Properties.Resources.CustomDataField_0_NameInUse, 
                                this.customNameTextEdit.Text), Properties.Resources.Warning);
                            e.Cancel = true;
                            return;
                        }
                    }

                    // Reuse of a previous configuration: the ADF control takes that instruction's
                    // key set and a copy of its memory map filtered to the chosen tag, and the
                    // summary is rebuilt from them.
                    if (this.updateDataObjectOnlyCheckEdit.Checked && this.selectAdfConfigFromPreviousCheckEdit.Checked)
                    {
                        SeOsWorkInstruction prevInst = this.prevWorkInstructionComboBox.SelectedItem as SeOsWorkInstruction;
                        seosAdfConfigControl1.KeySet = prevInst.KeySet as SeOsKeySet;
                        seosAdfConfigControl1.PrevWorkInstructionConfiguration = true;
                        seosAdfConfigControl1.MemMapConfig = CopyMemMapFromPreviousWorkInstsruction(
                            prevInst.MemoryMapConfig as SeosMemMap, this.objTagComboBox.SelectedItem as string);
                        seosCustomSummaryControl1.Initialize(seosPrivacyKeyConfigControl1.KeyRef,
                            seosAdfConfigControl1.KeySet, seosAdfConfigControl1.MemMapConfig);
                    }
                }
            }
            else // BACKWARD 
            {
                // CSN-only returns directly to basic setup, mirroring the forward jump.
                if (e.PrevPage == completionWizardPage1 && dataTypeRadioGroup.SelectedIndex == 2)
                {
                    e.Page = this.basicSetupWizardPage;
                }
                else if (e.PrevPage == adfConfigWizardPage)
                {
                    // Going back from ADF config rebuilds the role control from the ADF control's
                    // current state, so edits made there stay visible.
                    userKeyRoleControl1.Initialize(seosPrivacyKeyConfigControl1.KeyRef, seosAdfConfigControl1.KeySet,
                        seosAdfConfigControl1.MemMapConfig);
                }
                else if (e.PrevPage == selectKeyWizardPage)
                {
                    // Returns the key set to whichever control fed key selection: the roll page
                    // when rolling is checked, otherwise the privacy page.
                    if (customRollPrivacyKeysCheckEdit.Checked)
                    {
                        this.privacyKeyRollConfigControl.KeySet = this.seosKeySetControl1.KeySet as SeOsKeySet;
                    }
                    else
                        this.seosPrivacyKeyConfigControl1.KeySet = this.seosKeySetControl1.KeySet as SeOsKeySet;
                }
                else if (e.PrevPage == primaryKeyRoleWizardPage)
                {
                    // Going back to the privacy page carries over the key set and memory map the
                    // role control built.
                    this.seosPrivacyKeyConfigControl1.KeySet = this.userKeyRoleControl1.SeosKeySet;
                    this.seosPrivacyKeyConfigControl1.AdfConfig = this.userKeyRoleControl1.MemMap;
                }
                else if (e.PrevPage == rollPrivacyKeyWizardPage)
                {
                    this.seosPrivacyKeyConfigControl1.KeySet = this.privacyKeyRollConfigControl.KeySet;
                }
            }
        }

        /// <summary>
        /// Copies the final state into WorkInstruction and never cancels. The plugin id is 0 for
        /// format data or when no plugin is selected. PIN entry is always turned off, and
        /// ReadCSNOnly follows the CSN-only radio item.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.WorkInstruction.FormatInfo = formatGridControl1.SelectedFormat;
            this.WorkInstruction.InstructionType = InstructionType;
            this.WorkInstruction.CredentialType = CredentialType.ELBETO_ACCESS;
            this.WorkInstruction.DataType = DataType;
            this.WorkInstruction.CustomInfo = new CustomDataInfo(customNameTextEdit.Text, DataType == DataType.FormatData ? 0 :
                customDataPluginsComboBox.SelectedItem == null ? 0 : (customDataPluginsComboBox.SelectedItem as ICustomDataPlugin).PluginID,
                DBNull.Value);
            this.WorkInstruction.AllowOverwriteExistingData = allowOverwriteCheckEdit.Checked;
            this.WorkInstruction.SupportsPINEntry = false;
            this.WorkInstruction.ReadCSNOnly = dataTypeRadioGroup.SelectedIndex == 2;

            // readcustom
            if (InstructionType == WorkInstructionType.Read && DataType == DataType.CustomData)
            {
                // For a custom Read, this key set is the privacy control's set, passed on when the
                // privacy page was left. Its custom keys are replaced by one entry built from the
                // chosen id and OID, which changes that shared instance.
                SeOsKeySet customReadKeySet =  this.seosKeySetControl1.KeySet as SeOsKeySet;
                SEosKeyID keyId = (customReadKeyIdComboBox.SelectedItem as SeosKeyIdDataGridObject).KeyID;
                customReadKeySet.CustomKeys.Clear();
                customReadKeySet.CustomKeys.Add(keyId, new SeosKey() {KeyID = keyId, OID = this.customReadKeyComboBox.SelectedKeyOID});
                this.WorkInstruction.KeySet = customReadKeySet;

                // One ADF object with a single get entry for the typed tag, gated by the chosen
                // key id. For example, id 0x03 and tag "D1" give ReferenceQualifiers [3].
                SeosMemMap memMap = new SeosMemMap() { AdfOid = AdfOidInHex, PrimaryObjectTag = objTagTextEdit.Text,
                    ShowAdfAsAscii = showAdfOidAsAsciiCheckEdit.Checked };

                SeosAdfEntry adfEntry = new SeosAdfEntry() { Name = "Read Data Access List", ObjectTag = objTagTextEdit.Text, 
                    ReferenceQualifiers = new List<byte> { (byte)keyId } };

                memMap.SeosAdfObjectList.Add(new SeosAdfObject(){ GetDataAccessList = new List<SeosAdfEntry>(new SeosAdfEntry[]{adfEntry})});
                WorkInstruction.MemoryMapConfig = memMap;
            }
            else
            {
                // A custom Write takes its key set from the ADF control; every other case takes it
                // from the key set control.
                SeOsKeySet seosKeySet = (DataType == DataType.CustomData && InstructionType == WorkInstructionType.Write) 
                    ? seosAdfConfigControl1.KeySet : (SeOsKeySet)seosKeySetControl1.KeySet;

                if (DataType == DataType.CustomData && InstructionType == WorkInstructionType.Write)
                {
                    // Basic mode copies the GDF auth key set that the constructor found in earlier
                    // instructions. Otherwise the combo's selection is used, which is null when
                    // nothing is selected.
                    seosKeySet.GDFAuthKeySet = basicModeCheckEdit.Checked ? 
                        (seosKeySetControl1.KeySet as SeOsKeySet).GDFAuthKeySet : this.ddlGdfAuthKeySets.SelectedItem as SeosKey;
                }

                this.WorkInstruction.KeySet = seosKeySet;

                // Format data and custom Write take the ADF control's memory map, or a freshly
                // filtered copy when an update-only write reuses a previous instruction. The
                // remaining custom types, Change and CustomRead, get a new memory map holding only
                // the OID and the ASCII flag.
                this.WorkInstruction.MemoryMapConfig = 
                    DataType != DataType.CustomData || InstructionType == WorkInstructionType.Write ? 
                    (updateDataObjectOnlyCheckEdit.Checked && selectAdfConfigFromPreviousCheckEdit.Checked) ?
                    CopyMemMapFromPreviousWorkInstsruction(
                        (prevWorkInstructionComboBox.SelectedItem as SeOsWorkInstruction).MemoryMapConfig as SeosMemMap,
                        objTagComboBox.SelectedItem as string) : 
                    seosAdfConfigControl1.MemMapConfig :
                    new SeosMemMap() { AdfOid = AdfOidInHex, ShowAdfAsAscii = showAdfOidAsAsciiCheckEdit.Checked };

                // Custom Write takes its primary tag from the tag combo, so no selection stores
                // null.
                if (DataType == DataType.CustomData && InstructionType == WorkInstructionType.Write)
                {
                    ((SeosMemMap)WorkInstruction.MemoryMapConfig).PrimaryObjectTag = this.objTagComboBox.SelectedItem as string;
                }
            }
        }

        /// <summary>
        /// After the store's install dialog, the list is rebuilt from AvailableFormats so that
        /// newly installed formats appear.
        /// </summary>
        private void addFormatHyperLink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            FormatStore.SelectAndInstallFormatFile(this);
            this.formatSelectListBox.Items.Clear();
            this.formatSelectListBox.Items.AddRange(this.FormatStore.AvailableFormats.ToArray());
        }

        /// <summary>
        /// Passes the new data type to the summary and key set controls before recalculating
        /// visibility. Custom data gets a default field name when the field is empty and loads the
        /// GDF key sets; LoadGdfKeySets does its work only the first time.
        /// </summary>
        private void dataTypeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isCustomData = DataType == DataType.CustomData;

            this.seosCustomSummaryControl1.DataType = DataType;
            this.seosKeySetControl1.DataType = DataType;
            SetCustomGroupVisibility();

            if (isCustomData)
            {
                if (customNameTextEdit.Text.Length == 0)
                {
                    customNameTextEdit.Text = Properties.Resources.CustomDataDefaultName;
                }
                LoadGdfKeySets();
            }
        }

        /// <summary>
        /// Checking borrows the selected previous instruction: its OID is shown, and its key set
        /// goes to the key set and privacy controls after the privacy control's own set is saved in
        /// _tempKeySet. Unchecking restores that saved set and refills the tags from the ADF
        /// control's memory map.
        /// </summary>
        private void selectAdfConfigFromPreviousCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.prevWorkInstructionComboBox.Enabled = selectAdfConfigFromPreviousCheckEdit.Checked;
            this.seosPrivacyKeyConfigControl1.Enabled = this.adfOidTextEdit.Enabled = !selectAdfConfigFromPreviousCheckEdit.Checked;

            if (selectAdfConfigFromPreviousCheckEdit.Checked)
            {
                SeOsWorkInstruction prevInst = this.prevWorkInstructionComboBox.SelectedItem as SeOsWorkInstruction;
                SeosMemMap prevInstMemMap = prevInst.MemoryMapConfig as SeosMemMap;
                // The ASCII flag is set before the text. Its handler converts the old text first,
                // and the next line then overwrites the text with the OID decoded from the stored
                // hex.
                showAdfOidAsAsciiCheckEdit.Checked = prevInstMemMap.ShowAdfAsAscii;
                adfOidTextEdit.Text = prevInstMemMap.ShowAdfAsAscii ?
                    Encoding.ASCII.GetString(Helper.HexStringToByteArray(prevInstMemMap.AdfOid)) : prevInstMemMap.AdfOid;

                _tempKeySet = seosPrivacyKeyConfigControl1.KeySet;
                seosKeySetControl1.KeySet = this.seosPrivacyKeyConfigControl1.KeySet = prevInst.KeySet as SeOsKeySet;
                this.seosPrivacyKeyConfigControl1.Initialize();
                this.seosAdfConfigControl1.PrevWorkInstructionConfiguration = true;

                PopulateObjectTagComboBox(prevInstMemMap);
            }
            else
            {
                this.seosKeySetControl1.KeySet = this.seosPrivacyKeyConfigControl1.KeySet = _tempKeySet;
                this.seosPrivacyKeyConfigControl1.Initialize();
                this.seosAdfConfigControl1.PrevWorkInstructionConfiguration = false;
                PopulateObjectTagComboBox(seosAdfConfigControl1.MemMapConfig);
            }
        }

        /// <summary>
        /// Changing the chosen previous instruction refreshes the OID and tags only while reuse is
        /// checked.
        /// </summary>
        private void prevWorkInstructionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SeOsWorkInstruction prevInst = this.prevWorkInstructionComboBox.SelectedItem as SeOsWorkInstruction;
            SeosMemMap prevInstMemMap = prevInst.MemoryMapConfig as SeosMemMap;

            if (selectAdfConfigFromPreviousCheckEdit.Checked)
            {
                showAdfOidAsAsciiCheckEdit.Checked = prevInstMemMap.ShowAdfAsAscii;
                adfOidTextEdit.Text = prevInstMemMap.ShowAdfAsAscii ?
                    Encoding.ASCII.GetString(Helper.HexStringToByteArray(prevInstMemMap.AdfOid)) : prevInstMemMap.AdfOid;
                PopulateObjectTagComboBox(prevInstMemMap);
            }
        }

        private void basicModeCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Basic mode enables the single-key picker and switches the key set control to its
            // group-keys mode.
            this.singleKeyComboBox.Enabled = basicModeCheckEdit.Checked;
            seosKeySetControl1.GroupKeysMode = basicModeCheckEdit.Checked;
        }

        private void standardModeCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing reuse also runs the restore path in
            // selectAdfConfigFromPreviousCheckEdit_CheckedChanged when the box was checked.
            this.selectAdfConfigFromPreviousCheckEdit.Checked = false;
            SetCustomGroupVisibility();
        }

        private void updateDataObjectOnlyCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Visibility runs first so that the Enabled test below sees the state for the new
            // mode. Checking update-only then turns on reuse when it is available; unchecking
            // refills the tags from the ADF control's memory map.
            SetCustomGroupVisibility();
            if (this.updateDataObjectOnlyCheckEdit.Checked)
            {
                if (this.selectAdfConfigFromPreviousCheckEdit.Visible && this.selectAdfConfigFromPreviousCheckEdit.Enabled)
                {
                    this.selectAdfConfigFromPreviousCheckEdit.Checked = true;
                }
            }
            else
            {
                PopulateObjectTagComboBox(seosAdfConfigControl1.MemMapConfig);
            }
        }

        /// <summary>
        /// Converts the current text between display forms and switches the input rules. ASCII mode
        /// allows up to 30 characters with no mask. Hex mode needs at least 16 hex digits and
        /// allows up to 60, twice the ASCII limit. For example, hex "41424344" shows as "ABCD" and
        /// back again. A failed conversion empties the box.
        /// </summary>
        private void showAdfOidAsAsciiCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            string currentAdfOid = adfOidTextEdit.Text;
            if (showAdfOidAsAsciiCheckEdit.Checked)
            {
                // show ADF OID as Ascii
                // change control properties
                this.adfOidTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
                this.adfOidTextEdit.Properties.MaxLength = 30;
                
                // set value
                if (currentAdfOid.Length > 0)
                {
                    try
                    {
                        adfOidTextEdit.Text = Encoding.ASCII.GetString(Helper.HexStringToByteArray(currentAdfOid));
                    }
                    catch
                    {
                        adfOidTextEdit.Text = String.Empty;
                    }
                }
            }
            else
            {
                // show ADF OID as Hex string
                // change control properties
                this.adfOidTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
                this.adfOidTextEdit.Properties.Mask.ShowPlaceHolders = false;
                this.adfOidTextEdit.Properties.Mask.EditMask = "[0-9A-Fa-f]{16,}";
                this.adfOidTextEdit.Properties.MaxLength = 60;

                // set value
                if (currentAdfOid.Length > 0)
                {
                    if (currentAdfOid.Length % 2 == 1)
                        currentAdfOid.Insert(0, "0");
                    try
                    {
                        adfOidTextEdit.Text = 
                            Helper.ByteArrayToHexString(Encoding.ASCII.GetBytes(currentAdfOid));
                    }
                    catch
                    {
                        adfOidTextEdit.Text = string.Empty;
                    }
                }
            }
        }
        
        /// <summary>
        /// Runs only when the box is about to become checked. If the integrity prompt is declined,
        /// the change is cancelled and the existing keys stay.
        /// </summary>
        private void basicModeCheckEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (e.NewValue is bool && (bool)e.NewValue)
            {
                e.Cancel = !WorkInstructionConfigurationIntegrityCheck();
            }
        }

        private void updateDataObjectOnlyCheckEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (e.NewValue is bool && (bool)e.NewValue)
            {
                e.Cancel = !WorkInstructionConfigurationIntegrityCheck();
            }
        }

        /// <summary>
        /// Uses the same rule as the two check-edit handlers: the check runs only when the new edit
        /// value is the boolean true.
        /// </summary>
        private void instructionTypeRadioGroup_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (e.NewValue is bool && (bool)e.NewValue)
            {
                e.Cancel = !WorkInstructionConfigurationIntegrityCheck();
            }
        }

        /// <summary>
        /// Clears the red colour set by the page-change checks as soon as the OID text changes.
        /// </summary>
        private void adfOidTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (this.adfOidTextEdit.ForeColor != Color.Black)
            {
                this.adfOidTextEdit.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// The GDF combo is passed to the helper so it can update its list. A non-null result is
        /// the newly created key set, which is then selected.
        /// </summary>
        private void newGdfKeySetHyperlink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            SeosKey newKey = SeOsKeySetControl.CreateNewKeySet(
                seosAdfConfigControl1.KeyRef.EncoderName, seosAdfConfigControl1.KeyRef, "Seos GDF",
                new ComboBoxEdit[] { ddlGdfAuthKeySets }, false);
            if (newKey != null)
            {
                ddlGdfAuthKeySets.SelectedItem = newKey;
            }
        }

        /// <summary>
        /// Releases the designer components before the base form disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. The Pages order defines the default neighbours
        /// that GetNextPage falls back to. The basic, update-only and standard mode check edits
        /// share RadioGroupIndex 2, so at most one is checked. Both privacy controls are created
        /// here; only the roll control runs in roll-key mode.
        /// </summary>
        private void InitializeComponent()
        {
            SeOsKeySet seOsKeySet1 = new SeOsKeySet();
            SeOsKeySet seOsKeySet2 = new SeOsKeySet();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeosWorkInstructionWizard));
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.seosCustomSummaryControl1 = new SeosCustomSummaryControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.basicSetupWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.customWriteOperationGroup = new DevExpress.XtraEditors.GroupControl();
            this.singleKeyComboBox = new CustomKeyComboBox();
            this.basicModeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.prevWorkInstructionComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.updateDataObjectOnlyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.selectAdfConfigFromPreviousCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.standardModeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.customKeyRollOptionsGroup = new DevExpress.XtraEditors.GroupControl();
            this.customRollPrivacyKeysCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.readAdfConfigGroup = new DevExpress.XtraEditors.GroupControl();
            this.customReadKeyComboBox = new CustomKeyComboBox();
            this.customReadKeyIdComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.dataTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.optionsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.allowOverwriteCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.instructionTypeGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.instructionTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.adfConfigGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.showAdfOidAsAsciiCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.adfOidTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.ElbetoAccessAppGroup = new DevExpress.XtraEditors.GroupControl();
            this.formatControlsPanel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.formatSelectListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.addFormatHyperLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.elbetoAccessControlAppFormatLabel = new DevExpress.XtraEditors.LabelControl();
            this.formatParamDefWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.formatGridControl1 = new ELBETO.UniversalProgrammer.Core.FormatGridControl();
            this.selectKeyWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.seosKeySetControl1 = new SeOsKeySetControl();
            this.adfConfigWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.seosAdfConfigControl1 = new SeosAdfConfigControl();
            this.privacyKeyConfigAppWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.seosPrivacyKeyConfigControl1 = new SeosPrivacyKeyConfigControl();
            this.gdfAuthKeysetGroup = new DevExpress.XtraEditors.GroupControl();
            this.ddlGdfAuthKeySets = new DevExpress.XtraEditors.ComboBoxEdit();
            this.newGdfKeySetHyperlink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.customDataPluginWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.customControlsPanel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.objTagTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.objTagComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.customDataPluginsComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.customNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.primaryKeyRoleWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.userKeyRoleControl1 = new UserKeyRoleControl();
            this.rollPrivacyKeyWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.privacyKeyRollConfigControl = new SeosPrivacyKeyConfigControl();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.completionWizardPage1.SuspendLayout();
            this.basicSetupWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customWriteOperationGroup)).BeginInit();
            this.customWriteOperationGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.basicModeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prevWorkInstructionComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateDataObjectOnlyCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectAdfConfigFromPreviousCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.standardModeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customKeyRollOptionsGroup)).BeginInit();
            this.customKeyRollOptionsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customRollPrivacyKeysCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readAdfConfigGroup)).BeginInit();
            this.readAdfConfigGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customReadKeyIdComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataTypeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroupControl)).BeginInit();
            this.optionsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.allowOverwriteCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instructionTypeGroupControl)).BeginInit();
            this.instructionTypeGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.instructionTypeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adfConfigGroupControl)).BeginInit();
            this.adfConfigGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showAdfOidAsAsciiCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adfOidTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ElbetoAccessAppGroup)).BeginInit();
            this.ElbetoAccessAppGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formatControlsPanel)).BeginInit();
            this.formatControlsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formatSelectListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addFormatHyperLink.Properties)).BeginInit();
            this.formatParamDefWizardPage.SuspendLayout();
            this.selectKeyWizardPage.SuspendLayout();
            this.adfConfigWizardPage.SuspendLayout();
            this.privacyKeyConfigAppWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdfAuthKeysetGroup)).BeginInit();
            this.gdfAuthKeysetGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlGdfAuthKeySets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newGdfKeySetHyperlink.Properties)).BeginInit();
            this.customDataPluginWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customControlsPanel)).BeginInit();
            this.customControlsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objTagTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objTagComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customDataPluginsComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customNameTextEdit.Properties)).BeginInit();
            this.primaryKeyRoleWizardPage.SuspendLayout();
            this.rollPrivacyKeyWizardPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.basicSetupWizardPage);
            this.wizardControl1.Controls.Add(this.formatParamDefWizardPage);
            this.wizardControl1.Controls.Add(this.selectKeyWizardPage);
            this.wizardControl1.Controls.Add(this.adfConfigWizardPage);
            this.wizardControl1.Controls.Add(this.privacyKeyConfigAppWizardPage);
            this.wizardControl1.Controls.Add(this.customDataPluginWizardPage);
            this.wizardControl1.Controls.Add(this.primaryKeyRoleWizardPage);
            this.wizardControl1.Controls.Add(this.rollPrivacyKeyWizardPage);
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.ImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.basicSetupWizardPage,
            this.formatParamDefWizardPage,
            this.privacyKeyConfigAppWizardPage,
            this.rollPrivacyKeyWizardPage,
            this.primaryKeyRoleWizardPage,
            this.selectKeyWizardPage,
            this.adfConfigWizardPage,
            this.customDataPluginWizardPage,
            this.completionWizardPage1});
            this.wizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl1_SelectedPageChanging);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Controls.Add(this.seosCustomSummaryControl1);
            resources.ApplyResources(this.completionWizardPage1, "completionWizardPage1");
            this.completionWizardPage1.Name = "completionWizardPage1";
            // 
            // seosCustomSummaryControl1
            // 
            resources.ApplyResources(this.seosCustomSummaryControl1, "seosCustomSummaryControl1");
            this.seosCustomSummaryControl1.BackColor = System.Drawing.Color.Transparent;
            this.seosCustomSummaryControl1.DataType = DataType.CustomData;
            this.seosCustomSummaryControl1.InstructionType = WorkInstructionType.Write;
            this.seosCustomSummaryControl1.Name = "seosCustomSummaryControl1";
            // 
            // welcomeWizardPage1
            // 
            resources.ApplyResources(this.welcomeWizardPage1, "welcomeWizardPage1");
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            // 
            // basicSetupWizardPage
            // 
            this.basicSetupWizardPage.Controls.Add(this.customWriteOperationGroup);
            this.basicSetupWizardPage.Controls.Add(this.customKeyRollOptionsGroup);
            this.basicSetupWizardPage.Controls.Add(this.readAdfConfigGroup);
            this.basicSetupWizardPage.Controls.Add(this.groupControl1);
            this.basicSetupWizardPage.Controls.Add(this.optionsGroupControl);
            this.basicSetupWizardPage.Controls.Add(this.instructionTypeGroupControl);
            this.basicSetupWizardPage.Controls.Add(this.adfConfigGroupControl);
            this.basicSetupWizardPage.Controls.Add(this.ElbetoAccessAppGroup);
            resources.ApplyResources(this.basicSetupWizardPage, "basicSetupWizardPage");
            this.basicSetupWizardPage.Name = "basicSetupWizardPage";
            // 
            // customWriteOperationGroup
            // 
            this.customWriteOperationGroup.Controls.Add(this.singleKeyComboBox);
            this.customWriteOperationGroup.Controls.Add(this.basicModeCheckEdit);
            this.customWriteOperationGroup.Controls.Add(this.prevWorkInstructionComboBox);
            this.customWriteOperationGroup.Controls.Add(this.updateDataObjectOnlyCheckEdit);
            this.customWriteOperationGroup.Controls.Add(this.selectAdfConfigFromPreviousCheckEdit);
            this.customWriteOperationGroup.Controls.Add(this.standardModeCheckEdit);
            resources.ApplyResources(this.customWriteOperationGroup, "customWriteOperationGroup");
            this.customWriteOperationGroup.Name = "customWriteOperationGroup";
            // 
            // singleKeyComboBox
            // 
            this.singleKeyComboBox.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.singleKeyComboBox, "singleKeyComboBox");
            this.singleKeyComboBox.KeyRef = null;
            this.singleKeyComboBox.Name = "singleKeyComboBox";
            this.singleKeyComboBox.SelectedKeyOID = Properties.Resources.String1;
            // 
            // basicModeCheckEdit
            // 
            resources.ApplyResources(this.basicModeCheckEdit, "basicModeCheckEdit");
            this.basicModeCheckEdit.Name = "basicModeCheckEdit";
            this.basicModeCheckEdit.Properties.AutoWidth = true;
            this.basicModeCheckEdit.Properties.Caption = resources.GetString("basicModeCheckEdit.Properties.Caption");
            this.basicModeCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.basicModeCheckEdit.Properties.RadioGroupIndex = 2;
            this.basicModeCheckEdit.TabStop = false;
            this.basicModeCheckEdit.CheckedChanged += new System.EventHandler(this.basicModeCheckEdit_CheckedChanged);
            this.basicModeCheckEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.basicModeCheckEdit_EditValueChanging);
            // 
            // prevWorkInstructionComboBox
            // 
            resources.ApplyResources(this.prevWorkInstructionComboBox, "prevWorkInstructionComboBox");
            this.prevWorkInstructionComboBox.Name = "prevWorkInstructionComboBox";
            this.prevWorkInstructionComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("prevWorkInstructionComboBox.Properties.Buttons"))))});
            this.prevWorkInstructionComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.prevWorkInstructionComboBox.SelectedIndexChanged += new System.EventHandler(this.prevWorkInstructionComboBox_SelectedIndexChanged);
            // 
            // updateDataObjectOnlyCheckEdit
            // 
            resources.ApplyResources(this.updateDataObjectOnlyCheckEdit, "updateDataObjectOnlyCheckEdit");
            this.updateDataObjectOnlyCheckEdit.Name = "updateDataObjectOnlyCheckEdit";
            this.updateDataObjectOnlyCheckEdit.Properties.AutoWidth = true;
            this.updateDataObjectOnlyCheckEdit.Properties.Caption = resources.GetString("updateDataObjectOnlyCheckEdit.Properties.Caption");
            this.updateDataObjectOnlyCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.updateDataObjectOnlyCheckEdit.Properties.RadioGroupIndex = 2;
            this.updateDataObjectOnlyCheckEdit.TabStop = false;
            this.updateDataObjectOnlyCheckEdit.CheckedChanged += new System.EventHandler(this.updateDataObjectOnlyCheckEdit_CheckedChanged);
            this.updateDataObjectOnlyCheckEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.updateDataObjectOnlyCheckEdit_EditValueChanging);
            // 
            // selectAdfConfigFromPreviousCheckEdit
            // 
            resources.ApplyResources(this.selectAdfConfigFromPreviousCheckEdit, "selectAdfConfigFromPreviousCheckEdit");
            this.selectAdfConfigFromPreviousCheckEdit.Name = "selectAdfConfigFromPreviousCheckEdit";
            this.selectAdfConfigFromPreviousCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.selectAdfConfigFromPreviousCheckEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.selectAdfConfigFromPreviousCheckEdit.Properties.AutoHeight = ((bool)(resources.GetObject("selectAdfConfigFromPreviousCheckEdit.Properties.AutoHeight")));
            this.selectAdfConfigFromPreviousCheckEdit.Properties.Caption = resources.GetString("selectAdfConfigFromPreviousCheckEdit.Properties.Caption");
            this.selectAdfConfigFromPreviousCheckEdit.TabStop = false;
            this.selectAdfConfigFromPreviousCheckEdit.CheckedChanged += new System.EventHandler(this.selectAdfConfigFromPreviousCheckEdit_CheckedChanged);
            // 
            // standardModeCheckEdit
            // 
            resources.ApplyResources(this.standardModeCheckEdit, "standardModeCheckEdit");
            this.standardModeCheckEdit.Name = "standardModeCheckEdit";
            this.standardModeCheckEdit.Properties.AutoWidth = true;
            this.standardModeCheckEdit.Properties.Caption = resources.GetString("standardModeCheckEdit.Properties.Caption");
            this.standardModeCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.standardModeCheckEdit.Properties.RadioGroupIndex = 2;
            this.standardModeCheckEdit.CheckedChanged += new System.EventHandler(this.standardModeCheckEdit_CheckedChanged);
            // 
            // customKeyRollOptionsGroup
            // 
            this.customKeyRollOptionsGroup.Controls.Add(this.customRollPrivacyKeysCheckEdit);
            resources.ApplyResources(this.customKeyRollOptionsGroup, "customKeyRollOptionsGroup");
            this.customKeyRollOptionsGroup.Name = "customKeyRollOptionsGroup";
            // 
            // customRollPrivacyKeysCheckEdit
            // 
            resources.ApplyResources(this.customRollPrivacyKeysCheckEdit, "customRollPrivacyKeysCheckEdit");
            this.customRollPrivacyKeysCheckEdit.Name = "customRollPrivacyKeysCheckEdit";
            this.customRollPrivacyKeysCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.customRollPrivacyKeysCheckEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.customRollPrivacyKeysCheckEdit.Properties.AutoHeight = ((bool)(resources.GetObject("customRollPrivacyKeysCheckEdit.Properties.AutoHeight")));
            this.customRollPrivacyKeysCheckEdit.Properties.Caption = resources.GetString("customRollPrivacyKeysCheckEdit.Properties.Caption");
            this.customRollPrivacyKeysCheckEdit.TabStop = false;
            // 
            // readAdfConfigGroup
            // 
            this.readAdfConfigGroup.Controls.Add(this.customReadKeyComboBox);
            this.readAdfConfigGroup.Controls.Add(this.customReadKeyIdComboBox);
            this.readAdfConfigGroup.Controls.Add(this.labelControl7);
            this.readAdfConfigGroup.Controls.Add(this.labelControl5);
            resources.ApplyResources(this.readAdfConfigGroup, "readAdfConfigGroup");
            this.readAdfConfigGroup.Name = "readAdfConfigGroup";
            // 
            // customReadKeyComboBox
            // 
            this.customReadKeyComboBox.BackColor = System.Drawing.Color.Transparent;
            this.customReadKeyComboBox.KeyRef = null;
            resources.ApplyResources(this.customReadKeyComboBox, "customReadKeyComboBox");
            this.customReadKeyComboBox.Name = "customReadKeyComboBox";
            this.customReadKeyComboBox.SelectedKeyOID = Properties.Resources.String1;
            // 
            // customReadKeyIdComboBox
            // 
            resources.ApplyResources(this.customReadKeyIdComboBox, "customReadKeyIdComboBox");
            this.customReadKeyIdComboBox.Name = "customReadKeyIdComboBox";
            this.customReadKeyIdComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("customReadKeyIdComboBox.Properties.Buttons"))))});
            this.customReadKeyIdComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.dataTypeRadioGroup);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // dataTypeRadioGroup
            // 
            resources.ApplyResources(this.dataTypeRadioGroup, "dataTypeRadioGroup");
            this.dataTypeRadioGroup.Name = "dataTypeRadioGroup";
            this.dataTypeRadioGroup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("dataTypeRadioGroup.Properties.Appearance.BackColor")));
            this.dataTypeRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.dataTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.dataTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("dataTypeRadioGroup.Properties.Items"), resources.GetString("dataTypeRadioGroup.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("dataTypeRadioGroup.Properties.Items2"), resources.GetString("dataTypeRadioGroup.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("dataTypeRadioGroup.Properties.Items4"), resources.GetString("dataTypeRadioGroup.Properties.Items5"), ((bool)(resources.GetObject("dataTypeRadioGroup.Properties.Items6"))))});
            this.dataTypeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.dataTypeRadioGroup_SelectedIndexChanged);
            // 
            // optionsGroupControl
            // 
            this.optionsGroupControl.Controls.Add(this.allowOverwriteCheckEdit);
            resources.ApplyResources(this.optionsGroupControl, "optionsGroupControl");
            this.optionsGroupControl.Name = "optionsGroupControl";
            // 
            // allowOverwriteCheckEdit
            // 
            resources.ApplyResources(this.allowOverwriteCheckEdit, "allowOverwriteCheckEdit");
            this.allowOverwriteCheckEdit.Name = "allowOverwriteCheckEdit";
            this.allowOverwriteCheckEdit.Properties.Caption = resources.GetString("allowOverwriteCheckEdit.Properties.Caption");
            // 
            // instructionTypeGroupControl
            // 
            this.instructionTypeGroupControl.Controls.Add(this.instructionTypeRadioGroup);
            resources.ApplyResources(this.instructionTypeGroupControl, "instructionTypeGroupControl");
            this.instructionTypeGroupControl.Name = "instructionTypeGroupControl";
            // 
            // instructionTypeRadioGroup
            // 
            resources.ApplyResources(this.instructionTypeRadioGroup, "instructionTypeRadioGroup");
            this.instructionTypeRadioGroup.Name = "instructionTypeRadioGroup";
            this.instructionTypeRadioGroup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("instructionTypeRadioGroup.Properties.Appearance.BackColor")));
            this.instructionTypeRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.instructionTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.instructionTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("instructionTypeRadioGroup.Properties.Items"), resources.GetString("instructionTypeRadioGroup.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("instructionTypeRadioGroup.Properties.Items2"), resources.GetString("instructionTypeRadioGroup.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("instructionTypeRadioGroup.Properties.Items4"), resources.GetString("instructionTypeRadioGroup.Properties.Items5")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("instructionTypeRadioGroup.Properties.Items6"), resources.GetString("instructionTypeRadioGroup.Properties.Items7"), ((bool)(resources.GetObject("instructionTypeRadioGroup.Properties.Items8"))))});
            this.instructionTypeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.instructionTypeRadioGroup_SelectedIndexChanged);
            // 
            // adfConfigGroupControl
            // 
            this.adfConfigGroupControl.Controls.Add(this.showAdfOidAsAsciiCheckEdit);
            this.adfConfigGroupControl.Controls.Add(this.adfOidTextEdit);
            this.adfConfigGroupControl.Controls.Add(this.labelControl6);
            resources.ApplyResources(this.adfConfigGroupControl, "adfConfigGroupControl");
            this.adfConfigGroupControl.Name = "adfConfigGroupControl";
            // 
            // showAdfOidAsAsciiCheckEdit
            // 
            resources.ApplyResources(this.showAdfOidAsAsciiCheckEdit, "showAdfOidAsAsciiCheckEdit");
            this.showAdfOidAsAsciiCheckEdit.Name = "showAdfOidAsAsciiCheckEdit";
            this.showAdfOidAsAsciiCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.showAdfOidAsAsciiCheckEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.showAdfOidAsAsciiCheckEdit.Properties.AutoHeight = ((bool)(resources.GetObject("showAdfOidAsAsciiCheckEdit.Properties.AutoHeight")));
            this.showAdfOidAsAsciiCheckEdit.Properties.Caption = resources.GetString("showAdfOidAsAsciiCheckEdit.Properties.Caption");
            this.showAdfOidAsAsciiCheckEdit.TabStop = false;
            this.showAdfOidAsAsciiCheckEdit.CheckedChanged += new System.EventHandler(this.showAdfOidAsAsciiCheckEdit_CheckedChanged);
            // 
            // adfOidTextEdit
            // 
            resources.ApplyResources(this.adfOidTextEdit, "adfOidTextEdit");
            this.adfOidTextEdit.Name = "adfOidTextEdit";
            this.adfOidTextEdit.Properties.Mask.EditMask = resources.GetString("adfOidTextEdit.Properties.Mask.EditMask");
            this.adfOidTextEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("adfOidTextEdit.Properties.Mask.MaskType")));
            this.adfOidTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("adfOidTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.adfOidTextEdit.Properties.MaxLength = 60;
            this.adfOidTextEdit.EditValueChanged += new System.EventHandler(this.adfOidTextEdit_EditValueChanged);
            this.adfOidTextEdit.Leave += new System.EventHandler(this.adfOidTextEdit_Leave);
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // ElbetoAccessAppGroup
            // 
            this.ElbetoAccessAppGroup.Controls.Add(this.formatControlsPanel);
            resources.ApplyResources(this.ElbetoAccessAppGroup, "ElbetoAccessAppGroup");
            this.ElbetoAccessAppGroup.Name = "ElbetoAccessAppGroup";
            // 
            // formatControlsPanel
            // 
            this.formatControlsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.formatControlsPanel.Controls.Add(this.labelControl3);
            this.formatControlsPanel.Controls.Add(this.formatSelectListBox);
            this.formatControlsPanel.Controls.Add(this.addFormatHyperLink);
            this.formatControlsPanel.Controls.Add(this.elbetoAccessControlAppFormatLabel);
            resources.ApplyResources(this.formatControlsPanel, "formatControlsPanel");
            this.formatControlsPanel.Name = "formatControlsPanel";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // formatSelectListBox
            // 
            resources.ApplyResources(this.formatSelectListBox, "formatSelectListBox");
            this.formatSelectListBox.Name = "formatSelectListBox";
            // 
            // addFormatHyperLink
            // 
            resources.ApplyResources(this.addFormatHyperLink, "addFormatHyperLink");
            this.addFormatHyperLink.Name = "addFormatHyperLink";
            this.addFormatHyperLink.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("addFormatHyperLink.Properties.Appearance.BackColor")));
            this.addFormatHyperLink.Properties.Appearance.Options.UseBackColor = true;
            this.addFormatHyperLink.Properties.Appearance.Options.UseTextOptions = true;
            this.addFormatHyperLink.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.addFormatHyperLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.addFormatHyperLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.addFormatHyperLink_OpenLink);
            // 
            // elbetoAccessControlAppFormatLabel
            // 
            resources.ApplyResources(this.elbetoAccessControlAppFormatLabel, "elbetoAccessControlAppFormatLabel");
            this.elbetoAccessControlAppFormatLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.elbetoAccessControlAppFormatLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.elbetoAccessControlAppFormatLabel.AutoEllipsis = true;
            this.elbetoAccessControlAppFormatLabel.Name = "elbetoAccessControlAppFormatLabel";
            // 
            // formatParamDefWizardPage
            // 
            this.formatParamDefWizardPage.Controls.Add(this.formatGridControl1);
            resources.ApplyResources(this.formatParamDefWizardPage, "formatParamDefWizardPage");
            this.formatParamDefWizardPage.Name = "formatParamDefWizardPage";
            // 
            // formatGridControl1
            // 
            this.formatGridControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.formatGridControl1, "formatGridControl1");
            this.formatGridControl1.FormatStore = null;
            this.formatGridControl1.InstructionType = WorkInstructionType.Write;
            this.formatGridControl1.Name = "formatGridControl1";
            this.formatGridControl1.PreviousWorkInstructions = null;
            this.formatGridControl1.SelectedFormatName = Properties.Resources.String1;
            // 
            // selectKeyWizardPage
            // 
            this.selectKeyWizardPage.Controls.Add(this.seosKeySetControl1);
            resources.ApplyResources(this.selectKeyWizardPage, "selectKeyWizardPage");
            this.selectKeyWizardPage.Name = "selectKeyWizardPage";
            // 
            // seosKeySetControl1
            // 
            this.seosKeySetControl1.DataType = DataType.FormatData;
            resources.ApplyResources(this.seosKeySetControl1, "seosKeySetControl1");
            this.seosKeySetControl1.GroupKeysMode = false;
            this.seosKeySetControl1.ElbetoAccessCredentialType = default(CredentialType);
            this.seosKeySetControl1.InstructionType = WorkInstructionType.Write;
            this.seosKeySetControl1.KeyRef = null;
            this.seosKeySetControl1.KeySet = seOsKeySet1;
            this.seosKeySetControl1.Name = "seosKeySetControl1";
            this.seosKeySetControl1.ReaderName = null;
            // 
            // adfConfigWizardPage
            // 
            this.adfConfigWizardPage.Controls.Add(this.seosAdfConfigControl1);
            resources.ApplyResources(this.adfConfigWizardPage, "adfConfigWizardPage");
            this.adfConfigWizardPage.Name = "adfConfigWizardPage";
            // 
            // seosAdfConfigControl1
            // 
            this.seosAdfConfigControl1.AdfOid = Properties.Resources.String1;
            this.seosAdfConfigControl1.CredentialType = default(CredentialType);
            this.seosAdfConfigControl1.CustomWriteMode = SeosCustomWriteMode.Standard;
            this.seosAdfConfigControl1.DataType = DataType.FormatData;
            this.seosAdfConfigControl1.InstructionType = WorkInstructionType.Read;
            this.seosAdfConfigControl1.KeyRef = null;
            this.seosAdfConfigControl1.KeySet = seOsKeySet2;
            resources.ApplyResources(this.seosAdfConfigControl1, "seosAdfConfigControl1");
            this.seosAdfConfigControl1.Name = "seosAdfConfigControl1";
            this.seosAdfConfigControl1.PrevWorkInstructionConfiguration = false;
            this.seosAdfConfigControl1.ShowAdfOidAsAscii = false;
            // 
            // privacyKeyConfigAppWizardPage
            // 
            this.privacyKeyConfigAppWizardPage.Controls.Add(this.seosPrivacyKeyConfigControl1);
            this.privacyKeyConfigAppWizardPage.Controls.Add(this.gdfAuthKeysetGroup);
            resources.ApplyResources(this.privacyKeyConfigAppWizardPage, "privacyKeyConfigAppWizardPage");
            this.privacyKeyConfigAppWizardPage.Name = "privacyKeyConfigAppWizardPage";
            // 
            // seosPrivacyKeyConfigControl1
            // 
            this.seosPrivacyKeyConfigControl1.AdfConfig = null;
            resources.ApplyResources(this.seosPrivacyKeyConfigControl1, "seosPrivacyKeyConfigControl1");
            this.seosPrivacyKeyConfigControl1.KeyRef = null;
            this.seosPrivacyKeyConfigControl1.KeySet = null;
            this.seosPrivacyKeyConfigControl1.Name = "seosPrivacyKeyConfigControl1";
            this.seosPrivacyKeyConfigControl1.RollKeyMode = false;
            // 
            // gdfAuthKeysetGroup
            // 
            this.gdfAuthKeysetGroup.Controls.Add(this.ddlGdfAuthKeySets);
            this.gdfAuthKeysetGroup.Controls.Add(this.newGdfKeySetHyperlink);
            this.gdfAuthKeysetGroup.Controls.Add(this.labelControl8);
            resources.ApplyResources(this.gdfAuthKeysetGroup, "gdfAuthKeysetGroup");
            this.gdfAuthKeysetGroup.Name = "gdfAuthKeysetGroup";
            // 
            // ddlGdfAuthKeySets
            // 
            resources.ApplyResources(this.ddlGdfAuthKeySets, "ddlGdfAuthKeySets");
            this.ddlGdfAuthKeySets.Name = "ddlGdfAuthKeySets";
            this.ddlGdfAuthKeySets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlGdfAuthKeySets.Properties.Buttons"))))});
            this.ddlGdfAuthKeySets.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // newGdfKeySetHyperlink
            // 
            resources.ApplyResources(this.newGdfKeySetHyperlink, "newGdfKeySetHyperlink");
            this.newGdfKeySetHyperlink.Name = "newGdfKeySetHyperlink";
            this.newGdfKeySetHyperlink.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("newGdfKeySetHyperlink.Properties.Appearance.BackColor")));
            this.newGdfKeySetHyperlink.Properties.Appearance.Options.UseBackColor = true;
            this.newGdfKeySetHyperlink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.newGdfKeySetHyperlink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.newGdfKeySetHyperlink_OpenLink);
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl8.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Name = "labelControl8";
            // 
            // customDataPluginWizardPage
            // 
            this.customDataPluginWizardPage.Controls.Add(this.customControlsPanel);
            resources.ApplyResources(this.customDataPluginWizardPage, "customDataPluginWizardPage");
            this.customDataPluginWizardPage.Name = "customDataPluginWizardPage";
            // 
            // customControlsPanel
            // 
            this.customControlsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.customControlsPanel.Controls.Add(this.labelControl4);
            this.customControlsPanel.Controls.Add(this.objTagTextEdit);
            this.customControlsPanel.Controls.Add(this.objTagComboBox);
            this.customControlsPanel.Controls.Add(this.labelControl2);
            this.customControlsPanel.Controls.Add(this.labelControl1);
            this.customControlsPanel.Controls.Add(this.customDataPluginsComboBox);
            this.customControlsPanel.Controls.Add(this.customNameTextEdit);
            resources.ApplyResources(this.customControlsPanel, "customControlsPanel");
            this.customControlsPanel.Name = "customControlsPanel";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // objTagTextEdit
            // 
            resources.ApplyResources(this.objTagTextEdit, "objTagTextEdit");
            this.objTagTextEdit.Name = "objTagTextEdit";
            this.objTagTextEdit.Properties.Mask.EditMask = resources.GetString("objTagTextEdit.Properties.Mask.EditMask");
            this.objTagTextEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("objTagTextEdit.Properties.Mask.MaskType")));
            this.objTagTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("objTagTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.objTagTextEdit.Leave += new System.EventHandler(this.objTagTextEdit_Leave);
            // 
            // objTagComboBox
            // 
            resources.ApplyResources(this.objTagComboBox, "objTagComboBox");
            this.objTagComboBox.Name = "objTagComboBox";
            this.objTagComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("objTagComboBox.Properties.Buttons"))))});
            this.objTagComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelControl2
            // 
            this.labelControl2.AutoEllipsis = true;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            this.labelControl1.AutoEllipsis = true;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // customDataPluginsComboBox
            // 
            resources.ApplyResources(this.customDataPluginsComboBox, "customDataPluginsComboBox");
            this.customDataPluginsComboBox.Name = "customDataPluginsComboBox";
            this.customDataPluginsComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("customDataPluginsComboBox.Properties.Buttons"))))});
            this.customDataPluginsComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // customNameTextEdit
            // 
            resources.ApplyResources(this.customNameTextEdit, "customNameTextEdit");
            this.customNameTextEdit.Name = "customNameTextEdit";
            // 
            // primaryKeyRoleWizardPage
            // 
            this.primaryKeyRoleWizardPage.Controls.Add(this.userKeyRoleControl1);
            resources.ApplyResources(this.primaryKeyRoleWizardPage, "primaryKeyRoleWizardPage");
            this.primaryKeyRoleWizardPage.Name = "primaryKeyRoleWizardPage";
            // 
            // userKeyRoleControl1
            // 
            this.userKeyRoleControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.userKeyRoleControl1, "userKeyRoleControl1");
            this.userKeyRoleControl1.KeyIdEnabled = true;
            this.userKeyRoleControl1.Name = "userKeyRoleControl1";
            // 
            // rollPrivacyKeyWizardPage
            // 
            this.rollPrivacyKeyWizardPage.Controls.Add(this.privacyKeyRollConfigControl);
            resources.ApplyResources(this.rollPrivacyKeyWizardPage, "rollPrivacyKeyWizardPage");
            this.rollPrivacyKeyWizardPage.Name = "rollPrivacyKeyWizardPage";
            // 
            // privacyKeyRollConfigControl
            // 
            this.privacyKeyRollConfigControl.AdfConfig = null;
            resources.ApplyResources(this.privacyKeyRollConfigControl, "privacyKeyRollConfigControl");
            this.privacyKeyRollConfigControl.KeyRef = null;
            this.privacyKeyRollConfigControl.KeySet = null;
            this.privacyKeyRollConfigControl.Name = "privacyKeyRollConfigControl";
            this.privacyKeyRollConfigControl.RollKeyMode = true;
            // 
            // SeosWorkInstructionWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SeosWorkInstructionWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.completionWizardPage1.ResumeLayout(false);
            this.basicSetupWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.customWriteOperationGroup)).EndInit();
            this.customWriteOperationGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.basicModeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prevWorkInstructionComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateDataObjectOnlyCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectAdfConfigFromPreviousCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.standardModeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customKeyRollOptionsGroup)).EndInit();
            this.customKeyRollOptionsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.customRollPrivacyKeysCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readAdfConfigGroup)).EndInit();
            this.readAdfConfigGroup.ResumeLayout(false);
            this.readAdfConfigGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customReadKeyIdComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataTypeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroupControl)).EndInit();
            this.optionsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.allowOverwriteCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instructionTypeGroupControl)).EndInit();
            this.instructionTypeGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.instructionTypeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adfConfigGroupControl)).EndInit();
            this.adfConfigGroupControl.ResumeLayout(false);
            this.adfConfigGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showAdfOidAsAsciiCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adfOidTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ElbetoAccessAppGroup)).EndInit();
            this.ElbetoAccessAppGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.formatControlsPanel)).EndInit();
            this.formatControlsPanel.ResumeLayout(false);
            this.formatControlsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formatSelectListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addFormatHyperLink.Properties)).EndInit();
            this.formatParamDefWizardPage.ResumeLayout(false);
            this.selectKeyWizardPage.ResumeLayout(false);
            this.adfConfigWizardPage.ResumeLayout(false);
            this.privacyKeyConfigAppWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdfAuthKeysetGroup)).EndInit();
            this.gdfAuthKeysetGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ddlGdfAuthKeySets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newGdfKeySetHyperlink.Properties)).EndInit();
            this.customDataPluginWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.customControlsPanel)).EndInit();
            this.customControlsPanel.ResumeLayout(false);
            this.customControlsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objTagTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objTagComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customDataPluginsComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customNameTextEdit.Properties)).EndInit();
            this.primaryKeyRoleWizardPage.ResumeLayout(false);
            this.rollPrivacyKeyWizardPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
