// Stand-in for the card SDK: the types, enums and parameter objects that the plug-in uses.
// Written from the plug-in's calls; the simulated encoder that acts on them is in SimulatedEncoder.cs.
using System;
using System.Collections.Generic;
using ElbetoGlobal.UniversalEncoder.Stubs.SeosProgrammer;

namespace ElbetoGlobal.Smartcard.CardEdge.SEos
{
    /// <summary>Key slots: Key00..Key0F in an ADF, and the fixed slots of the GDF and the access application.</summary>
    public enum SEosKeyID : byte
    {
        Key00 = 0, Key01, Key02, Key03, Key04, Key05, Key06, Key07, Key08, Key09, Key0A, Key0B, Key0C, Key0D, Key0E, Key0F,
        AdminKey = Key00,
        ADF_ADMIN_KEYID = Key00,
        ADFPrivacyEncryptionKey = Key00,
        GdfAuthenticationPrivacyKey = 0x20,
        GdfAuthenticationELBETOKey = 0x21,
        GdfChangeCredentialKey = 0x22,
        GdfAuthenticationPrivacyKeyIntegrator = 0x23,
        GdfAuthenticationELBETOKeyIntegrator = 0x24,
        SamEsamAuthenticationKey = 0x30,
        ElbetoAccessKeyReadWrite = 0x31,
        ReadKeyA0 = 0x32,
    }

    [Flags]
    public enum SEosKeyFlags : uint
    {
        None = 0,
        AsymmetricCapable = 1 << 0,
        Session = 1 << 1,
        DESFire = 1 << 2,
        KeyCipher = 1 << 3,
        KeyMac = 1 << 4,
        KeyDiversifyRequired = 1 << 5,
        KeyIdSpecified = 1 << 6,
        PrimaryKey = 1 << 7,
        ReadKey = 1 << 8,
        UpdateKey = 1 << 9,
        AUTHENTICATE = 1 << 10,
        WRITE = 1 << 11,
        DIVERSIFY = KeyDiversifyRequired,
        ADF_SECURE_MESSAGING = 1 << 12,
        ADF_COMMAND_FROMAPP = 1 << 13,
        EnforceSecureMessaging = 1 << 14,
        SecureMessagingEnforced = EnforceSecureMessaging,
        ExploitableForContactInterface = 1 << 15,
        ExploitableForContactlessInterface = 1 << 16,
        ExternalAuthRandomNumberRequired = 1 << 17,
        UsePseudoRandomNumberGeneratorWhenEstablishingSecureMessagingSession = 1 << 18,
        PrivacyKey = 1 << 19,
        IsCommitted = 1 << 20,
        IsEnabled = 1 << 21,
        CommandSet_All = 1 << 22,
        UseProtocolAndMechanismAndParameterAndSE = 1 << 23,
    }

    public enum SEosAlgoID { TripleDes, Aes128Cbc, Sha1, Sha256 }

    /// <summary>An access-list entry: which keys (reference qualifiers) may get or put one data object.</summary>
    public class SeosACLEntry
    {
        public string ObjectTag { get; set; } = string.Empty;
        public List<byte> ReferenceQualifiers { get; set; } = new List<byte>();
    }

    public class SeosPrivacyKeyObject
    {
        public string EncryptionKeyOid { get; set; }
        public string MacKeyOid { get; set; }
        public SEosKeyFlags Flags { get; set; }
        public SEosKeyID KeyId { get; set; }
    }

    public class SeosAuthenticationKeyObject
    {
        public string AuthenticationKeyOid { get; set; }
        public SEosKeyFlags Flags { get; set; }
        public SEosKeyID KeyId { get; set; }
    }
}

namespace ElbetoGlobal.Smartcard.CardEdge
{
    public class CardInfo
    {
        public byte[] Csn { get; set; }
    }
}

namespace ElbetoGlobal.Asn1.Messaging.Artemis
{
    /// <summary>An error reported by the encoder's messaging layer.</summary>
    public class ArtemisMessageException : Exception
    {
        public ArtemisMessageException(string message) : base(message) { }
    }
}

namespace ElbetoGlobal.Asn1.Messaging.Artemis.Support
{
    /// <summary>The SAM refused an authentication: the offered keys do not match the card's.</summary>
    public class SamAuthenticationException : Exception
    {
        public SamAuthenticationException(string message) : base(message) { }
    }
}

