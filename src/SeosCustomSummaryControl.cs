/*
 * Builds a text summary of an SEOS application setup: the ADF OID, each object tag with the key
 * IDs listed for its get and put access, and the ADF privacy, MAC and custom keys with their hex
 * values or OIDs. Initialize stores the key reference, key set and memory map, then calls
 * GenerateAndUpdateSummary, which fills the labels and returns a longer text that the export
 * button writes to a file. The control is visible only while the instruction type is WriteCard and
 * the data type is Concatenated. A grid object turns a key-flag set into a " | " separated
 * description, and a dialog maps two check boxes, plus a hidden privacy bit, to and from those
 * flags.
 */
#region Using Directives

using DevExpress.XtraEditors;
using ELBETO.UniversalProgrammer.Base;
using ElbetoGlobal.Smartcard.CardEdge.SEos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

#endregion


namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
	#region SeOsUniversalPlugin.SeosCustomSummaryControl Class

	public class SeosCustomSummaryControl : UserControl
	{
		public SeosCustomSummaryControl()
		{
			InitializeComponent();
		}

		public WorkInstructionType InstructionType
		{
			get { return _instructionType; }
			set
			{ _instructionType = value;
				// Visible is worked out again from both properties on every set, so the order in
				// which a caller sets InstructionType and DataType does not matter.
				Visible = _instructionType == WorkInstructionType.WriteCard && DataType == DataType.Concatenated;
			}
		}

		public DataType DataType
		{
			get { return _dataType; }
			set
			{ _dataType = value;
				Visible = InstructionType == WorkInstructionType.WriteCard && _dataType == DataType.Concatenated;
			}
		}

		/// <summary>
		/// The three objects replace the empty defaults built in the field initializers. The
		/// summary text returned here is discarded; only the labels are refreshed.
		/// </summary>
		public void Initialize(EncoderKeyReference keyRef, SeOsKeySet keySet, SeosMemMap memMap)
		{
			_keyRef = keyRef;
			_keySet = keySet;
			_memMap = memMap;

			GenerateAndUpdateSummary();
		}

		/// <summary>
		/// The first custom key whose KeyID matches supplies the name, and its roles are joined
		/// with '/' in the order read, write, change key. For example, a key with IsReadKey and
		/// IsUpdateKey set and ID 3 gives "Name (Key 3 - read/change)", using the resource
		/// abbreviations. A key with no roles still gets "Name (Key 3 - )".
		/// </summary>
		private string GenerateSimpleKeyDescription(SEosKeyID keyID)
		{
			StringBuilder keyRoles = new StringBuilder();

			//--- Check if there's a custom key for the requested key ID
			foreach (SeosKey customKey in _keySet.CustomKeys.Values)
			{
				if (customKey.KeyID == keyID)
				{
					//--- Get roles for custom key
					if (customKey.IsReadKey)
					{
						keyRoles.Append(Properties.Resources.RoleAccessReadAbbrev);
					}

					if (customKey.IsWriteKey)
					{
						// The slash goes in only when a role is already present, so the text never
						// starts with a separator.
						if (keyRoles.Length > 0)
						{
							keyRoles.Append('/');
						}

						keyRoles.Append(Properties.Resources.RoleAccessWriteAbbrev);
					}

					if (customKey.IsUpdateKey)
					{
						if (keyRoles.Length > 0)
						{
							keyRoles.Append('/');
						}

						keyRoles.Append(Properties.Resources.RoleAccessChangeKeyAbbrev);
					}

					// The key is shown by its numeric byte value, not by its enum name.
					return String.Format("{0} ({1} {2} - {3})", customKey.Name, Properties.Resources.Key,
						 (byte)keyID, keyRoles);
				}
			}

			//--- Otherwise return only key ID
			return keyID.ToString() + " (" + keyID.ToString() + ")";
		}

		/// <summary>
		/// Finds the custom key with this ID, then looks for its OID first among NewCustomerKeys,
		/// which shows the hex value, and then among CustomerKeys, which shows only the OID. If
		/// both lists hold the OID, the new key wins. addKeyLabel adds the quoted key label and is
		/// set only for the exported text.
		/// </summary>
		private string GenerateCustomKeyDescription(SEosKeyID keyID, bool addKeyLabel)
		{
			foreach (SeosKey customKey in _keySet.CustomKeys.Values)
			{
				if (customKey.KeyID == keyID)
				{
					foreach (Key internalKey in _keyRef.NewCustomerKeys)
					{
						if (internalKey.OID == customKey.OID)
						{
							if (addKeyLabel)
							{
								return String.Format("{0} ({1} {2}): \"{3}\" {4}=\"{5}\"", customKey.Name, Properties.Resources.Key,
									((Byte)keyID).ToString(), internalKey.KeyLabel, Properties.Resources.Value,
									internalKey.KeyValueHex);
							}

							return String.Format("{0} ({1} {2}): {3}=\"{4}\"", customKey.Name, Properties.Resources.Key,
								((Byte)keyID).ToString(), Properties.Resources.Value, internalKey.KeyValueHex);
						}
					} // internal keys

					// Reached only when no new customer key has the custom key's OID.
					foreach (Key externalKey in _keyRef.CustomerKeys)
					{
						if (externalKey.OID == customKey.OID)
						{
							if (addKeyLabel)
							{
								return String.Format("{0} ({1} {2}): \"{3}\" {4}=\"{5}\"", customKey.Name, Properties.Resources.Key,
									((Byte)keyID).ToString(), externalKey.KeyLabel, Properties.Resources.OID, externalKey.OID);
							}

							return String.Format("{0} ({1} {2}): {3}=\"{4}\"", customKey.Name, Properties.Resources.Key,
								((Byte)keyID).ToString(), Properties.Resources.OID, externalKey.OID);
						}
					} // external keys
				}
			}

			// No matching custom key, or no key with its OID. The caller still appends this empty
			// string as a blank line.
			return String.Empty;
		}

		/// <summary>
		/// Same lookup order and output shapes as GenerateCustomKeyDescription, but matched by the
		/// given OID and headed by the given description, such as the ADF privacy or MAC key name.
		/// </summary>
		private string GeneratePrivacyKeyDescription(string keyDescription, string keyOID, bool addKeyLabel)
		{
			foreach (Key internalKey in _keyRef.NewCustomerKeys)
			{
				if (internalKey.OID == keyOID)
				{
					if (addKeyLabel)
					{
						return String.Format("{0}: \"{1}\" {2}=\"{3}\"", keyDescription, internalKey.KeyLabel,
							Properties.Resources.Value, internalKey.KeyValueHex);
					}

					return String.Format("{0}: {1}=\"{2}\"", keyDescription,
						Properties.Resources.Value, internalKey.KeyValueHex);
				}
			} // internal keys

			foreach (Key externalKey in _keyRef.CustomerKeys)
			{
				if (externalKey.OID == keyOID)
				{
					if (addKeyLabel)
					{
						return String.Format("{0}: \"{1}\" {2}=\"{3}\"", keyDescription, externalKey.KeyLabel,
							Properties.Resources.OID, externalKey.OID);
					}

					return String.Format("{0}: {1}=\"{2}\"", keyDescription,
						Properties.Resources.OID, externalKey.OID);
				}
			} // external keys

			return String.Empty;
		}

		/// <summary>
		/// Tags go into a SortedList, so they are listed in sorted string order. Each tag's key IDs
		/// keep the order in which they were first seen, with get entries before put entries within
		/// each ADF object. The map is declared outside the object loop, so it gathers tags from
		/// all objects.
		/// </summary>
		private string GenerateAndUpdateSummary()
		{
			StringBuilder detailsText = new StringBuilder();
			StringBuilder privacyText = new StringBuilder();
			StringBuilder detailedPrivacyText = new StringBuilder();

			//--- Object Tag
			SortedList<string, List<SEosKeyID>> objectTagList = new SortedList<string, List<SEosKeyID>>();
			foreach (SeosAdfObject adfObject in _memMap.SeosAdfObjectList)
			{
				foreach (SeosAdfEntry entry in adfObject.GetDataAccessList)
				{
					if (!objectTagList.ContainsKey(entry.ObjectTag))
					{
						objectTagList.Add(entry.ObjectTag, new List<SEosKeyID>());
					}

					// Each reference qualifier byte is cast to a key ID. Contains skips repeats,
					// so an ID named by several entries is listed once per tag.
					foreach (byte refQual in entry.ReferenceQualifiers)
					{
						if (!objectTagList[entry.ObjectTag].Contains((SEosKeyID)refQual))
						{
							objectTagList[entry.ObjectTag].Add((SEosKeyID)refQual);
						}
					}
				}

				foreach (SeosAdfEntry entry in adfObject.PutDataAccessList)
				{
					// A DF7 tag still shows up if a get entry names it, because only the put loop
					// skips it.
					if (!entry.ObjectTag.StartsWith("DF7")) //--- Exclude general authenticate
					{
						if (!objectTagList.ContainsKey(entry.ObjectTag))
						{
							objectTagList.Add(entry.ObjectTag, new List<SEosKeyID>());
						}

						foreach (byte refQual in entry.ReferenceQualifiers)
						{
							if (!objectTagList[entry.ObjectTag].Contains((SEosKeyID)refQual))
							{
								objectTagList[entry.ObjectTag].Add((SEosKeyID)refQual);
							}
						}
					}
				}

				// Every label update happens inside the ADF object loop. With no objects the
				// labels keep their earlier text and the key section of the returned text is
				// empty. Each pass writes the text anew, so the last pass shows every tag once.
				detailsText.Clear();
				privacyText.Clear();
				detailedPrivacyText.Clear();
				// The OID text comes from the static helper in SeosAdfConfigControl, shown as
				// ASCII or hex depending on the memory map's flag.
				adfOidSummaryLabel.Text = SeosAdfConfigControl.GenerateAdfOidDescription(_memMap.AdfOid, _memMap.ShowAdfAsAscii);

				foreach (KeyValuePair<string, List<SEosKeyID>> kvp in objectTagList)
				{
					// Each line reads "tag: key, key". A tag with no qualifiers is still listed,
					// with nothing after the colon.
					detailsText.Append(kvp.Key + ": ");
					for (int i = 0; i < kvp.Value.Count; ++i)
					{
						SEosKeyID keyID = kvp.Value[i];

						if (i > 0)
						{
							detailsText.Append(", ");
						}

						detailsText.Append(GenerateSimpleKeyDescription(keyID));
					}

					detailsText.AppendLine();
				}

				objectTagSummaryLabel.Text = detailsText.ToString();

				//--- Keys
				privacyText.AppendLine(
					GeneratePrivacyKeyDescription(_keySet.ADFPrivacyEncryptionKey.Name, _keySet.ADFPrivacyEncryptionKey.OID, false));
				// The label text leaves out key labels, while detailedPrivacyText, built next with
				// addKeyLabel true, includes them. Only the detailed form goes into the returned
				// text.
				privacyText.AppendLine(GeneratePrivacyKeyDescription(_keySet.ADFMacKey.Name, _keySet.ADFMacKey.OID, false));

				detailedPrivacyText.AppendLine(
					GeneratePrivacyKeyDescription(_keySet.ADFPrivacyEncryptionKey.Name, _keySet.ADFPrivacyEncryptionKey.OID, true));
				detailedPrivacyText.AppendLine(GeneratePrivacyKeyDescription(_keySet.ADFMacKey.Name, _keySet.ADFMacKey.OID, true));

				// Custom keys are listed in the dictionary's key order. Each one adds one line to
				// each builder, which is blank when no key with its OID exists.
				foreach (SEosKeyID keyID in _keySet.CustomKeys.Keys)
				{
					privacyText.AppendLine(GenerateCustomKeyDescription(keyID, false));
					detailedPrivacyText.AppendLine(GenerateCustomKeyDescription(keyID, true));
				}

				adfKeySummaryLabel.Text = privacyText.ToString();
			}

			// detailsText is reused for the returned text. The label captions and summaries are
			// read back from the labels, so the file matches what is on screen.
			detailsText.Clear();

			detailsText.AppendLine(adfOidLabel.Text);
			detailsText.AppendLine(adfOidSummaryLabel.Text);
			detailsText.AppendLine();
			detailsText.AppendLine();
			detailsText.AppendLine(objectsAndKeysUsedLabel.Text);
			detailsText.AppendLine("---------------------------------------------------------------------------");
			detailsText.AppendLine(objectTagSummaryLabel.Text);
			detailsText.AppendLine();
			detailsText.AppendLine(definedKeysLabel.Text);
			detailsText.AppendLine("---------------------------------------------------------------------------");
			detailsText.AppendLine(detailedPrivacyText.ToString());
			return detailsText.ToString();
		}

		/// <summary>
		/// The summary is generated again at export time, which also refreshes the labels.
		/// File.WriteAllText replaces any existing file. Any exception is logged through
		/// Logging.Instance and not rethrown.
		/// </summary>
		private void exportToFileButton_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
				dialog.DefaultExt = "txt";
				if (dialog.ShowDialog(ParentForm) == DialogResult.OK)
				{
					var fileName = dialog.FileName;
					try
					{
						File.WriteAllText(fileName, GenerateAndUpdateSummary());
					}
					catch (Exception ex)
					{
						Logging.Instance.LogException(this, TraceEventType.Error, ex);
					}
				}
			}
		}

		#region Private Variables

		/// <summary>
		/// Empty defaults stay in place until Initialize replaces them.
		/// </summary>
		private EncoderKeyReference _keyRef = new EncoderKeyReference();
		private SeosMemMap _memMap = new SeosMemMap();
		private SeOsKeySet _keySet = new SeOsKeySet();

		/// <summary>
		/// These defaults match the visible state, so the control starts out shown.
		/// </summary>
		private WorkInstructionType _instructionType = WorkInstructionType.WriteCard;
		private DataType _dataType = DataType.Concatenated;

		#endregion

		#region Designer Controls

		private LabelControl objectTagSummaryLabel;
		private SimpleButton exportToFileButton;
		private LabelControl adfOidLabel;
		private LabelControl adfOidSummaryLabel;
		private LabelControl objectsAndKeysUsedLabel;
		private LabelControl definedKeysLabel;
		private LabelControl adfKeySummaryLabel;
		private global::DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;

		/// <summary> Required designer variable. </summary>
		private readonly System.ComponentModel.IContainer components = null;

		/// <summary> Clean up any resources being used. </summary>
		/// <param name="disposing"> true if managed resources should be disposed; otherwise, false. </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		///<summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{
			this.objectTagSummaryLabel = new DevExpress.XtraEditors.LabelControl();
			this.exportToFileButton = new DevExpress.XtraEditors.SimpleButton();
			this.adfOidLabel = new DevExpress.XtraEditors.LabelControl();
			this.adfOidSummaryLabel = new DevExpress.XtraEditors.LabelControl();
			this.objectsAndKeysUsedLabel = new DevExpress.XtraEditors.LabelControl();
			this.definedKeysLabel = new DevExpress.XtraEditors.LabelControl();
			this.adfKeySummaryLabel = new DevExpress.XtraEditors.LabelControl();
			this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
			this.xtraScrollableControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// objectTagSummaryLabel
			// 
			this.objectTagSummaryLabel.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			this.objectTagSummaryLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.objectTagSummaryLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.objectTagSummaryLabel.AutoEllipsis = true;
			this.objectTagSummaryLabel.Location = new System.Drawing.Point(8, 111);
			this.objectTagSummaryLabel.Name = "objectTagSummaryLabel";
			this.objectTagSummaryLabel.Size = new System.Drawing.Size(340, 15);
			this.objectTagSummaryLabel.TabIndex = 2;
			// 
			// exportToFileButton
			// 
			this.exportToFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.exportToFileButton.Location = new System.Drawing.Point(258, 311);
			this.exportToFileButton.Name = "exportToFileButton";
			this.exportToFileButton.Size = new System.Drawing.Size(99, 24);
			this.exportToFileButton.TabIndex = 4;
			this.exportToFileButton.Text = "&Export to File...";
			this.exportToFileButton.Click += new System.EventHandler(this.exportToFileButton_Click);
			// 
			// adfOidLabel
			// 
			this.adfOidLabel.Appearance.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.adfOidLabel.Location = new System.Drawing.Point(8, 3);
			this.adfOidLabel.Name = "adfOidLabel";
			this.adfOidLabel.Size = new System.Drawing.Size(250, 13);
			this.adfOidLabel.TabIndex = 0;
			this.adfOidLabel.Text = "ADF OID";
			// 
			// adfOidSummaryLabel
			// 
			this.adfOidSummaryLabel.Location = new System.Drawing.Point(8, 23);
			this.adfOidSummaryLabel.Name = "adfOidSummaryLabel";
			this.adfOidSummaryLabel.Size = new System.Drawing.Size(6, 14);
			this.adfOidSummaryLabel.TabIndex = 1;
			this.adfOidSummaryLabel.Text = "A0 00 00 04 04";
			// 
			// objectsAndKeysUsedLabel
			// 
			this.objectsAndKeysUsedLabel.Appearance.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.objectsAndKeysUsedLabel.Location = new System.Drawing.Point(8, 69);
			this.objectsAndKeysUsedLabel.Name = "objectsAndKeysUsedLabel";
			this.objectsAndKeysUsedLabel.Size = new System.Drawing.Size(250, 13);
			this.objectsAndKeysUsedLabel.TabIndex = 2;
			this.objectsAndKeysUsedLabel.Text = "Objects and Keys Used";
			// 
			// definedKeysLabel
			// 
			this.definedKeysLabel.Appearance.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.definedKeysLabel.Location = new System.Drawing.Point(8, 185);
			this.definedKeysLabel.Name = "definedKeysLabel";
			this.definedKeysLabel.Size = new System.Drawing.Size(250, 13);
			this.definedKeysLabel.TabIndex = 4;
			this.definedKeysLabel.Text = "Defined Keys";
			// 
			// adfKeySummaryLabel
			// 
			this.adfKeySummaryLabel.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			this.adfKeySummaryLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.adfKeySummaryLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.adfKeySummaryLabel.AutoEllipsis = true;
			this.adfKeySummaryLabel.Location = new System.Drawing.Point(8, 201);
			this.adfKeySummaryLabel.Name = "adfKeySummaryLabel";
			this.adfKeySummaryLabel.Size = new System.Drawing.Size(340, 15);
			this.adfKeySummaryLabel.TabIndex = 3;
			// 
			// xtraScrollableControl1
			// 
			this.xtraScrollableControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.xtraScrollableControl1.Controls.Add(this.adfKeySummaryLabel);
			this.xtraScrollableControl1.Controls.Add(this.definedKeysLabel);
			this.xtraScrollableControl1.Controls.Add(this.objectTagSummaryLabel);
			this.xtraScrollableControl1.Controls.Add(this.objectsAndKeysUsedLabel);
			this.xtraScrollableControl1.Location = new System.Drawing.Point(4, 41);
			this.xtraScrollableControl1.Name = "xtraScrollableControl1";
			this.xtraScrollableControl1.Size = new System.Drawing.Size(356, 264);
			this.xtraScrollableControl1.TabIndex = 5;
			// 
			// SeosCustomSummaryControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtraScrollableControl1);
			this.Controls.Add(this.adfOidSummaryLabel);
			this.Controls.Add(this.adfOidLabel);
			this.Controls.Add(this.exportToFileButton);
			this.Name = "SeosCustomSummaryControl";
			this.Size = new System.Drawing.Size(375, 338);
			this.xtraScrollableControl1.ResumeLayout(false);
			this.xtraScrollableControl1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion

        #endregion
    }

    #endregion

    /// <summary>
    /// ToString gives the text shown for a flag set. Flags are always listed in the same fixed
    /// order, whatever their bit order.
    /// </summary>
    public class SeosKeyFlagsDataGridObject
    {
        public void AppendKeyFlagToDescription(StringBuilder sbFullDescription,
            SEosKeyFlags flag, string flagDescription)
        {
            // The test is true if any bit of flag is set in KeyFlags, and the separator is added
            // only after earlier text.
            if ((KeyFlags & flag) != 0)
            {
                if (sbFullDescription.Length > 0)
                {
                    sbFullDescription.Append(" | ");
                }

                sbFullDescription.Append(flagDescription);
            }
        }

        public override string ToString()
        {
            StringBuilder fullDescr = new StringBuilder();

            AppendKeyFlagToDescription(fullDescr, SEosKeyFlags.EnforceSecureMessaging,
                Properties.Resources.EnforceSecureMessaging);

            AppendKeyFlagToDescription(fullDescr, SEosKeyFlags.ExploitableForContactlessInterface,
                Properties.Resources.UseForContactlessInterface);

            AppendKeyFlagToDescription(fullDescr, SEosKeyFlags.ExploitableForContactInterface,
                Properties.Resources.UseForContactInterface);

            AppendKeyFlagToDescription(fullDescr, SEosKeyFlags.UsePseudoRandomNumberGeneratorWhenEstablishingSecureMessagingSession,
                Properties.Resources.UsePseudoRandomNumbers);

            AppendKeyFlagToDescription(fullDescr, SEosKeyFlags.PrivacyKey, Properties.Resources.PrivacyKey);

            return fullDescr.ToString();
        }

        /// <summary>
        /// New objects start with secure messaging enforced and the contactless interface allowed.
        /// </summary>
        public SEosKeyFlags KeyFlags = SEosKeyFlags.EnforceSecureMessaging | SEosKeyFlags.ExploitableForContactlessInterface;
    }

    public class SeosKeyFlagsDialog : DevExpress.XtraEditors.XtraForm
    {
        public SeosKeyFlagsDialog()
        {
            InitializeComponent();
        }

        public SEosKeyFlags KeyFlags
        {
            // The getter always sets ExploitableForContactlessInterface and never
            // ExploitableForContactInterface. Only the privacy, secure messaging and pseudo-random
            // bits come from the setter's value.
            get
            {
                SEosKeyFlags flags = SEosKeyFlags.ExploitableForContactlessInterface;
                if (_isPrivacyKey)
                {
                    flags |= SEosKeyFlags.PrivacyKey;
                }
                
                if (secureMessagingCheckEdit.Checked)
                {
                    flags |= SEosKeyFlags.EnforceSecureMessaging;
                }

                // The check box is the inverse of the flag. Checked leaves the pseudo-random flag
                // clear, and unchecked sets it.
                if (!randomNumbersCheckEdit.Checked)
                {
                    flags |= SEosKeyFlags.UsePseudoRandomNumberGeneratorWhenEstablishingSecureMessagingSession;
                }

                return flags;
            }

            set
            {
                // The privacy bit has no control, so it is kept in _isPrivacyKey and put back by
                // the getter.
                _isPrivacyKey = (value & SEosKeyFlags.PrivacyKey) != 0;
                secureMessagingCheckEdit.Checked = (value & SEosKeyFlags.EnforceSecureMessaging) != 0;
                // Inverse mapping: when the pseudo-random flag is clear, the "Use Random" box is
                // checked.
                randomNumbersCheckEdit.Checked = (value & SEosKeyFlags.UsePseudoRandomNumberGeneratorWhenEstablishingSecureMessagingSession) == 0;
            }
        }

        private bool _isPrivacyKey;

        #region Designer Controls

        /// <summary> Required designer variable. </summary>
        private readonly System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit secureMessagingCheckEdit;
        private DevExpress.XtraEditors.CheckEdit randomNumbersCheckEdit;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;

        /// <summary> Clean up any resources being used. </summary>
	 /// <param name="disposing"> true if managed resources should be disposed; otherwise, false. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        ///<summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeosKeyFlagsDialog));
			this.secureMessagingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.randomNumbersCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.secureMessagingCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.randomNumbersCheckEdit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// secureMessagingCheckEdit
			// 
			this.secureMessagingCheckEdit.Location = new System.Drawing.Point(12, 12);
			this.secureMessagingCheckEdit.Name = "secureMessagingCheckEdit";
			this.secureMessagingCheckEdit.Properties.Caption = "Require Secure Messaging For All Access";
			this.secureMessagingCheckEdit.Size = new System.Drawing.Size(200, 19);
			this.secureMessagingCheckEdit.TabIndex = 0;
			// 
			// randomNumbersCheckEdit
			// 
			this.randomNumbersCheckEdit.Location = new System.Drawing.Point(12, 37);
			this.randomNumbersCheckEdit.Name = "randomNumbersCheckEdit";
			this.randomNumbersCheckEdit.Properties.Caption = "Use Random For Secure Messaging";
			this.randomNumbersCheckEdit.Size = new System.Drawing.Size(200, 19);
			this.randomNumbersCheckEdit.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(125, 71);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(87, 24);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "&Cancel";
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(39, 71);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.TabIndex = 7;
			this.btnOk.Text = "&OK";
			// 
			// SeosKeyFlagsDialog
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.randomNumbersCheckEdit);
			this.Controls.Add(this.secureMessagingCheckEdit);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SeosKeyFlagsDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Key Properties";
			((System.ComponentModel.ISupportInitialize)(this.secureMessagingCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.randomNumbersCheckEdit.Properties)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion

		#endregion
    }
}
