/*
 * Wraps a DevExpress ComboBoxEdit that fills the control and lists Key objects from the key
 * reference between two fixed entries. Setting KeyRef rebuilds the list and keeps the current
 * choice by OID. The selection handler acts only when the create entry is chosen. It then either
 * stores the new key in the reference and selects it, or falls back to the no-key entry. A rebuild
 * never selects the create entry, so the handler returns at once for the selections that rebuilds
 * make.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ELBETO.UniversalProgrammer.Base;
using ELBETO.UniversalProgrammer.Core;
using ElbetoGlobal.UniversalEncoder.Stubs.BaseProgrammer;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    /// <summary>
    /// A list of the encoder's 16-byte customer keys, with a no-key entry first and a create-new-key
    /// entry last. Choosing the last makes a key through KeyCreateForm, adds it to the key
    /// reference and raises CustomKeyAddedEvent.
    /// </summary>
    public class CustomKeyComboBox : UserControl
    {
        /// <summary>
        /// Used both to filter the listed keys and as the length of keys made in KeyCreateForm, so
        /// a newly made key always passes the list's filter.
        /// </summary>
        private const int KeyLength = 16;
        /// <summary>
        /// The handler and the SelectedKeyOID setter compare items with these two instances, so
        /// every rebuild adds these same objects back rather than new ones.
        /// </summary>
        private readonly Key _noKey = new Key { KeyLabel = Properties.Resources.NoKeySelected };
        private readonly Key _newKey = new Key { KeyLabel = Properties.Resources.CreateNewKey };
        private readonly ComboBoxEdit _comboBox = new ComboBoxEdit { Dock = DockStyle.Fill };
        /// <summary>
        /// Null until KeyRef is set. While it is null the list holds only the two fixed entries,
        /// and choosing the create entry falls back to no key.
        /// </summary>
        private EncoderKeyReference _keyRef;

        public event CustomKeyAdded CustomKeyAddedEvent;

        public CustomKeyComboBox()
        {
            Height = _comboBox.Height;
            Controls.Add(_comboBox);
            _comboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
        }

        public EncoderKeyReference KeyRef
        {
            set
            {
                _keyRef = value;
                // SelectedKeyOID is read before the list is cleared, so a key that the new
                // reference still lists stays chosen; if it is gone, no key is chosen.
                PopulateCustomKeyCombobox(SelectedKeyOID);
            }
        }

        /// <summary>
        /// The chosen key's OID, empty for the no-key entry. Setting an OID that is not listed
        /// chooses the no-key entry.
        /// </summary>
        public string SelectedKeyOID
        {
            // A null selection and a null OID both give an empty string.
            get { return (_comboBox.SelectedItem as Key)?.OID ?? string.Empty; }
            set
            {
                // A null or empty value matches nothing and gives the no-key entry. Excluding
                // _newKey keeps the create entry from being chosen by OID, which would open the
                // dialog.
                Key key = _comboBox.Properties.Items.OfType<Key>().FirstOrDefault(k => k != _newKey && !string.IsNullOrEmpty(value) && k.OID == value);
                _comboBox.SelectedItem = key ?? _noKey;
            }
        }

        public void PopulateCustomKeyCombobox(string selectedKeyOID)
        {
            _comboBox.Properties.Items.Clear();
            _comboBox.Properties.Items.Add(_noKey);
            if (_keyRef != null)
            {
                foreach (Key key in _keyRef.GetAllCustomerKeysOfLength(KeyLength))
                {
                    _comboBox.Properties.Items.Add(key);
                }
            }
            _comboBox.Properties.Items.Add(_newKey);
            // May raise SelectedIndexChanged, but the handler returns because this never selects
            // the create entry.
            SelectedKeyOID = selectedKeyOID;
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_comboBox.SelectedItem != _newKey)
            {
                return;
            }

            if (_keyRef != null)
            {
                using (KeyCreateForm form = new KeyCreateForm(new EncoderInfo(_keyRef.EncoderName), _keyRef.CustomerKeys, KeyLength, 0))
                {
                    form.ShowSeosADFOidCheckBox = false;
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        _keyRef.CustomerKeys.Add(form.Key);
                        _keyRef.NewCustomerKeys.Add(form.Key);
                        // Rebuilds with the new OID so the new key is listed and selected before
                        // CustomKeyAddedEvent is raised.
                        PopulateCustomKeyCombobox(form.Key.OID);
                        CustomKeyAddedEvent?.Invoke(form.Key);
                        return;
                    }
                }
            }

            // Reached on Cancel or with no key reference, so the create entry never stays
            // selected. This re-enters the handler, which then returns.
            _comboBox.SelectedItem = _noKey;
        }
    }
}
