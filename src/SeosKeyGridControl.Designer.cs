namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    partial class SeosKeyGridControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeosKeyGridControl));
            this.seosKeysGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.keysRepositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colKeyFlags = new DevExpress.XtraGrid.Columns.GridColumn();
            this.keyFlagsRepositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colSeosKeyID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.keyIdRepositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colIsUpdateKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIsReadKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsWriteKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dataSet1 = new System.Data.DataSet();
            this.dtAppKeys = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataColumn7 = new System.Data.DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this.seosKeysGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keysRepositoryItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyFlagsRepositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyIdRepositoryItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtAppKeys)).BeginInit();
            this.SuspendLayout();
            // 
            // seosKeysGridControl
            // 
            resources.ApplyResources(this.seosKeysGridControl, "seosKeysGridControl");
            this.seosKeysGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("seosKeysGridControl.EmbeddedNavigator.Buttons.Append.Hint");
            this.seosKeysGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.seosKeysGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.seosKeysGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.seosKeysGridControl.EmbeddedNavigator.Buttons.First.Visible = false;
            this.seosKeysGridControl.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.seosKeysGridControl.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.seosKeysGridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.seosKeysGridControl.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.seosKeysGridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.seosKeysGridControl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("seosKeysGridControl.EmbeddedNavigator.Buttons.Remove.Hint");
            this.seosKeysGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("seosKeysGridControl.EmbeddedNavigator.TextLocation")));
            this.seosKeysGridControl.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.seosKeysGridControl_EmbeddedNavigator_ButtonClick);
            this.seosKeysGridControl.MainView = this.gridView1;
            this.seosKeysGridControl.Name = "seosKeysGridControl";
            this.seosKeysGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.keysRepositoryItemComboBox,
            this.keyFlagsRepositoryItemButtonEdit,
            this.keyIdRepositoryItemComboBox,
            this.repositoryItemCheckEdit1});
            this.seosKeysGridControl.UseEmbeddedNavigator = true;
            this.seosKeysGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDescription,
            this.colKey,
            this.colKeyFlags,
            this.colSeosKeyID,
            this.colIsUpdateKey,
            this.colIsReadKey,
            this.colIsWriteKey});
            this.gridView1.GridControl = this.seosKeysGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView1_ShowingEditor);
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colKey
            // 
            resources.ApplyResources(this.colKey, "colKey");
            this.colKey.ColumnEdit = this.keysRepositoryItemComboBox;
            this.colKey.FieldName = "CustomKey";
            this.colKey.Name = "colKey";
            // 
            // keysRepositoryItemComboBox
            // 
            resources.ApplyResources(this.keysRepositoryItemComboBox, "keysRepositoryItemComboBox");
            this.keysRepositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("keysRepositoryItemComboBox.Buttons"))))});
            this.keysRepositoryItemComboBox.Name = "keysRepositoryItemComboBox";
            this.keysRepositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.keysRepositoryItemComboBox.SelectedIndexChanged += new System.EventHandler(this.keysRepositoryItemComboBox_SelectedIndexChanged);
            // 
            // colKeyFlags
            // 
            resources.ApplyResources(this.colKeyFlags, "colKeyFlags");
            this.colKeyFlags.ColumnEdit = this.keyFlagsRepositoryItemButtonEdit;
            this.colKeyFlags.FieldName = "KeyFlags";
            this.colKeyFlags.Name = "colKeyFlags";
            this.colKeyFlags.OptionsColumn.ReadOnly = true;
            this.colKeyFlags.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // keyFlagsRepositoryItemButtonEdit
            // 
            resources.ApplyResources(this.keyFlagsRepositoryItemButtonEdit, "keyFlagsRepositoryItemButtonEdit");
            this.keyFlagsRepositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.keyFlagsRepositoryItemButtonEdit.Name = "keyFlagsRepositoryItemButtonEdit";
            this.keyFlagsRepositoryItemButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.keyFlagsRepositoryItemButtonEdit.Click += new System.EventHandler(this.keyFlagsRepositoryItemButtonEdit_Click);
            // 
            // colSeosKeyID
            // 
            this.colSeosKeyID.ColumnEdit = this.keyIdRepositoryItemComboBox;
            this.colSeosKeyID.FieldName = "SeosKeyID";
            this.colSeosKeyID.Name = "colSeosKeyID";
            resources.ApplyResources(this.colSeosKeyID, "colSeosKeyID");
            // 
            // keyIdRepositoryItemComboBox
            // 
            resources.ApplyResources(this.keyIdRepositoryItemComboBox, "keyIdRepositoryItemComboBox");
            this.keyIdRepositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("keyIdRepositoryItemComboBox.Buttons"))))});
            this.keyIdRepositoryItemComboBox.Name = "keyIdRepositoryItemComboBox";
            this.keyIdRepositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // colIsUpdateKey
            // 
            resources.ApplyResources(this.colIsUpdateKey, "colIsUpdateKey");
            this.colIsUpdateKey.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsUpdateKey.FieldName = "IsUpdateKey";
            this.colIsUpdateKey.Name = "colIsUpdateKey";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // colIsReadKey
            // 
            resources.ApplyResources(this.colIsReadKey, "colIsReadKey");
            this.colIsReadKey.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsReadKey.FieldName = "IsReadKey";
            this.colIsReadKey.Name = "colIsReadKey";
            // 
            // colIsWriteKey
            // 
            resources.ApplyResources(this.colIsWriteKey, "colIsWriteKey");
            this.colIsWriteKey.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsWriteKey.FieldName = "IsWriteKey";
            this.colIsWriteKey.Name = "colIsWriteKey";
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
            this.dtAppKeys});
            // 
            // dtAppKeys
            // 
            this.dtAppKeys.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn7});
            this.dtAppKeys.TableName = "App Keys";
            // 
            // dataColumn1
            // 
            this.dataColumn1.Caption = "Description";
            this.dataColumn1.ColumnName = "Description";
            // 
            // dataColumn2
            // 
            this.dataColumn2.Caption = "Custom Key";
            this.dataColumn2.ColumnName = "CustomKey";
            this.dataColumn2.DataType = typeof(object);
            // 
            // dataColumn3
            // 
            this.dataColumn3.Caption = "Key Flags";
            this.dataColumn3.ColumnName = "KeyFlags";
            this.dataColumn3.DataType = typeof(object);
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "SeosKeyID";
            this.dataColumn4.DataType = typeof(object);
            // 
            // dataColumn5
            // 
            this.dataColumn5.Caption = "Is Update Key";
            this.dataColumn5.ColumnName = "IsUpdateKey";
            this.dataColumn5.DataType = typeof(bool);
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "IsReadKey";
            this.dataColumn6.DataType = typeof(bool);
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "IsWriteKey";
            this.dataColumn7.DataType = typeof(bool);
            // 
            // SeosKeyGridControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.seosKeysGridControl);
            this.Name = "SeosKeyGridControl";
            this.Load += new System.EventHandler(this.SeosKeyGridControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.seosKeysGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keysRepositoryItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyFlagsRepositoryItemButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyIdRepositoryItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtAppKeys)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl seosKeysGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colKey;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox keysRepositoryItemComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn colSeosKeyID;
        private System.Data.DataSet dataSet1;
        private System.Data.DataTable dtAppKeys;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colKeyFlags;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit keyFlagsRepositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox keyIdRepositoryItemComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn colIsUpdateKey;
        private System.Data.DataColumn dataColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colIsReadKey;
        private DevExpress.XtraGrid.Columns.GridColumn colIsWriteKey;
        private System.Data.DataColumn dataColumn6;
        private System.Data.DataColumn dataColumn7;
    }
}
