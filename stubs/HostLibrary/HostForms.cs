// Stand-in for the host program's library: its plug-in registry, its dialogs (text entry, new
// customer key, new key set) and its format grid, small and working, on Windows Forms.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using ELBETO.PACSFormat;
using ELBETO.UniversalProgrammer.Base;
using ElbetoGlobal.Smartcard.Reader.Artemis.Configuration;
using ElbetoGlobal.UniversalEncoder.Stubs.BaseProgrammer;

namespace ElbetoGlobal.UniversalEncoder.Stubs.BaseProgrammer
{
    public class EncoderInfo
    {
        public EncoderInfo(string encoderName) { EncoderName = encoderName; }

        public string EncoderName { get; }
    }
}

namespace ELBETO.UniversalProgrammer.Base
{
    /// <summary>A technology plug-in's key set control, which the host asks to validate.</summary>
    public interface IKeySetControl
    {
        bool ValidateKeys();
    }

    /// <summary>A plug-in that supplies the value of a custom data field.</summary>
    public interface ICustomDataPlugin
    {
        uint PluginID { get; }
    }

    /// <summary>The custom data plug-ins the host has loaded, by plug-in ID.</summary>
    public static class CustomDataPluginManager
    {
        public static Dictionary<uint, ICustomDataPlugin> CustomDataPluginTable { get; } = new Dictionary<uint, ICustomDataPlugin>();
    }

    /// <summary>A dialog base: a panel of fields above OK and Cancel.</summary>
    public class EntryForm : XtraForm
    {
        protected readonly FlowLayoutPanel Fields = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true };
        public readonly Button OkButton = new Button { Text = "OK" };

        public EntryForm()
        {
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { cancel, OkButton });
            Controls.Add(Fields);
            Controls.Add(buttons);
            AcceptButton = OkButton;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(360, 180);
            OkButton.Click += (sender, e) => { if (Accept()) DialogResult = DialogResult.OK; };
        }

        /// <summary>Checks the entry; OK closes the dialog only when it passes.</summary>
        protected virtual bool Accept() { return true; }
    }

    /// <summary>Asks for one line of text, held to a mask and a length.</summary>
    public class MaskedTextEntryDialog : EntryForm
    {
        private readonly Label _label = new Label { AutoSize = true };
        private readonly TextBox _textBox = new TextBox { Width = 320 };

        public MaskedTextEntryDialog()
        {
            Fields.Controls.Add(_label);
            Fields.Controls.Add(_textBox);
        }

        public bool IsHexEntry { get; set; }
        public int MinCharacters { get; set; }
        public int MaxCharacters { get; set; } = int.MaxValue;
        public string EditMask { get; set; }
        public MaskType EditMaskType { get; set; }
        public string DescriptiveTextLabel { get => _label.Text; set => _label.Text = value; }
        public string TextEntry { get => _textBox.Text; set => _textBox.Text = value ?? string.Empty; }

        protected override bool Accept()
        {
            string text = TextEntry;
            bool matches = EditMaskType != MaskType.RegEx || Regex.IsMatch(text, "^(?:" + EditMask + ")$");
            if (IsHexEntry && text.Length % 2 != 0) matches = false;
            if (text.Length >= MinCharacters && text.Length <= MaxCharacters && matches) return true;
            string count = MinCharacters > 0 || MaxCharacters < int.MaxValue ? $"{MinCharacters} to {MaxCharacters} " : "";
            XtraMessageBox.Show($"Enter {count}characters that match the required form.", Text);
            return false;
        }
    }

    internal static class NewKeys
    {
        /// <summary>A fresh customer key OID.</summary>
        public static string Oid() { return "03010709" + Helper.ByteArrayToHexString(Helper.GenerateRandomBytes(8)); }
    }
}

