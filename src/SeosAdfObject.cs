using System.Collections.Generic;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    /// <summary>The Get Data and Put Data access lists of one ADF object.</summary>
    public class SeosAdfObject
    {
        public List<SeosAdfEntry> GetDataAccessList { get; set; } = new List<SeosAdfEntry>();
        public List<SeosAdfEntry> PutDataAccessList { get; set; } = new List<SeosAdfEntry>();
    }
}
