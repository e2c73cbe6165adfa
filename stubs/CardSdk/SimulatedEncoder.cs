// Stand-in for the card SDK's encoder access: a simulated encoder (dispatcher, SAM and Seos programmer)
// acting on one simulated Seos card in its field. It keeps the card's state for the life of the process
// and checks every key offered against the card's key slots, as a card would; nothing comes from a table.
using System;
using System.Collections.Generic;
using System.Linq;
using ElbetoGlobal.Asn1.Messaging.Artemis;
using ElbetoGlobal.Asn1.Messaging.Artemis.Support;
using ElbetoGlobal.Smartcard.CardEdge.SEos;
using ElbetoGlobal.UniversalEncoder.Stubs.SeosProgrammer;

namespace ElbetoGlobal.Smartcard.CardEdge.Artemis
{
    /// <summary>One file of the card (the GDF or an ADF): its key slots, access lists and data objects.</summary>
    public class SimulatedCardFile
    {
        public readonly Dictionary<SEosKeyID, string[]> PrivacyKeys = new Dictionary<SEosKeyID, string[]>();
        public readonly Dictionary<SEosKeyID, string> AuthenticationKeys = new Dictionary<SEosKeyID, string>();
        public readonly List<SeosACLEntry> PutDataAccessList = new List<SeosACLEntry>();
        public readonly List<SeosACLEntry> GetDataAccessList = new List<SeosACLEntry>();
        public readonly Dictionary<string, string> DataObjects = new Dictionary<string, string>();

        // The access-control application's secure object: the key that writes it and its PAC bits.
        public string WriteKeyOid;
        public bool[] Pac;
    }

    /// <summary>A Seos card: its serial number, its GDF and its ADFs by OID.</summary>
    public class SimulatedCard
    {
        public SimulatedCard(byte[] csn) { Csn = csn; }

        public byte[] Csn { get; }
        public SimulatedCardFile Gdf { get; } = new SimulatedCardFile();
        public Dictionary<string, SimulatedCardFile> Adfs { get; } = new Dictionary<string, SimulatedCardFile>();
    }

    public static class DispatcherFactory
    {
        private static readonly Dictionary<string, SimulatedCard> Fields = new Dictionary<string, SimulatedCard>();

        /// <summary>Puts a card in the field of the named encoder, where it stays for the life of the process.</summary>
        public static void PutCardInField(string encoderName, SimulatedCard card)
        {
            lock (Fields) Fields[encoderName ?? string.Empty] = card;
        }

        public static SimulatedCard CardInField(string encoderName)
        {
            lock (Fields) return Fields.TryGetValue(encoderName ?? string.Empty, out var card) ? card : null;
        }

        public static Dispatcher BuildDispatcher(string encoderName)
        {
            return new Dispatcher(encoderName);
        }
    }

    public class Dispatcher : IDisposable
    {
        private readonly string _encoderName;

        internal Dispatcher(string encoderName) { _encoderName = encoderName; }

        public ArtemisSam GetArtemisSam() { return new ArtemisSam(_encoderName); }

        public void Dispose() { }
    }

    public class ArtemisSam : IDisposable
    {
        internal ArtemisSam(string encoderName) { EncoderName = encoderName; }

        internal string EncoderName { get; }
        internal bool FieldOn { get; private set; }

        /// <summary>Number of resets: one for each attempt that reaches the SAM.</summary>
        public static int ResetCount { get; private set; }

        public void Reset() { ResetCount++; FieldOn = true; }

        public void TurnOffField() { FieldOn = false; }

        public void Dispose() { FieldOn = false; }
    }
}

namespace ElbetoGlobal.UniversalEncoder.Stubs.SeosProgrammer
{
    using ElbetoGlobal.Smartcard.CardEdge;
    using ElbetoGlobal.Smartcard.CardEdge.Artemis;

    /// <summary>Runs Seos commands on the card in the SAM's field.</summary>
    public class SeosProgrammer : IDisposable
    {
        private readonly ArtemisSam _sam;
        private bool _secureSession;
        private SimulatedCardFile _selected;
        private SimulatedCardFile _authenticatedFile;
        private SEosKeyID? _authenticatedKey;

        public SeosProgrammer(ArtemisSam sam) { _sam = sam; }

        public byte[] SecureChannelMasterKey { get; set; }
        public SEosAlgoID CipherAlgoId { get; set; }
        public SEosAlgoID HashAlgoId { get; set; }
        public SeosCardAlgos CardAlgos { get; } = new SeosCardAlgos();

        public void StartSecureSession()
        {
            if (SecureChannelMasterKey == null || SecureChannelMasterKey.Length == 0)
                throw new ArtemisMessageException("No secure channel key is set.");
            _secureSession = true;
        }

        private SimulatedCard Card
        {
            get
            {
                if (!_secureSession) throw new ArtemisMessageException("No secure session.");
                var card = DispatcherFactory.CardInField(_sam.EncoderName);
                if (card == null || !_sam.FieldOn) throw new ArtemisMessageException("No card in the field.");
                return card;
            }
        }

