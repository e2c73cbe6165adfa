namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    partial class UserKeyRoleControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserKeyRoleControl));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.randomNumbersCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.secureMessagingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.seosKeyIdComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.updateKeyGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.isWriteKeyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.isReadKeyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.isUpdateKeyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.nameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.customKeyComboBox1 = new CustomKeyComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.randomNumbersCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secureMessagingCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seosKeyIdComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateKeyGroupControl)).BeginInit();
            this.updateKeyGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.isWriteKeyCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isReadKeyCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isUpdateKeyCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.randomNumbersCheckEdit);
            this.groupControl1.Controls.Add(this.secureMessagingCheckEdit);
            this.groupControl1.Name = "groupControl1";
            // 
            // randomNumbersCheckEdit
            // 
            resources.ApplyResources(this.randomNumbersCheckEdit, "randomNumbersCheckEdit");
            this.randomNumbersCheckEdit.Name = "randomNumbersCheckEdit";
            this.randomNumbersCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.randomNumbersCheckEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.randomNumbersCheckEdit.Properties.Caption = resources.GetString("randomNumbersCheckEdit.Properties.Caption");
            // 
            // secureMessagingCheckEdit
            // 
            resources.ApplyResources(this.secureMessagingCheckEdit, "secureMessagingCheckEdit");
            this.secureMessagingCheckEdit.Name = "secureMessagingCheckEdit";
            this.secureMessagingCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.secureMessagingCheckEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.secureMessagingCheckEdit.Properties.Caption = resources.GetString("secureMessagingCheckEdit.Properties.Caption");
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // seosKeyIdComboBox
            // 
            resources.ApplyResources(this.seosKeyIdComboBox, "seosKeyIdComboBox");
            this.seosKeyIdComboBox.Name = "seosKeyIdComboBox";
            this.seosKeyIdComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("seosKeyIdComboBox.Properties.Buttons"))))});
            this.seosKeyIdComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.seosKeyIdComboBox.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.seosKeyIdComboBox_DrawItem);
            // 
            // updateKeyGroupControl
            // 
            resources.ApplyResources(this.updateKeyGroupControl, "updateKeyGroupControl");
            this.updateKeyGroupControl.Controls.Add(this.isWriteKeyCheckEdit);
            this.updateKeyGroupControl.Controls.Add(this.isReadKeyCheckEdit);
            this.updateKeyGroupControl.Controls.Add(this.isUpdateKeyCheckEdit);
            this.updateKeyGroupControl.Name = "updateKeyGroupControl";
            // 
            // isWriteKeyCheckEdit
            // 
            resources.ApplyResources(this.isWriteKeyCheckEdit, "isWriteKeyCheckEdit");
            this.isWriteKeyCheckEdit.Name = "isWriteKeyCheckEdit";
            this.isWriteKeyCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.isWriteKeyCheckEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.isWriteKeyCheckEdit.Properties.Caption = resources.GetString("isWriteKeyCheckEdit.Properties.Caption");
            // 
            // isReadKeyCheckEdit
            // 
            resources.ApplyResources(this.isReadKeyCheckEdit, "isReadKeyCheckEdit");
            this.isReadKeyCheckEdit.Name = "isReadKeyCheckEdit";
            this.isReadKeyCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.isReadKeyCheckEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.isReadKeyCheckEdit.Properties.Caption = resources.GetString("isReadKeyCheckEdit.Properties.Caption");
            // 
            // isUpdateKeyCheckEdit
            // 
            resources.ApplyResources(this.isUpdateKeyCheckEdit, "isUpdateKeyCheckEdit");
            this.isUpdateKeyCheckEdit.Name = "isUpdateKeyCheckEdit";
            this.isUpdateKeyCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.isUpdateKeyCheckEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.isUpdateKeyCheckEdit.Properties.Caption = resources.GetString("isUpdateKeyCheckEdit.Properties.Caption");
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // nameTextEdit
            // 
            resources.ApplyResources(this.nameTextEdit, "nameTextEdit");
            this.nameTextEdit.Name = "nameTextEdit";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // customKeyComboBox1
            // 
            this.customKeyComboBox1.BackColor = System.Drawing.Color.Transparent;
            this.customKeyComboBox1.KeyRef = null;
            resources.ApplyResources(this.customKeyComboBox1, "customKeyComboBox1");
            this.customKeyComboBox1.Name = "customKeyComboBox1";
            // 
            // UserKeyRoleControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.customKeyComboBox1);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.seosKeyIdComboBox);
            this.Controls.Add(this.updateKeyGroupControl);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.nameTextEdit);
            this.Controls.Add(this.labelControl1);
            this.Name = "UserKeyRoleControl";
            this.Load += new System.EventHandler(this.UserKeyRoleControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.randomNumbersCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secureMessagingCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seosKeyIdComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateKeyGroupControl)).EndInit();
            this.updateKeyGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.isWriteKeyCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isReadKeyCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isUpdateKeyCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CustomKeyComboBox customKeyComboBox1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit randomNumbersCheckEdit;
        private DevExpress.XtraEditors.CheckEdit secureMessagingCheckEdit;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ComboBoxEdit seosKeyIdComboBox;
        private DevExpress.XtraEditors.GroupControl updateKeyGroupControl;
        private DevExpress.XtraEditors.CheckEdit isWriteKeyCheckEdit;
        private DevExpress.XtraEditors.CheckEdit isReadKeyCheckEdit;
        private DevExpress.XtraEditors.CheckEdit isUpdateKeyCheckEdit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit nameTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
