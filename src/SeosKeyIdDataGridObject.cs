using ElbetoGlobal.Smartcard.CardEdge.SEos;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    /// <summary>A key slot as shown in the key ID lists and grid cells ("Key 3"); equal by slot.</summary>
    public class SeosKeyIdDataGridObject
    {
        public SeosKeyIdDataGridObject(SEosKeyID keyID)
        {
            KeyID = keyID;
        }

        public SEosKeyID KeyID { get; }

        public override bool Equals(object obj)
        {
            return obj is SeosKeyIdDataGridObject other && other.KeyID == KeyID;
        }

        public override int GetHashCode()
        {
            return KeyID.GetHashCode();
        }

        public override string ToString()
        {
            return Properties.Resources.Key + " " + (byte)KeyID;
        }
    }
}
