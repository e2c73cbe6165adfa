using System.Collections.Generic;
using System.Linq;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    /// <summary>
    /// The memory map of a custom ADF: its OID, the data object the instruction reads or writes,
    /// how it is written, and the ADF objects with their access lists.
    /// </summary>
    public class SeosMemMap
    {
        public string AdfOid { get; set; }
        public bool ShowAdfAsAscii { get; set; }
        public string PrimaryObjectTag { get; set; }
        public SeosCustomWriteMode CustomWriteMode { get; set; }
        public bool PrevWorkInstructionConfiguration { get; set; }
        public List<SeosAdfObject> SeosAdfObjectList { get; set; } = new List<SeosAdfObject>();

        /// <summary>A deep copy: changing the copy's access lists leaves this map as it is.</summary>
        public object Clone()
        {
            SeosMemMap copy = (SeosMemMap)MemberwiseClone();
            copy.SeosAdfObjectList = SeosAdfObjectList.Select(adfObject => new SeosAdfObject
            {
                GetDataAccessList = adfObject.GetDataAccessList.Select(CloneEntry).ToList(),
                PutDataAccessList = adfObject.PutDataAccessList.Select(CloneEntry).ToList(),
            }).ToList();
            return copy;
        }

        private static SeosAdfEntry CloneEntry(SeosAdfEntry entry)
        {
            return new SeosAdfEntry { Name = entry.Name, ObjectTag = entry.ObjectTag, ReferenceQualifiers = new List<byte>(entry.ReferenceQualifiers) };
        }
    }
}
