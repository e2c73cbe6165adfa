using System;
using System.Collections.Generic;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    /// <summary>
    /// The memory map of a custom ADF: its OID, the data object the instruction reads or writes,
    /// how it is written, and the ADF objects with their access lists.
    /// </summary>
    [Serializable]
    public class SeosMemMap
    {
        public string AdfOid { get; set; }
        public bool ShowAdfAsAscii { get; set; }
        public string PrimaryObjectTag { get; set; }
        public SeosCustomWriteMode CustomWriteMode { get; set; }
        public bool PrevWorkInstructionConfiguration { get; set; }
        public List<SeosAdfObject> SeosAdfObjectList { get; set; } = new List<SeosAdfObject>();
    }
}
