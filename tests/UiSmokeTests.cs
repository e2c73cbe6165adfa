using System.Windows.Forms;
using ELBETO.UniversalEncoder.SeOsUniversalPlugin;
using ELBETO.UniversalProgrammer.Base;
using Xunit;

namespace Security.Tests
{
    public class UiSmokeTests
    {
        [Fact]
        public void EveryControlAndTheWizardOpenWithTheirResources()
        {
            var info = TestHost.ExecuteInfo("smoke");
            var instruction = new SeOsTechnologyPlugin().CreateWorkInstruction();
            using (var wizard = new SeosWorkInstructionWizard(new SeOsTechnologyPlugin(), new IWorkOrderInstruction[0], instruction, info))
            {
                wizard.Show();
                Application.DoEvents();
                Assert.True(wizard.Visible);
            }
            foreach (Control control in new Control[] { new SeosAdfConfigControl(), new SeOsKeySetControl(), new SeosKeyGridControl(),
                                                         new SeosPrivacyKeyConfigControl(), new UserKeyRoleControl(), new SeosCustomSummaryControl() })
            {
                using (var form = new Form())
                {
                    form.Controls.Add(control);
                    form.Show();
                    Application.DoEvents();
                }
            }
        }
    }
}
