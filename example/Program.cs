// A short host program: it loads the Seos plug-in, builds the execute info for the simulated encoder,
// puts a blank card in the encoder's field and runs a work instruction on it.
using System;
using System.IO;
using ELBETO.PACSFormat;
using ELBETO.UniversalEncoder.SeOsUniversalPlugin;
using ELBETO.UniversalProgrammer.Base;
using ElbetoGlobal.Smartcard.CardEdge.Artemis;

namespace Example
{
    internal static class Program
    {
        private const string EncoderName = "Simulated encoder";

        private static int Main(string[] args)
        {
            var keyRef = EncoderKeyReference.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EncoderKeys.xml"), EncoderName);
            var executeInfo = new WorkOrderExecuteInfo { EncoderName = EncoderName, KeyRef = keyRef, FormatStore = new FormatStore() };
            DispatcherFactory.PutCardInField(EncoderName, keyRef.NewBlankCard(new byte[] { 0x04, 0xA1, 0xB2, 0xC3, 0xD4, 0xE5, 0xF6, 0x07 }));

            ITechnologyPlugin plugin = new SeOsTechnologyPlugin();
            var instruction = (WorkOrderInstruction)plugin.CreateWorkInstruction();
            instruction.SecureChannelKey = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

            var success = instruction.Execute(executeInfo, out var errorMsg);
            Console.WriteLine("{0} {1}: {2}", instruction.DataType, instruction.InstructionType, success ? "success" : "failed: " + errorMsg);
            Console.WriteLine("CSN: {0}", Helper.ByteArrayToHexString(instruction.CardSerialNumber));
            Console.WriteLine("Data: {0}", Helper.ByteArrayToHexString(instruction.Data));
            return success ? 0 : 1;
        }
    }
}