        public CardInfo ScanFieldForCard() { return new CardInfo { Csn = (byte[])Card.Csn.Clone() }; }

        public void DetermineCardAlgoInfo(out SEosAlgoID cipherAlgoId, out SEosAlgoID hashAlgoId)
        {
            _ = Card; // a card must be in the field
            cipherAlgoId = CardAlgos.CipherAlgoId = SEosAlgoID.Aes128Cbc;
            hashAlgoId = CardAlgos.HashAlgoId = SEosAlgoID.Sha256;
        }

        public void SelectByAID() { Select(null); }

        public void SelectGDF() { Select(Card.Gdf); }

        public void SelectADF(SEosKeyID privacyKeyId, string adfOid) { Select(FindAdf(adfOid)); }

        public bool IsGenuineELBETOCard() { return Card != null; }

        public void AuthenticateGDF(string privEncOid, string privMacOid, string authKeyOid, SEosKeyID privacyKeyId, SEosKeyID authKeyId)
        {
            Select(Card.Gdf);
            if (!KeysMatch(Card.Gdf, privEncOid, privMacOid, authKeyOid, privacyKeyId, authKeyId))
                throw new SamAuthenticationException("GDF authentication refused.");
            Authenticated(authKeyId);
        }

        public void Authenticate(string adfOid, string privEncOid, string privMacOid, string authKeyOid, SEosKeyID privacyKeyId, SEosKeyID authKeyId)
        {
            Select(FindAdf(adfOid));
            if (!KeysMatch(_selected, privEncOid, privMacOid, authKeyOid, privacyKeyId, authKeyId))
                throw new SeosProgrammerException(SeosProgramerStatus.SW_AUTHENTICATION_ERROR, "Authentication error");
            Authenticated(authKeyId);
        }

        public void LoadOrChangeAuthenticationKey(SeosAuthenticationKeyObject key)
        {
            RequireAuthentication().AuthenticationKeys[key.KeyId] = key.AuthenticationKeyOid;
        }

        public void LoadOrChangePrivacyKey(SeosPrivacyKeyObject key)
        {
            RequireAuthentication().PrivacyKeys[key.KeyId] = new[] { key.EncryptionKeyOid, key.MacKeyOid };
        }

        public void CreateADF(SeosCreateADFParameters parameters)
        {
            AuthenticateGDF(parameters.GDFPrivEncKeyOid, parameters.GDFPrivMacKeyOid, parameters.GDFAuthKeyOid, parameters.GDFPrivKeyId, parameters.GDFAuthKeyId);
            if (Card.Adfs.ContainsKey(parameters.ADFOid))
                throw new SeosProgrammerException(SeosProgramerStatus.SW_CONDITIONS_NOT_SATISFIED, "The card already holds ADF " + parameters.ADFOid + ".");
            var adf = new SimulatedCardFile();
            foreach (var privacyKey in parameters.PrivacyKeyObjects)
                adf.PrivacyKeys[privacyKey.KeyId] = new[] { privacyKey.EncryptionKeyOid, privacyKey.MacKeyOid };
            foreach (var authKey in parameters.AuthenticationKeyObjects)
                adf.AuthenticationKeys[authKey.KeyId] = authKey.AuthenticationKeyOid;
            adf.PutDataAccessList.AddRange(parameters.PutDataAccessList);
            adf.GetDataAccessList.AddRange(parameters.GetDataAccessList);
            Card.Adfs[parameters.ADFOid] = adf;
            Select(null);
        }

        public void RemoveADF(string adfOid)
        {
            FindAdf(adfOid);
            RequireAuthentication(Card.Gdf);
            Card.Adfs.Remove(adfOid);
            Select(null);
        }

        public void PutData(string objectTag, string hexData)
        {
            RequireAccess(RequireAuthentication().PutDataAccessList, objectTag);
            _selected.DataObjects[objectTag] = hexData;
        }

        public string GetData(string objectTag, int offset)
        {
            RequireAccess(RequireAuthentication().GetDataAccessList, objectTag);
            if (!_selected.DataObjects.TryGetValue(objectTag, out var hexData))
                throw new SeosProgrammerException(SeosProgramerStatus.SW_DATA_NOT_FOUND, "Data object not found: " + objectTag);
            return hexData.Substring(Math.Min(hexData.Length, offset * 2));
        }

        public void CreatePACSOApplication(SeosCreateSOApplicationParameters parameters)
        {
            AuthenticateGDF(parameters.GDFPrivEncKeyOid, parameters.GDFPrivMacKeyOid, parameters.GDFAuthKeyOid, parameters.GDFPrivKeyId, parameters.GDFAuthKeyId);
            var adf = new SimulatedCardFile { WriteKeyOid = parameters.ADFKey2Oid };
            adf.PrivacyKeys[SEosKeyID.SamEsamAuthenticationKey] = new[] { parameters.ADFKey0EncOid, parameters.ADFKey0MacOid };
            adf.AuthenticationKeys[SEosKeyID.ElbetoAccessKeyReadWrite] = parameters.ADFKey1Oid;
            Card.Adfs[parameters.ADFOid] = adf;
            Select(null);
        }

