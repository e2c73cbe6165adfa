/*
 * Declares the enums and delegate shared by the Seos plug-in, plus the entry point the host uses
 * to create Seos work instructions and to configure one through a modal wizard.
 */
namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin {
    using System;
    using System.Collections.Generic;
    using System.Resources;

    using ELBETO.UniversalProgrammer.Base;
    using System.Windows.Forms;

    public delegate void CustomKeyAdded(Key newKey);
    internal enum GdfSecurityLevel { None, Integrator0, IntegratorChange, ElbetoRole };
    internal enum SeosFactoryCardType { V1, V2, V3, Unknown };
    public enum SeosCustomWriteMode { Standard, Basic, UpdateOnly };
    public enum KeyType { CustomUser, KeySet }
    public enum AccessListType {Get, Put }
    public enum AdfEntryTableId { AdfRoot, ObjectTag, UserRole };
    public enum SeosKeyMode { Single, Multiple };

    /// <summary>The plug-in class that the host loads and calls for Seos work instructions.</summary>
    public class SeOsTechnologyPlugin : ITechnologyPlugin {
        /// <summary>
        /// Each call returns a new instance, which the host can then pass to
        /// ConfigureWorkInstruction.
        /// </summary>
        public IWorkOrderInstruction CreateWorkInstruction() {
            return new SeOsWorkInstruction();
        }

        public bool ConfigureWorkInstruction(IWorkOrderInstruction workInstruction, IList<IWorkOrderInstruction> previousWorkInstructions, WorkOrderExecuteInfo executeInfo) {
            // The using block disposes the wizard whether the dialog ends with OK or not.
            using (SeosWorkInstructionWizard wizard = new SeosWorkInstructionWizard(this, previousWorkInstructions, workInstruction, executeInfo)) {
                // Only OK counts as success; Cancel or any other dialog result returns false.
                return wizard.ShowDialog() == DialogResult.OK;
            }
        }
    }
}
