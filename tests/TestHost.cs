using System;
using System.IO;
using System.Linq;
using ELBETO.PACSFormat;
using ELBETO.UniversalProgrammer.Base;
using ElbetoGlobal.Smartcard.CardEdge.Artemis;

// The tests share one process-wide simulated encoder state and Windows Forms; they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    /// <summary>The host's part for the tests: the simulated encoder's execute info and a blank card in its field.</summary>
    internal static class TestHost
    {
        public static readonly byte[] SecureChannelKey = { 1, 2, 3, 4, 5, 6, 7, 8 };

        public static WorkOrderExecuteInfo ExecuteInfo(string encoderName = "Test encoder")
        {
            var keyRef = EncoderKeyReference.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EncoderKeys.xml"), encoderName);
            return new WorkOrderExecuteInfo { EncoderName = encoderName, KeyRef = keyRef, FormatStore = new FormatStore() };
        }

        public static WorkOrderExecuteInfo WithBlankCard(string encoderName, byte[] csn)
        {
            var info = ExecuteInfo(encoderName);
            DispatcherFactory.PutCardInField(encoderName, info.KeyRef.NewBlankCard(csn));
            return info;
        }

        public static string Oid(WorkOrderExecuteInfo info, string label)
        {
            return info.KeyRef.KnownKeys.Concat(info.KeyRef.CustomerKeys).First(k => k.KeyLabel == label).OID;
        }
    }
}
