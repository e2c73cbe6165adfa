using System.Collections.Generic;
using System.Linq;
using ElbetoGlobal.Smartcard.CardEdge.SEos;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    /// <summary>
    /// An access-list entry of a custom ADF: the keys (reference qualifiers) that may get or put
    /// one object tag, named for the user role they come from.
    /// </summary>
    public class SeosAdfEntry : SeosACLEntry
    {
        public string Name { get; set; }

        public List<SEosKeyID> GetKeyIdList()
        {
            return ReferenceQualifiers.Select(keyId => (SEosKeyID)keyId).ToList();
        }
    }
}
