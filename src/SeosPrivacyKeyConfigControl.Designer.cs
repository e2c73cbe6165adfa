namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    partial class SeosPrivacyKeyConfigControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeosPrivacyKeyConfigControl));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.privacyKeyIdComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.privacyKeysGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.advancedoptionsHyperLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.macKeyComboBox = new ELBETO.UniversalEncoder.SeOsUniversalPlugin.CustomKeyComboBox();
            this.encryptionKeyComboBox = new ELBETO.UniversalEncoder.SeOsUniversalPlugin.CustomKeyComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.privacyKeyIdComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.privacyKeysGroupControl)).BeginInit();
            this.privacyKeysGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedoptionsHyperLink.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // privacyKeyIdComboBox
            // 
            resources.ApplyResources(this.privacyKeyIdComboBox, "privacyKeyIdComboBox");
            this.privacyKeyIdComboBox.Name = "privacyKeyIdComboBox";
            this.privacyKeyIdComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("privacyKeyIdComboBox.Properties.Buttons"))))});
            this.privacyKeyIdComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // privacyKeysGroupControl
            // 
            this.privacyKeysGroupControl.Controls.Add(this.macKeyComboBox);
            this.privacyKeysGroupControl.Controls.Add(this.encryptionKeyComboBox);
            this.privacyKeysGroupControl.Controls.Add(this.advancedoptionsHyperLink);
            this.privacyKeysGroupControl.Controls.Add(this.privacyKeyIdComboBox);
            this.privacyKeysGroupControl.Controls.Add(this.labelControl4);
            this.privacyKeysGroupControl.Controls.Add(this.labelControl2);
            this.privacyKeysGroupControl.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.privacyKeysGroupControl, "privacyKeysGroupControl");
            this.privacyKeysGroupControl.Name = "privacyKeysGroupControl";
            // 
            // advancedoptionsHyperLink
            // 
            resources.ApplyResources(this.advancedoptionsHyperLink, "advancedoptionsHyperLink");
            this.advancedoptionsHyperLink.Name = "advancedoptionsHyperLink";
            this.advancedoptionsHyperLink.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("advancedoptionsHyperLink.Properties.Appearance.BackColor")));
            this.advancedoptionsHyperLink.Properties.Appearance.Options.UseBackColor = true;
            this.advancedoptionsHyperLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.advancedoptionsHyperLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.advancedoptionsHyperLink_OpenLink);
            // 
            // macKeyComboBox
            // 
            this.macKeyComboBox.BackColor = System.Drawing.Color.Transparent;
            this.macKeyComboBox.KeyRef = null;
            resources.ApplyResources(this.macKeyComboBox, "macKeyComboBox");
            this.macKeyComboBox.Name = "macKeyComboBox";
            this.macKeyComboBox.CustomKeyAddedEvent += new ELBETO.UniversalEncoder.SeOsUniversalPlugin.CustomKeyAdded(this.macKeyComboBox_CustomKeyAddedEvent);
            // 
            // encryptionKeyComboBox
            // 
            this.encryptionKeyComboBox.BackColor = System.Drawing.Color.Transparent;
            this.encryptionKeyComboBox.KeyRef = null;
            resources.ApplyResources(this.encryptionKeyComboBox, "encryptionKeyComboBox");
            this.encryptionKeyComboBox.Name = "encryptionKeyComboBox";
            this.encryptionKeyComboBox.CustomKeyAddedEvent += new ELBETO.UniversalEncoder.SeOsUniversalPlugin.CustomKeyAdded(this.encryptionKeyComboBox_CustomKeyAddedEvent);
            // 
            // SeosPrivacyKeyConfigControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.privacyKeysGroupControl);
            this.Name = "SeosPrivacyKeyConfigControl";
            this.Load += new System.EventHandler(this.SeosPrivacyKeyConfigControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.privacyKeyIdComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.privacyKeysGroupControl)).EndInit();
            this.privacyKeysGroupControl.ResumeLayout(false);
            this.privacyKeysGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedoptionsHyperLink.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit privacyKeyIdComboBox;
        private DevExpress.XtraEditors.GroupControl privacyKeysGroupControl;
        private DevExpress.XtraEditors.HyperLinkEdit advancedoptionsHyperLink;
        private CustomKeyComboBox macKeyComboBox;
        private CustomKeyComboBox encryptionKeyComboBox;

    }
}