namespace ElbetoGlobal.Smartcard.Reader.Artemis.Configuration
{
    /// <summary>The roles of a key set: each names one key OID.</summary>
    public enum KeyIdentifier
    {
        ElbetoAccessA0AdfOID,
        ApplicationKey = ElbetoAccessA0AdfOID,
        ElbetoAccessA1AdfKey0EncOID,
        ElbetoAccessA1AdfKey0MacOID,
        ElbetoAccessA1AdfKeyReadOID,
        ElbetoAccessA1AdfKeyWriteOID,
        ElbetoAccessA1AdfKeyLicenseOID,
        ElbetoAccessB5DataEncryptionOID,
        StandardGdfPrivEncKeyOID,
        StandardGdfPrivMacKeyOID,
        StandardGdfAuthKeyOID,
        InstantGdfPrivEncKeyOID,
        InstantGdfPrivMacKeyOID,
        IntegratorGdfPrivEncKeyOID,
        IntegratorGdfPrivMacKeyOID,
        IntegratorGdfAuthKeyOID,
        CustomGdfPrivEncKeyOID,
        CustomGdfPrivMacKeyOID,
        CustomGdfAuthKeyOID,
        ELBETOKeyRollingKeyOID,
    }
}

namespace ElbetoGlobal.UniversalEncoder.Stubs.SeosProgrammer
{
    using ElbetoGlobal.Smartcard.CardEdge.SEos;

    public enum SeosProgramerStatus
    {
        SW_OK,
        SW_FILE_NOT_FOUND,
        SW_AUTHENTICATION_ERROR,
        SW_SECURITY_STATUS_NOT_SATISFIED,
        SW_CONDITIONS_NOT_SATISFIED,
        SW_DATA_NOT_FOUND,
        SW_CREDENTIAL_KEY_H3_NOT_SUFFICIENT_CREDIT,
        SW_CREDENTIAL_KEY_H4_NOT_SUFFICIENT_CREDIT,
        SW_CREDENTIAL_KEY_H5_NOT_SUFFICIENT_CREDIT,
        SW_CREDENTIAL_KEY_H6_NOT_SUFFICIENT_CREDIT,
        SW_CREDENTIAL_KEY_D3_NOT_SUFFICIENT_CREDIT,
        SW_CREDENTIAL_KEY_D4_NOT_SUFFICIENT_CREDIT,
        SW_CREDENTIAL_KEY_D5_NOT_SUFFICIENT_CREDIT,
    }

    public class SeosProgrammerException : Exception
    {
        public SeosProgrammerException(SeosProgramerStatus status, string message) : base(message) { Status = status; }
        public SeosProgramerStatus Status { get; }
    }

    public class SeosCardAlgos
    {
        public SEosAlgoID CipherAlgoId { get; set; }
        public SEosAlgoID HashAlgoId { get; set; }
    }

    public class SeosCreateADFParameters
    {
        public string ADFOid { get; set; }
        public string GDFAuthKeyOid { get; set; }
        public string GDFPrivEncKeyOid { get; set; }
        public string GDFPrivMacKeyOid { get; set; }
        public SEosKeyID GDFPrivKeyId { get; set; }
        public SEosKeyID GDFAuthKeyId { get; set; }
        public List<SeosPrivacyKeyObject> PrivacyKeyObjects { get; set; }
        public List<SeosAuthenticationKeyObject> AuthenticationKeyObjects { get; set; }
        public List<SeosACLEntry> PutDataAccessList { get; set; }
        public List<SeosACLEntry> GetDataAccessList { get; set; }
    }

    public class SeosReadSOParameters
    {
        public string ADFOid { get; set; }
        public string ADFKey0EncOid { get; set; }
        public string ADFKey0MacOid { get; set; }
        public string ADFReadKeyOid { get; set; }
    }

    public class SeosWriteSOParameters
    {
        public string ADFOid { get; set; }
        public string ADFKey0EncOid { get; set; }
        public string ADFKey0MacOid { get; set; }
        public string ADFWriteKeyOid { get; set; }
        public string SOEncryptionKeyOID { get; set; }
        public bool[] PAC { get; set; }
        public string ObjectIdentifier { get; set; }
        public bool ShouldOverwrite { get; set; }
    }

    public class SeosCreateSOApplicationParameters
    {
        public string GDFPrivEncKeyOid { get; set; }
        public string GDFPrivMacKeyOid { get; set; }
        public string GDFAuthKeyOid { get; set; }
        public SEosKeyID GDFPrivKeyId { get; set; }
        public SEosKeyID GDFAuthKeyId { get; set; }
        public string ADFOid { get; set; }
        public string ADFKey0EncOid { get; set; }
        public string ADFKey0MacOid { get; set; }
        public string ADFKey1Oid { get; set; }
        public string ADFKey2Oid { get; set; }
        public string ADFKey3Oid { get; set; }
    }

    public class SeosKeyRollingParameters
    {
        public SeosReadSOParameters CurrentADFReadParmaeters { get; set; }
        public SeosCreateSOApplicationParameters NewADFCreateApplicationParameters { get; set; }
        public string NewObjectIdentifier { get; set; }
        public string NewSOEncryptionKeyOID { get; set; }
    }
}
