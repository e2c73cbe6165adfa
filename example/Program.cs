// A short host program: it loads the Seos plug-in, builds the execute info for the simulated encoder,
// puts a blank card in the encoder's field, has the plug-in's wizard configure a work order and runs
// the work order on the card. The value of a custom write is the command line's text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ELBETO.PACSFormat;
using ELBETO.UniversalEncoder.SeOsUniversalPlugin;
using ELBETO.UniversalProgrammer.Base;
using ElbetoGlobal.Smartcard.CardEdge.Artemis;

namespace Example
{
    /// <summary>The custom data plug-in the wizard lists: its value is the command line's text.</summary>
    internal class CommandLineText : ICustomDataPlugin
    {
        public uint PluginID => 1;

        public override string ToString() => "Command line text";
    }

    internal static class Program
    {
        private const string EncoderName = "Simulated encoder";

        [STAThread]
        private static int Main(string[] args)
        {
            var keyRef = EncoderKeyReference.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EncoderKeys.xml"), EncoderName);
            var executeInfo = new WorkOrderExecuteInfo { EncoderName = EncoderName, KeyRef = keyRef, FormatStore = new FormatStore() };
            DispatcherFactory.PutCardInField(EncoderName, keyRef.NewBlankCard(new byte[] { 0x04, 0xA1, 0xB2, 0xC3, 0xD4, 0xE5, 0xF6, 0x07 }));
            var customData = new CommandLineText();
            CustomDataPluginManager.CustomDataPluginTable[customData.PluginID] = customData;

            ITechnologyPlugin plugin = new SeOsTechnologyPlugin();
            var workOrder = new List<IWorkOrderInstruction>();
            while (true)
            {
                var instruction = plugin.CreateWorkInstruction();
                if (!plugin.ConfigureWorkInstruction(instruction, new List<IWorkOrderInstruction>(workOrder), executeInfo))
                    break;
                workOrder.Add(instruction);
                if (XtraMessageBox.Show("Add another work instruction?", "Work order", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    break;
            }

            bool allSucceeded = true;
            for (int i = 0; i < workOrder.Count; i++)
            {
                var instruction = (WorkOrderInstruction)workOrder[i];
                instruction.SecureChannelKey = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
                if (instruction.CustomInfo != null)
                    instruction.CustomInfo.CurrentValue = Encoding.ASCII.GetBytes(string.Join(" ", args));
                executeInfo.PreviousWorkInstructions = workOrder.GetRange(0, i);

                var success = instruction.Execute(executeInfo, out var errorMsg);
                allSucceeded &= success;
                Console.WriteLine("{0} {1}: {2}", instruction.DataType, instruction.InstructionType, success ? "success" : "failed: " + errorMsg);
                Console.WriteLine("  CSN: {0}", Helper.ByteArrayToHexString(instruction.CardSerialNumber));
                Console.WriteLine("  Data: {0}", Helper.ByteArrayToHexString(instruction.Data));
            }
            Console.WriteLine("{0} work instruction(s) run.", workOrder.Count);
            return allSucceeded ? 0 : 1;
        }
    }
}