namespace ELBETO.UniversalProgrammer.Core
{
    /// <summary>Makes a new customer key of the given length, named by the user.</summary>
    public class KeyCreateForm : EntryForm
    {
        private readonly TextBox _name = new TextBox { Width = 320 };
        private readonly CheckBox _seosAdfOid = new CheckBox { Text = "Seos ADF OID", AutoSize = true };
        private readonly List<Key> _existingKeys;
        private readonly int _keyLength;

        public KeyCreateForm(EncoderInfo encoderInfo, IEnumerable<Key> existingKeys, int keyLength, int keyIndex)
        {
            _existingKeys = existingKeys.ToList();
            _keyLength = keyLength;
            Text = "New key for " + encoderInfo.EncoderName;
            Fields.Controls.Add(new Label { Text = "Key name:", AutoSize = true });
            Fields.Controls.Add(_name);
            Fields.Controls.Add(_seosAdfOid);
        }

        public bool ShowSeosADFOidCheckBox { get => _seosAdfOid.Visible; set => _seosAdfOid.Visible = value; }
        public string KeyName { get => _name.Text; set => _name.Text = value; }
        public Key Key { get; private set; }

        protected override bool Accept()
        {
            if (string.IsNullOrWhiteSpace(KeyName) || _existingKeys.Any(key => key.KeyLabel == KeyName))
            {
                XtraMessageBox.Show("Enter a key name that is not in use.", Text);
                return false;
            }
            Key = new Key { KeyLabel = KeyName, OID = NewKeys.Oid(), Length = _keyLength, KeyValueHex = Helper.ByteArrayToHexString(Helper.GenerateRandomBytes(_keyLength)) };
            return true;
        }
    }

    /// <summary>The selected format's parameters in an editable grid.</summary>
    public class FormatGridControl : UserControl
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
        private readonly DataTable _parameters = new DataTable();
        private Format _format = new Format();

        public FormatGridControl()
        {
            _parameters.Columns.Add("Name", typeof(string)).ReadOnly = true;
            _parameters.Columns.Add("Bits", typeof(int)).ReadOnly = true;
            _parameters.Columns.Add("Value", typeof(string));
            _grid.DataSource = _parameters;
            Controls.Add(_grid);
        }

        public IFormatStore FormatStore { get; set; }
        public WorkInstructionType InstructionType { get; set; }
        public IList<IWorkOrderInstruction> PreviousWorkInstructions { set { } }
        public string SelectedFormatName { get => _format.FormatName; set => _format.FormatName = value; }

        public void SetSelectedFormat(Format format)
        {
            _format = format;
            _parameters.Rows.Clear();
            foreach (var parameter in format.Parameters)
                _parameters.Rows.Add(parameter.Name, parameter.BitLength, parameter.Value.ToString());
            _grid.ReadOnly = InstructionType == WorkInstructionType.Read;
        }

        /// <summary>Sets a parameter's value as the user would in the grid.</summary>
        public void SetParameterValue(string name, string value)
        {
            _parameters.Rows.Cast<DataRow>().First(row => (string)row["Name"] == name)["Value"] = value;
        }

        public bool ValidateSelectedFormatParameters(out string message)
        {
            foreach (DataRow row in _parameters.Rows)
            {
                if (!long.TryParse(row["Value"] as string, out long value) || value < 0 || value >= 1L << (int)row["Bits"])
                {
                    message = $"{row["Name"]} must be a number from 0 to {(1L << (int)row["Bits"]) - 1}.";
                    return false;
                }
            }
            message = string.Empty;
            return true;
        }

        public Format SelectedFormat
        {
            get
            {
                var parameters = _parameters.Rows.Cast<DataRow>().Select(row =>
                    new FormatParameter((string)row["Name"], (int)row["Bits"], long.TryParse(row["Value"] as string, out long value) ? value : 0));
                return new Format(_format.FormatName, parameters.ToList());
            }
        }
    }
}

