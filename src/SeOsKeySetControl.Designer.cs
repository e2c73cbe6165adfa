using DevExpress.XtraEditors;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    partial class SeOsKeySetControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeOsKeySetControl));
            this.soEncryptionKeysPanel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.soEncryptKeyComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.encryptionGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.lblEncryptionType = new DevExpress.XtraEditors.LabelControl();
            this.ddlEncryptionKey = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblEncryptionKey = new DevExpress.XtraEditors.LabelControl();
            this.ddlEncryptionType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.encryptionKeysGroup = new DevExpress.XtraEditors.GroupControl();
            this.newSoKeySetHyperLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.ddlAdfChangeKeySets = new DevExpress.XtraEditors.ComboBoxEdit();
            this.keySetPanel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.ddlAdfAuthKeySets = new DevExpress.XtraEditors.ComboBoxEdit();
            this.adfChangeKeySetLbl = new DevExpress.XtraEditors.LabelControl();
            this.adfKeySetGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.newAdfKeySetHyperlink2 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.newAdfKeySetHyperlink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.gdfKeysetGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.newGdfKeySetHyperlink2 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.newGdfKeySetHyperlink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gdfChangeKeySetLbl = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.ddlGdfAuthKeySets = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ddlGdfChangeKeySets = new DevExpress.XtraEditors.ComboBoxEdit();
            this.customKeysGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.seosKeyGridControl1 = new ELBETO.UniversalEncoder.SeOsUniversalPlugin.SeosKeyGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.soEncryptionKeysPanel)).BeginInit();
            this.soEncryptionKeysPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.soEncryptKeyComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.encryptionGroupControl)).BeginInit();
            this.encryptionGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlEncryptionKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlEncryptionType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.encryptionKeysGroup)).BeginInit();
            this.encryptionKeysGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newSoKeySetHyperLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlAdfChangeKeySets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keySetPanel)).BeginInit();
            this.keySetPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlAdfAuthKeySets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adfKeySetGroupControl)).BeginInit();
            this.adfKeySetGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newAdfKeySetHyperlink2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newAdfKeySetHyperlink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdfKeysetGroupControl)).BeginInit();
            this.gdfKeysetGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newGdfKeySetHyperlink2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newGdfKeySetHyperlink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlGdfAuthKeySets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlGdfChangeKeySets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customKeysGroupControl)).BeginInit();
            this.customKeysGroupControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // soEncryptionKeysPanel
            // 
            this.soEncryptionKeysPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.soEncryptionKeysPanel.Controls.Add(this.labelControl6);
            this.soEncryptionKeysPanel.Controls.Add(this.soEncryptKeyComboBox);
            resources.ApplyResources(this.soEncryptionKeysPanel, "soEncryptionKeysPanel");
            this.soEncryptionKeysPanel.Name = "soEncryptionKeysPanel";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // soEncryptKeyComboBox
            // 
            resources.ApplyResources(this.soEncryptKeyComboBox, "soEncryptKeyComboBox");
            this.soEncryptKeyComboBox.Name = "soEncryptKeyComboBox";
            this.soEncryptKeyComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("soEncryptKeyComboBox.Properties.Buttons"))))});
            this.soEncryptKeyComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // encryptionGroupControl
            // 
            resources.ApplyResources(this.encryptionGroupControl, "encryptionGroupControl");
            this.encryptionGroupControl.Controls.Add(this.lblEncryptionType);
            this.encryptionGroupControl.Controls.Add(this.ddlEncryptionKey);
            this.encryptionGroupControl.Controls.Add(this.lblEncryptionKey);
            this.encryptionGroupControl.Controls.Add(this.ddlEncryptionType);
            this.encryptionGroupControl.Name = "encryptionGroupControl";
            this.encryptionGroupControl.ShowCaption = false;
            // 
            // lblEncryptionType
            // 
            resources.ApplyResources(this.lblEncryptionType, "lblEncryptionType");
            this.lblEncryptionType.Name = "lblEncryptionType";
            // 
            // ddlEncryptionKey
            // 
            resources.ApplyResources(this.ddlEncryptionKey, "ddlEncryptionKey");
            this.ddlEncryptionKey.Name = "ddlEncryptionKey";
            this.ddlEncryptionKey.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlEncryptionKey.Properties.Buttons"))))});
            this.ddlEncryptionKey.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // lblEncryptionKey
            // 
            resources.ApplyResources(this.lblEncryptionKey, "lblEncryptionKey");
            this.lblEncryptionKey.Name = "lblEncryptionKey";
            // 
            // ddlEncryptionType
            // 
            resources.ApplyResources(this.ddlEncryptionType, "ddlEncryptionType");
            this.ddlEncryptionType.Name = "ddlEncryptionType";
            this.ddlEncryptionType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlEncryptionType.Properties.Buttons"))))});
            this.ddlEncryptionType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.ddlEncryptionType.SelectedIndexChanged += new System.EventHandler(this.ddlEncryptionType_SelectedIndexChanged);
            // 
            // encryptionKeysGroup
            // 
            this.encryptionKeysGroup.Controls.Add(this.encryptionGroupControl);
            this.encryptionKeysGroup.Controls.Add(this.soEncryptionKeysPanel);
            this.encryptionKeysGroup.Controls.Add(this.newSoKeySetHyperLink);
            resources.ApplyResources(this.encryptionKeysGroup, "encryptionKeysGroup");
            this.encryptionKeysGroup.Name = "encryptionKeysGroup";
            // 
            // newSoKeySetHyperLink
            // 
            resources.ApplyResources(this.newSoKeySetHyperLink, "newSoKeySetHyperLink");
            this.newSoKeySetHyperLink.Name = "newSoKeySetHyperLink";
            this.newSoKeySetHyperLink.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("newSoKeySetHyperLink.Properties.Appearance.BackColor")));
            this.newSoKeySetHyperLink.Properties.Appearance.Options.UseBackColor = true;
            this.newSoKeySetHyperLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.newSoKeySetHyperLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.newSoKeySetHyperLink_OpenLink);
            // 
            // ddlAdfChangeKeySets
            // 
            resources.ApplyResources(this.ddlAdfChangeKeySets, "ddlAdfChangeKeySets");
            this.ddlAdfChangeKeySets.Name = "ddlAdfChangeKeySets";
            this.ddlAdfChangeKeySets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlAdfChangeKeySets.Properties.Buttons"))))});
            this.ddlAdfChangeKeySets.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // keySetPanel
            // 
            this.keySetPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.keySetPanel.Controls.Add(this.labelControl3);
            this.keySetPanel.Controls.Add(this.ddlAdfAuthKeySets);
            resources.ApplyResources(this.keySetPanel, "keySetPanel");
            this.keySetPanel.Name = "keySetPanel";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // ddlAdfAuthKeySets
            // 
            resources.ApplyResources(this.ddlAdfAuthKeySets, "ddlAdfAuthKeySets");
            this.ddlAdfAuthKeySets.Name = "ddlAdfAuthKeySets";
            this.ddlAdfAuthKeySets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlAdfAuthKeySets.Properties.Buttons"))))});
            this.ddlAdfAuthKeySets.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.ddlAdfAuthKeySets.SelectedIndexChanged += new System.EventHandler(this.ddlKeySet_SelectedIndexChanged);
            // 
            // adfChangeKeySetLbl
            // 
            resources.ApplyResources(this.adfChangeKeySetLbl, "adfChangeKeySetLbl");
            this.adfChangeKeySetLbl.Name = "adfChangeKeySetLbl";
            // 
            // adfKeySetGroupControl
            // 
            this.adfKeySetGroupControl.Controls.Add(this.newAdfKeySetHyperlink2);
            this.adfKeySetGroupControl.Controls.Add(this.newAdfKeySetHyperlink);
            this.adfKeySetGroupControl.Controls.Add(this.adfChangeKeySetLbl);
            this.adfKeySetGroupControl.Controls.Add(this.keySetPanel);
            this.adfKeySetGroupControl.Controls.Add(this.ddlAdfChangeKeySets);
            resources.ApplyResources(this.adfKeySetGroupControl, "adfKeySetGroupControl");
            this.adfKeySetGroupControl.Name = "adfKeySetGroupControl";
            // 
            // newAdfKeySetHyperlink2
            // 
            resources.ApplyResources(this.newAdfKeySetHyperlink2, "newAdfKeySetHyperlink2");
            this.newAdfKeySetHyperlink2.Name = "newAdfKeySetHyperlink2";
            this.newAdfKeySetHyperlink2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("newAdfKeySetHyperlink2.Properties.Appearance.BackColor")));
            this.newAdfKeySetHyperlink2.Properties.Appearance.Options.UseBackColor = true;
            this.newAdfKeySetHyperlink2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.newAdfKeySetHyperlink2.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.newAdfKeySetHyperlink2_OpenLink);
            // 
            // newAdfKeySetHyperlink
            // 
            resources.ApplyResources(this.newAdfKeySetHyperlink, "newAdfKeySetHyperlink");
            this.newAdfKeySetHyperlink.Name = "newAdfKeySetHyperlink";
            this.newAdfKeySetHyperlink.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("newAdfKeySetHyperlink.Properties.Appearance.BackColor")));
            this.newAdfKeySetHyperlink.Properties.Appearance.Options.UseBackColor = true;
            this.newAdfKeySetHyperlink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.newAdfKeySetHyperlink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.newAdfKeySetHyperlink_OpenLink);
            // 
            // gdfKeysetGroupControl
            // 
            this.gdfKeysetGroupControl.Controls.Add(this.newGdfKeySetHyperlink2);
            this.gdfKeysetGroupControl.Controls.Add(this.newGdfKeySetHyperlink);
            this.gdfKeysetGroupControl.Controls.Add(this.labelControl1);
            this.gdfKeysetGroupControl.Controls.Add(this.gdfChangeKeySetLbl);
            this.gdfKeysetGroupControl.Controls.Add(this.panelControl1);
            this.gdfKeysetGroupControl.Controls.Add(this.ddlGdfChangeKeySets);
            resources.ApplyResources(this.gdfKeysetGroupControl, "gdfKeysetGroupControl");
            this.gdfKeysetGroupControl.Name = "gdfKeysetGroupControl";
            // 
            // newGdfKeySetHyperlink2
            // 
            resources.ApplyResources(this.newGdfKeySetHyperlink2, "newGdfKeySetHyperlink2");
            this.newGdfKeySetHyperlink2.Name = "newGdfKeySetHyperlink2";
            this.newGdfKeySetHyperlink2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("newGdfKeySetHyperlink2.Properties.Appearance.BackColor")));
            this.newGdfKeySetHyperlink2.Properties.Appearance.Options.UseBackColor = true;
            this.newGdfKeySetHyperlink2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.newGdfKeySetHyperlink2.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.newGdfKeySetHyperlink2_OpenLink);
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
            // labelControl1
            // 
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // gdfChangeKeySetLbl
            // 
            resources.ApplyResources(this.gdfChangeKeySetLbl, "gdfChangeKeySetLbl");
            this.gdfChangeKeySetLbl.Name = "gdfChangeKeySetLbl";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.ddlGdfAuthKeySets);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // ddlGdfAuthKeySets
            // 
            resources.ApplyResources(this.ddlGdfAuthKeySets, "ddlGdfAuthKeySets");
            this.ddlGdfAuthKeySets.Name = "ddlGdfAuthKeySets";
            this.ddlGdfAuthKeySets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlGdfAuthKeySets.Properties.Buttons"))))});
            this.ddlGdfAuthKeySets.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // ddlGdfChangeKeySets
            // 
            resources.ApplyResources(this.ddlGdfChangeKeySets, "ddlGdfChangeKeySets");
            this.ddlGdfChangeKeySets.Name = "ddlGdfChangeKeySets";
            this.ddlGdfChangeKeySets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlGdfChangeKeySets.Properties.Buttons"))))});
            this.ddlGdfChangeKeySets.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // customKeysGroupControl
            // 
            this.customKeysGroupControl.Controls.Add(this.seosKeyGridControl1);
            resources.ApplyResources(this.customKeysGroupControl, "customKeysGroupControl");
            this.customKeysGroupControl.Name = "customKeysGroupControl";
            // 
            // seosKeyGridControl1
            // 
            resources.ApplyResources(this.seosKeyGridControl1, "seosKeyGridControl1");
            this.seosKeyGridControl1.KeyChangeMode = false;
            this.seosKeyGridControl1.KeyRef = null;
            this.seosKeyGridControl1.Name = "seosKeyGridControl1";
            // 
            // SeOsKeySetControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.encryptionKeysGroup);
            this.Controls.Add(this.customKeysGroupControl);
            this.Controls.Add(this.adfKeySetGroupControl);
            this.Controls.Add(this.gdfKeysetGroupControl);
            this.Name = "SeOsKeySetControl";
            this.Load += new System.EventHandler(this.SeOsKeySetControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.soEncryptionKeysPanel)).EndInit();
            this.soEncryptionKeysPanel.ResumeLayout(false);
            this.soEncryptionKeysPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.soEncryptKeyComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.encryptionGroupControl)).EndInit();
            this.encryptionGroupControl.ResumeLayout(false);
            this.encryptionGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlEncryptionKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlEncryptionType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.encryptionKeysGroup)).EndInit();
            this.encryptionKeysGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.newSoKeySetHyperLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlAdfChangeKeySets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keySetPanel)).EndInit();
            this.keySetPanel.ResumeLayout(false);
            this.keySetPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlAdfAuthKeySets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adfKeySetGroupControl)).EndInit();
            this.adfKeySetGroupControl.ResumeLayout(false);
            this.adfKeySetGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newAdfKeySetHyperlink2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newAdfKeySetHyperlink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdfKeysetGroupControl)).EndInit();
            this.gdfKeysetGroupControl.ResumeLayout(false);
            this.gdfKeysetGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newGdfKeySetHyperlink2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newGdfKeySetHyperlink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlGdfAuthKeySets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlGdfChangeKeySets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customKeysGroupControl)).EndInit();
            this.customKeysGroupControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private PanelControl soEncryptionKeysPanel;
        private LabelControl labelControl6;
        private ComboBoxEdit soEncryptKeyComboBox;
        private GroupControl encryptionGroupControl;
        private LabelControl lblEncryptionType;
        private ComboBoxEdit ddlEncryptionKey;
        private LabelControl lblEncryptionKey;
        private ComboBoxEdit ddlEncryptionType;
        private GroupControl encryptionKeysGroup;
        private ComboBoxEdit ddlAdfChangeKeySets;
        private PanelControl keySetPanel;
        private LabelControl labelControl3;
        private ComboBoxEdit ddlAdfAuthKeySets;
        private LabelControl adfChangeKeySetLbl;
        private GroupControl adfKeySetGroupControl;
        private GroupControl gdfKeysetGroupControl;
        private LabelControl gdfChangeKeySetLbl;
        private PanelControl panelControl1;
        private LabelControl labelControl2;
        private ComboBoxEdit ddlGdfAuthKeySets;
        private ComboBoxEdit ddlGdfChangeKeySets;
        private SeosKeyGridControl seosKeyGridControl1;
        private GroupControl customKeysGroupControl;
        private LabelControl labelControl1;
        private HyperLinkEdit newAdfKeySetHyperlink;
        private HyperLinkEdit newGdfKeySetHyperlink;
        private HyperLinkEdit newAdfKeySetHyperlink2;
        private HyperLinkEdit newGdfKeySetHyperlink2;
        private HyperLinkEdit newSoKeySetHyperLink;
    }
}