        public void PersonalizeMedia(SeosWriteSOParameters parameters)
        {
            var adf = OpenSecureObject(parameters.ADFOid, parameters.ADFKey0EncOid, parameters.ADFKey0MacOid);
            if (adf.WriteKeyOid != parameters.ADFWriteKeyOid)
                throw new SeosProgrammerException(SeosProgramerStatus.SW_AUTHENTICATION_ERROR, "Authentication error");
            if (adf.Pac != null && !parameters.ShouldOverwrite)
                throw new SeosProgrammerException(SeosProgramerStatus.SW_CONDITIONS_NOT_SATISFIED, "The card already holds a credential.");
            adf.Pac = (bool[])parameters.PAC.Clone();
        }

        public bool[] ReadSOCredentials(SeosReadSOParameters parameters)
        {
            var adf = OpenSecureObject(parameters.ADFOid, parameters.ADFKey0EncOid, parameters.ADFKey0MacOid);
            if (adf.AuthenticationKeys[SEosKeyID.ElbetoAccessKeyReadWrite] != parameters.ADFReadKeyOid)
                throw new SeosProgrammerException(SeosProgramerStatus.SW_AUTHENTICATION_ERROR, "Authentication error");
            if (adf.Pac == null)
                throw new SeosProgrammerException(SeosProgramerStatus.SW_DATA_NOT_FOUND, "The card holds no credential.");
            return (bool[])adf.Pac.Clone();
        }

        public void PerformKeyRolling(SeosKeyRollingParameters parameters)
        {
            var current = parameters.CurrentADFReadParmaeters;
            var pac = ReadSOCredentials(current);
            Card.Adfs.Remove(current.ADFOid);
            CreatePACSOApplication(parameters.NewADFCreateApplicationParameters);
            var created = parameters.NewADFCreateApplicationParameters;
            PersonalizeMedia(new SeosWriteSOParameters
            {
                ADFOid = created.ADFOid, ADFKey0EncOid = created.ADFKey0EncOid, ADFKey0MacOid = created.ADFKey0MacOid,
                ADFWriteKeyOid = created.ADFKey2Oid, SOEncryptionKeyOID = parameters.NewSOEncryptionKeyOID,
                PAC = pac, ObjectIdentifier = parameters.NewObjectIdentifier, ShouldOverwrite = true,
            });
        }

        public void Dispose() { Select(null); }

        private SimulatedCardFile OpenSecureObject(string adfOid, string key0EncOid, string key0MacOid)
        {
            var adf = FindAdf(adfOid);
            if (!adf.PrivacyKeys.TryGetValue(SEosKeyID.SamEsamAuthenticationKey, out var privacy) || privacy[0] != key0EncOid || privacy[1] != key0MacOid)
                throw new SeosProgrammerException(SeosProgramerStatus.SW_AUTHENTICATION_ERROR, "Authentication error");
            return adf;
        }

        private SimulatedCardFile FindAdf(string adfOid)
        {
            if (adfOid == null || !Card.Adfs.TryGetValue(adfOid, out var adf))
                throw new SeosProgrammerException(SeosProgramerStatus.SW_FILE_NOT_FOUND, "ADF not found: " + adfOid);
            return adf;
        }

        private static bool KeysMatch(SimulatedCardFile file, string privEncOid, string privMacOid, string authKeyOid, SEosKeyID privacyKeyId, SEosKeyID authKeyId)
        {
            return !string.IsNullOrEmpty(authKeyOid) &&
                   file.PrivacyKeys.TryGetValue(privacyKeyId, out var privacy) && privacy[0] == privEncOid && privacy[1] == privMacOid &&
                   file.AuthenticationKeys.TryGetValue(authKeyId, out var authKey) && authKey == authKeyOid;
        }

        private void Select(SimulatedCardFile file)
        {
            _selected = file;
            _authenticatedFile = null;
            _authenticatedKey = null;
        }

        private void Authenticated(SEosKeyID authKeyId)
        {
            _authenticatedFile = _selected;
            _authenticatedKey = authKeyId;
        }

        private SimulatedCardFile RequireAuthentication(SimulatedCardFile file = null)
        {
            if (_authenticatedFile == null || (file != null && _authenticatedFile != file))
                throw new SeosProgrammerException(SeosProgramerStatus.SW_SECURITY_STATUS_NOT_SATISFIED, "Security status not satisfied.");
            return _authenticatedFile;
        }

        private void RequireAccess(List<SeosACLEntry> accessList, string objectTag)
        {
            if (!accessList.Any(entry => entry.ObjectTag == objectTag && entry.ReferenceQualifiers.Contains((byte)_authenticatedKey.Value)))
                throw new SeosProgrammerException(SeosProgramerStatus.SW_SECURITY_STATUS_NOT_SATISFIED, "Security status not satisfied for " + objectTag + ".");
        }
    }
}