namespace ELBETO.UniversalProgrammer.Core.KeyManagement
{
    /// <summary>Makes a new named key set in the encoder's key reference.</summary>
    public class KeySetForm : EntryForm
    {
        private static readonly Dictionary<string, KeyIdentifier[]> NewKeysByType = new Dictionary<string, KeyIdentifier[]>
        {
            ["Seos GDF"] = new[] { KeyIdentifier.CustomGdfPrivEncKeyOID, KeyIdentifier.CustomGdfPrivMacKeyOID, KeyIdentifier.CustomGdfAuthKeyOID,
                                   KeyIdentifier.StandardGdfPrivEncKeyOID, KeyIdentifier.StandardGdfPrivMacKeyOID, KeyIdentifier.StandardGdfAuthKeyOID,
                                   KeyIdentifier.InstantGdfPrivEncKeyOID, KeyIdentifier.InstantGdfPrivMacKeyOID, KeyIdentifier.IntegratorGdfPrivEncKeyOID,
                                   KeyIdentifier.IntegratorGdfPrivMacKeyOID, KeyIdentifier.IntegratorGdfAuthKeyOID, KeyIdentifier.ELBETOKeyRollingKeyOID },
            ["Seos"] = new[] { KeyIdentifier.ElbetoAccessA1AdfKey0EncOID, KeyIdentifier.ElbetoAccessA1AdfKey0MacOID, KeyIdentifier.ElbetoAccessA1AdfKeyReadOID,
                               KeyIdentifier.ElbetoAccessA1AdfKeyWriteOID, KeyIdentifier.ElbetoAccessA1AdfKeyLicenseOID },
            ["SO"] = new[] { KeyIdentifier.ElbetoAccessB5DataEncryptionOID },
        };

        private static readonly Dictionary<string, KeyIdentifier[]> CopiedKeysByType = new Dictionary<string, KeyIdentifier[]>
        {
            ["Seos GDF"] = new KeyIdentifier[0],
            ["Seos"] = new[] { KeyIdentifier.ElbetoAccessA0AdfOID },
            ["SO"] = new KeyIdentifier[0],
        };

        private readonly TextBox _name = new TextBox { Width = 320 };
        private readonly EncoderKeyReference _keyRef;

        private KeySetForm(string encoderName, EncoderKeyReference keyRef, string keySetType)
        {
            _keyRef = keyRef;
            Text = $"New {keySetType} key set for {encoderName}";
            Fields.Controls.Add(new Label { Text = "Key set name:", AutoSize = true });
            Fields.Controls.Add(_name);
        }

        public string KeySetName { get => _name.Text; set => _name.Text = value; }

        protected override bool Accept()
        {
            if (!string.IsNullOrWhiteSpace(KeySetName) && !_keyRef.KeySets.ContainsKey(KeySetName)) return true;
            XtraMessageBox.Show("Enter a key set name that is not in use.", Text);
            return false;
        }

        /// <summary>
        /// Asks for a name and adds a key set of that type: fresh customer keys for the roles the type
        /// sets, the Standard set's keys for the others. Null when cancelled.
        /// </summary>
        public static string CreateNewKeySet(string encoderName, EncoderKeyReference keyRef, string keySetType, bool groupKeysMode, bool readOnly)
        {
            using (var form = new KeySetForm(encoderName, keyRef, keySetType))
            {
                if (form.ShowDialog() != DialogResult.OK) return null;
                var standard = keyRef.KeySets["Standard"];
                var keySet = CopiedKeysByType[keySetType].ToDictionary(role => role, role => standard[role]);
                foreach (var role in NewKeysByType[keySetType])
                {
                    var key = new Key { KeyLabel = standard[role].KeyLabel, OID = NewKeys.Oid(), KeyValueHex = Helper.ByteArrayToHexString(Helper.GenerateRandomBytes(16)) };
                    keyRef.CustomerKeys.Add(key);
                    keyRef.NewCustomerKeys.Add(key);
                    keySet[role] = key;
                }
                keyRef.KeySets[form.KeySetName] = keySet;
                return form.KeySetName;
            }
        }
    }
}
