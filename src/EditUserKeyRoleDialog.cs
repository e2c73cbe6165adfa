/*
 * Builds an XtraForm in code that holds one UserKeyRoleControl, with OK and Cancel in a bottom
 * panel. KeyIdEnabled, SeosKeySet and Initialize only forward to that control, and SeosKey is read
 * back from it.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ELBETO.UniversalProgrammer.Base;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    /// <summary>A dialog around UserKeyRoleControl; OK closes it only when the role validates.</summary>
    public class EditUserKeyRoleDialog : XtraForm
    {
        private readonly UserKeyRoleControl _userKeyRoleControl = new UserKeyRoleControl { Dock = DockStyle.Fill };

        public EditUserKeyRoleDialog()
        {
            Text = "User role";
            var okButton = new SimpleButton { Text = "OK", Dock = DockStyle.Right };
            var cancelButton = new SimpleButton { Text = "Cancel", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
            var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttonPanel.Controls.Add(okButton);
            buttonPanel.Controls.Add(cancelButton);
            // The client area is the control's own size plus the button panel's height.
            ClientSize = new System.Drawing.Size(_userKeyRoleControl.Width, _userKeyRoleControl.Height + buttonPanel.Height);
            Controls.Add(_userKeyRoleControl);
            Controls.Add(buttonPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = okButton;
            CancelButton = cancelButton;
            // OK has no DialogResult of its own, so a failed validation leaves the dialog open.
            // Setting DialogResult here closes a modal form, while Cancel closes through its
            // preset DialogResult.
            okButton.Click += (sender, e) =>
            {
                if (_userKeyRoleControl.ValidateConfiguration())
                {
                    DialogResult = DialogResult.OK;
                }
            };
        }

        public bool KeyIdEnabled
        {
            set { _userKeyRoleControl.KeyIdEnabled = value; }
        }

        public SeOsKeySet SeosKeySet
        {
            set { _userKeyRoleControl.SeosKeySet = value; }
        }

        public SeosKey SeosKey => _userKeyRoleControl.SeosKey;

        public void Initialize(EncoderKeyReference keyRef, SeosKey key)
        {
            // Passes a new, empty SeosMemMap, so no memory map comes from the caller.
            _userKeyRoleControl.Initialize(keyRef, key, new SeosMemMap());
        }
    }
}
