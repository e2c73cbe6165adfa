/*
 * Runs one Seos card job for an encoder: it reads, writes, rolls the keys of, or deletes either
 * the ELBETO access application or a custom application on the card in the reader field. Execute
 * opens a dispatcher and SAM and starts a secure session. It then scans for the card, sets the
 * card's cipher and hash algorithms, selects the application and dispatches on InstructionType and
 * DataType, repeating the whole sequence a registry-configured number of times. Writes, rolls and
 * deletes can first raise the card's GDF keys through UpdateGdfKeys, ChangeIntegratorAuthKeys and
 * ChangeIntegratorChangeKey. Those methods probe key sets in a fixed order and write keys only
 * when every probe fails. All OIDs come from ResolveSeosKey, and GetReferencedKeyInfo reports the
 * same OIDs and non-standard key set names so the caller can check them before a run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using ELBETO.PACSFormat;
using ELBETO.UniversalProgrammer.Base;
using ElbetoGlobal.Asn1.Messaging.Artemis;
using ElbetoGlobal.Asn1.Messaging.Artemis.Support;
using ElbetoGlobal.Smartcard.CardEdge;
using ElbetoGlobal.Smartcard.CardEdge.Artemis;
using ElbetoGlobal.Smartcard.CardEdge.SEos;
using ElbetoGlobal.Smartcard.Reader.Artemis.Configuration;
using ElbetoGlobal.UniversalEncoder.Stubs.SeosProgrammer;
using Microsoft.Win32;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    #region Secure Object Work Instruction Implementation

    /// <summary>
    /// Works on state held in the WorkOrderInstruction base: KeySet, MemoryMapConfig,
    /// InstructionType, DataType and Data. It also uses _formatStore, which Execute fills from the
    /// execute info so that BuildSOWriteParameters can generate the PAC later in the same run.
    /// </summary>
    public class SeOsWorkInstruction : WorkOrderInstruction
    {
        #region Definitions

        internal const int DEFAULT_NUM_RETRIES = 1;

        /// <summary>
        /// Name of the built-in key set. When a set has this name, UpdateGdfKeys resolves it
        /// through the Standard GDF identifiers instead of the Integrator ones. Several methods
        /// build a set with this name as the fallback authentication set, and every referenced key
        /// set name list leaves it out.
        /// </summary>
        internal const string STANDARD_KEYSET_IDENTIFIER = "Standard";
        internal const string SeosGDFPrivacyKeyNumber = "00";
        internal const string SeosGDFHIDAuthKeyNumber = "02";
        /// <summary>
        /// Factory GDF privacy OID pairs for V1, V2 and V3 cards. ChangeIntegratorChangeKey
        /// compares them by exact string equality against resolved OIDs to classify the card. A
        /// resolved OID that differs in case or formatting therefore leaves the card type Unknown.
        /// EncoderKeyCheck also requires the V2 and V3 pairs to be known to the encoder.
        /// </summary>
        internal const string SEOS_GDF_ENCRYPTION_PRIVACY_KEY = "2B0601040181E43801010201180101020101";
        internal const string SEOS_GDF_MAC_PRIVACY_KEY = "2B0601040181E43801010201180101020102";
        internal const string SEOS_GDF_V2_ENCRYPTION_PRIVACY_KEY = "2B0601040181E43801010201180101020103";
        internal const string SEOS_GDF_V2_MAC_PRIVACY_KEY = "2B0601040181E43801010201180101020104";
        internal const string SEOS_GDF_V3_ENCRYPTION_PRIVACY_KEY = "2B0601040181E43801010201180101020105";
        internal const string SEOS_GDF_V3_MAC_PRIVACY_KEY = "2B0601040181E43801010201180101020106";
        /// <summary>
        /// EncoderKeyCheck requires this OID and the three integrator 0 OIDs below in the encoder's
        /// known keys before any run that is not a read.
        /// </summary>
        internal const string SEOS_GDF_ELBETO_V3_AUTH_KEY = "2B0601040181E43801010201180101020E";
        internal const string SEOS_GDF_INTEGRATOR_0_PRIV_ENC_KEY = "2B0601040181E43801010201180101020F0101";
        internal const string SEOS_GDF_INTEGRATOR_0_PRIV_MAC_KEY = "2B0601040181E43801010201180101020F0102";
        internal const string SEOS_GDF_INTEGRATOR_0_AUTH_KEY = "2B0601040181E43801010201180101020F02";

        #endregion Definitions

        #region Constructors

        /// <summary>
        /// Starts as a write with an empty format and an empty SeOsKeySet, so the typed SeosKeySet
        /// view below is not null until a caller replaces KeySet.
        /// </summary>
        public SeOsWorkInstruction()
        {
            FormatInfo      = new Format(string.Empty, new List<FormatParameter>());
            InstructionType = WorkInstructionType.Write;
            KeySet          = new SeOsKeySet();
        }

        #endregion Constructors

        #region Non-Public Members

        /// <summary>
        /// Typed view of KeySet. It is null when KeySet is null or of another type. Most card
        /// methods read it through this property without a check, so they need KeySet to be an
        /// SeOsKeySet.
        /// </summary>
        private SeOsKeySet SeosKeySet => KeySet != null && KeySet is SeOsKeySet ? KeySet as SeOsKeySet : null;

        /// <summary>
        /// Typed view of MemoryMapConfig, null unless it is a SeosMemMap. WriteCustomData and
        /// RollCustomKeys test it for null; ReadCustomData and DeleteCustomADF use it directly.
        /// </summary>
        private SeosMemMap SeosMemMap => MemoryMapConfig != null && MemoryMapConfig is SeosMemMap ? MemoryMapConfig as SeosMemMap : null;

        #endregion Non-Public Members

        #region WorkOrderInstruction Member Overrides

        #region WorkOrderInstruction Members

        public override uint PluginID => 5;

        /// <summary>
        /// Returns true on the first attempt whose handler succeeds, or right after the card scan
        /// when only the CSN is wanted. errorMsg then holds the message of the last failed attempt.
        /// A failed encoder key check or secure session start returns false at once, with no retry.
        /// </summary>
        public override bool Execute(WorkOrderExecuteInfo encoderInfo, out string errorMsg)
        {
            const int DEFAULT_WIN_REG_RETRY_COUNT       = 1;
            const int DEFAULT_WIN_REG_RETRY_INTERVAL_MS = 1000;

            errorMsg        = string.Empty;

            // Defaults used when the registry gives no usable value: one retry after the first
            // attempt, one second apart.
            int retryCount      = DEFAULT_WIN_REG_RETRY_COUNT;
            var retryIntervalMs = DEFAULT_WIN_REG_RETRY_INTERVAL_MS;

            // Stored on the instance so that BuildSOWriteParameters, called later inside the write
            // handler, can generate the PAC from FormatInfo.
            _formatStore = encoderInfo.FormatStore;

            // Runs before any card or registry access. A failure here is not retried.
            if (!EncoderKeyCheck(encoderInfo.KeyRef, out errorMsg))
            {
                return false;
            }

            // We're going to try to read Windows Registry configuration values but failing that, we will
            // form our own at runtime
            const string WIN_REG_ELBETO_PATH = @"HKEY_LOCAL_MACHINE\Software\ELBETO Global\Asure ID";

            // Get retry count from Windows Registry, use default if not there...
            try
            {
                // Registry.GetValue returns null when the key path does not exist, and the cast of
                // null to int throws. A value stored as a string fails the cast the same way. In
                // both cases the empty catch keeps the default.
                retryCount = (int)Registry.GetValue(WIN_REG_ELBETO_PATH, @"SeosRetryCount", DEFAULT_WIN_REG_RETRY_COUNT);
            }
            catch { }

            // Get retry interval from Windows Registry, use default if not there...
            try
            {
                retryIntervalMs = (int)Registry.GetValue(WIN_REG_ELBETO_PATH, @"SeosRetryIntervalInMS", DEFAULT_WIN_REG_RETRY_INTERVAL_MS);
            }
            catch { }

            // Runs retryCount + 1 attempts. The default of 1 gives two attempts, and a registry
            // value of 3 gives four. A negative value runs no attempt and returns false with an
            // empty message.
            for (int execAttempt = 1; execAttempt <= retryCount + 1; execAttempt++)
            {
                // If we're not on the first loop, add a time delay (if retry interval is 0, don't bother with a wait)...
                if (execAttempt > 1)
                {
                    // The retry number shown is execAttempt - 1. On the second pass with defaults,
                    // the log reads retry 1 of 1 at 1000 millisecond intervals.
                    Logging.Instance.LogEvent(this, TraceEventType.Information, "Seos Work Instruction execution failed: attempting retry {0} of {1} at {2} millisecond intervals.", execAttempt - 1, retryCount, retryIntervalMs);
                    Thread.Sleep(retryIntervalMs);
                }

                try
                {
                    // Each attempt builds a fresh dispatcher and SAM, and the using blocks dispose
                    // them on every exit, including the early returns inside.
                    using (var dispatcher = DispatcherFactory.BuildDispatcher(encoderInfo.EncoderName))
                    {
                        using (var sam = dispatcher.GetArtemisSam())
                        {
                            try
                            {
                                var success = false;

                                // The SAM is reset at the start of every attempt, so a retry does
                                // not carry over the state left by a failed one.
                                sam.Reset();

                                using (var programmer = new SeosProgrammer(sam))
                                {
                                    try
                                    {
                                        // The master key is set before the session starts. A
                                        // failure here returns false from Execute immediately,
                                        // skipping the remaining attempts. The finally below still
                                        // turns the field off.
                                        programmer.SecureChannelMasterKey = SecureChannelKey;
                                        programmer.StartSecureSession();
                                    }
                                    catch (Exception ex)
                                    {
                                        Logging.Instance.LogException(this, TraceEventType.Error, ex);
                                        errorMsg = Properties.Resources.SecureChannelError;
                                        Logging.Instance.LogEvent(this, TraceEventType.Error,
                                                                  Properties.Resources.SecureChannelError);
                                        return false;
                                    }

                                    // The CSN is stored on the instruction as soon as the card is
                                    // found, so it survives even when the later steps fail.
                                    CardInfo cardInfo = programmer.ScanFieldForCard();
                                    CardSerialNumber = cardInfo.Csn;

                                    // With ReadCSNOnly set, no algorithm detection or application
                                    // access happens, and the attempt succeeds right after the
                                    // scan.
                                    if (!ReadCSNOnly)
                                    {
                                        SEosAlgoID cipherAlgoId, hashAlgoId;
                                        // The detected algorithm IDs are set on the programmer
                                        // before any application command. ReadCustomData later
                                        // checks the programmer's card algorithms to choose the
                                        // byte order.
                                        programmer.DetermineCardAlgoInfo(out cipherAlgoId, out hashAlgoId);
                                        programmer.CipherAlgoId = cipherAlgoId;
                                        programmer.HashAlgoId = hashAlgoId;

                                        // The application is selected once before dispatch.
                                        // Several handlers select it again before their own ADF
                                        // work.
                                        programmer.SelectByAID();

                                        // Only the listed pairs do work. A delete of ElbetoAccess
                                        // data, or a write or read with any other DataType, leaves
                                        // success false, and the attempt is retried as a failure.
                                        switch (InstructionType)
                                        {
                                            case WorkInstructionType.Write:

                                                if (DataType == DataType.ElbetoAccess)
                                                    success = WriteElbetoAccessSoApplication(encoderInfo, programmer, out errorMsg);

                                                else if (DataType == DataType.CustomData)
                                                    success = WriteCustomData(encoderInfo, programmer, out errorMsg);

                                                break;
                                            case WorkInstructionType.Read:
                                                if (DataType == DataType.ElbetoAccess)
                                                    success = ReadElbetoAccessSoApplication(encoderInfo, programmer, out errorMsg);

                                                else if (DataType == DataType.CustomData)
                                                    success = ReadCustomData(encoderInfo, programmer, out errorMsg);

                                                break;
                                            case WorkInstructionType.KeyRolling:
                                                if (DataType == DataType.ElbetoAccess)
                                                    success = RollElbetoAccessAppKeys(encoderInfo, programmer, sam, out errorMsg);

                                                else
                                                    success = RollCustomKeys(encoderInfo, programmer, out errorMsg);

                                                break;

                                            case WorkInstructionType.Delete:

                                                if (DataType == DataType.CustomData)
                                                {
                                                    success = DeleteCustomADF(encoderInfo, programmer, out errorMsg);
                                                }

                                                break;
                                        }

                                        // A false handler result falls through to the next
                                        // attempt, keeping the message the handler wrote.
                                        if (success)
                                            return true;
                                    }

                                    else return true;
                                }
                            }
                            finally
                            {
                                // Runs whether the attempt returns, fails or throws, so the reader
                                // field is switched off before the SAM and dispatcher are
                                // disposed.
                                sam.TurnOffField();
                            }
                        }
                    }
                }
                catch (ArtemisMessageException amEx)
                {
                    // Artemis messaging failures get their message from the shared helper, and the
                    // loop then moves on to the next attempt.
                    ProcessArtemisMessaginException(amEx, out errorMsg);
                }
                catch (Exception ex)
                {
                    // Any other failure in the attempt, including dispatcher or SAM creation, gets
                    // the generic message and is logged.
                    errorMsg = Properties.Resources.ErrorExecutingWorkInstruction;
                    Logging.Instance.LogException(this, TraceEventType.Error, ex);
                }
            }

            // Reached only after every attempt has failed. The message left from the last attempt
            // is returned.
            return false;
        }

        /// <summary>
        /// Read instructions skip every check. For any other type, the encoder's known keys must
        /// hold three groups of OIDs, checked in this order: integrator 0, then V2, then V3. The
        /// first missing group decides the message, and later groups are not checked.
        /// </summary>
        private bool EncoderKeyCheck(EncoderKeyReference encoderKeyReference, out string errorMsg)
        {
            errorMsg = string.Empty;

            if (InstructionType != WorkInstructionType.Read)
            {
                // Each test builds a Key with a label and an OID and relies on the list's Contains
                // to match it. A known key stored under another label may therefore not count,
                // depending on how Key compares.
                if (!encoderKeyReference.KnownKeys.Contains(new Key() {KeyLabel = "SEOS_GDF_INTEGRATOR_0_AUTH_KEY", OID = SEOS_GDF_INTEGRATOR_0_AUTH_KEY}) ||
                    !encoderKeyReference.KnownKeys.Contains(new Key() {KeyLabel = "SEOS_GDF_INTEGRATOR_0_PRIV_ENC_KEY", OID = SEOS_GDF_INTEGRATOR_0_PRIV_ENC_KEY}) ||
                    !encoderKeyReference.KnownKeys.Contains(new Key() {KeyLabel = "SEOS_GDF_INTEGRATOR_0_PRIV_MAC_KEY", OID = SEOS_GDF_INTEGRATOR_0_PRIV_MAC_KEY}))
                {
                    // The message joins the group-specific text and the support text with two
                    // spaces.
                    errorMsg = Properties.Resources.EncoderMissingIntegratorGdfKeys + @"  " + Properties.Resources.ContactElbetoTechnicalSupportForUpdatedKeySet;
                    return false;
                }

                if (!encoderKeyReference.KnownKeys.Contains(new Key() { KeyLabel = "SEOS_GDF_V2_ENCRYPTION_PRIVACY_KEY", OID = SEOS_GDF_V2_ENCRYPTION_PRIVACY_KEY }) ||
                    !encoderKeyReference.KnownKeys.Contains(new Key() { KeyLabel = "SEOS_GDF_V2_MAC_PRIVACY_KEY", OID = SEOS_GDF_V2_MAC_PRIVACY_KEY}))
                {
                    errorMsg = Properties.Resources.EncoderMissingV2GdfKeys + @"  " + Properties.Resources.ContactElbetoTechnicalSupportForUpdatedKeySet;
                    return false;
                }

                if (!encoderKeyReference.KnownKeys.Contains(new Key() { KeyLabel = "SEOS_GDF_V3_ENCRYPTION_PRIVACY_KEY", OID = SEOS_GDF_V3_ENCRYPTION_PRIVACY_KEY }) ||
                    !encoderKeyReference.KnownKeys.Contains(new Key() { KeyLabel = "SEOS_GDF_V3_MAC_PRIVACY_KEY", OID = SEOS_GDF_V3_MAC_PRIVACY_KEY }) ||
                    !encoderKeyReference.KnownKeys.Contains(new Key() { KeyLabel = "SEOS_GDF_ELBETO_V3_AUTH_KEY", OID = SEOS_GDF_ELBETO_V3_AUTH_KEY }))
                {
                    errorMsg = Properties.Resources.EncoderMissingV3GdfKeys + @"  " + Properties.Resources.ContactElbetoTechnicalSupportForUpdatedKeySet;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes the custom ADF named in the memory map. It refuses the standard ELBETO access
        /// ADF. It raises the GDF from the Standard set to GDFAuthKeySet, authenticates to the GDF
        /// and removes the ADF. A card that reports the ADF as not found counts as a success.
        /// </summary>
        private bool DeleteCustomADF(WorkOrderExecuteInfo executeInfo, SeosProgrammer programmer, out string errorMsg)
        {
            try
            {
                errorMsg = string.Empty;

                // The OID of the standard A0 ADF is always resolved through the Standard set,
                // whatever set this instruction uses, so the standard application cannot be
                // deleted by naming it in the memory map.
                string seosStandardAdfOid = OIDFinder(executeInfo.KeyRef, STANDARD_KEYSET_IDENTIFIER, KeyIdentifier.ElbetoAccessA0AdfOID);

                if (SeosMemMap.AdfOid == seosStandardAdfOid)
                {
                    errorMsg = Properties.Resources.ErrorDeletingSeosStandardADF;
                    return false;
                }

                // The upgrade moves the GDF from the Standard keys to GDFAuthKeySet. Only a None
                // result stops the delete; any higher level lets it continue.
                var seosKeyRollingResult = UpdateGdfKeys(executeInfo, new SeosKey() { KeyType = KeyType.KeySet, Name = STANDARD_KEYSET_IDENTIFIER }, SeosKeySet.GDFAuthKeySet, programmer, out errorMsg);

                if (seosKeyRollingResult == GdfSecurityLevel.None)
                {
                    Logging.Instance.LogEvent(this, TraceEventType.Error, "Error: upgrading GDF to minimum security standard.  Unable to delete Custom Application.");
                    return false;
                }

                // The Custom GDF OIDs from GDFAuthKeySet are the keys the upgrade places in the
                // integrator slots, so they are tried first.
                string gdfEncryptionKey = ResolveSeosKey(executeInfo, SeosKeySet.GDFAuthKeySet, KeyIdentifier.CustomGdfPrivEncKeyOID);

                string gdfPrivAuthKey = ResolveSeosKey(executeInfo, SeosKeySet.GDFAuthKeySet, KeyIdentifier.CustomGdfPrivMacKeyOID);

                string gdfElbetoAuthKey = ResolveSeosKey(executeInfo, SeosKeySet.GDFAuthKeySet, KeyIdentifier.CustomGdfAuthKeyOID);

                // The application and then the GDF are selected again after the upgrade, before
                // authenticating.
                programmer.SelectByAID();
                programmer.SelectGDF();

                // Try to authenticate with standard or already changed keys
                try
                {
                    // Uses the integrator privacy and auth key slots, where the Custom GDF keys
                    // live after an upgrade.
                    programmer.AuthenticateGDF(gdfEncryptionKey, gdfPrivAuthKey, gdfElbetoAuthKey, SEosKeyID.GdfAuthenticationPrivacyKeyIntegrator, SEosKeyID.GdfAuthenticationELBETOKeyIntegrator);
                }
                catch (SamAuthenticationException)
                {
                    // We will try to authenticate with the factory card, since are allowing this to be the original keys...
                    // We are potentially having to try the integrator 1 keys, and if that doesn't work the standard A1 keys as well.

                    // Try Integrator keys first...
                    gdfEncryptionKey = ResolveSeosKey(executeInfo, SeosKeySet.GDFAuthKeySet, KeyIdentifier.IntegratorGdfPrivEncKeyOID);
                    // Together with the next line, this swaps in the Integrator OIDs for the
                    // primary GDF slots. If the fallback authentication throws, the exception is
                    // not caught by the sibling catch below but by the method's outer handlers.
                    gdfPrivAuthKey = ResolveSeosKey(executeInfo, SeosKeySet.GDFAuthKeySet, KeyIdentifier.IntegratorGdfPrivMacKeyOID);
                    gdfElbetoAuthKey = ResolveSeosKey(executeInfo, SeosKeySet.GDFAuthKeySet, KeyIdentifier.IntegratorGdfAuthKeyOID);
                    programmer.AuthenticateGDF(gdfEncryptionKey, gdfPrivAuthKey, gdfElbetoAuthKey, SEosKeyID.GdfAuthenticationPrivacyKey, SEosKeyID.GdfAuthenticationELBETOKey);
                }
                catch (Exception ex)
                {
                    // Failures of the first attempt other than SAM authentication errors end the
                    // delete here without a fallback.
                    errorMsg = Properties.Resources.ErrorDeletingADF;
                    Logging.Instance.LogException(this, TraceEventType.Error, ex);
                    return false;
                }

                // The ADF is removed by the memory map's OID after a successful GDF
                // authentication.
                programmer.RemoveADF(SeosMemMap.AdfOid);

                return true;

            }
            catch (ArtemisMessageException amEx)
            {
                // Reached for Artemis failures anywhere in the delete, including the fallback
                // authentication.
                ProcessArtemisMessaginException(amEx, out errorMsg);
                return false;
            }
            catch (SeosProgrammerException spex)
            {
                // Authentication and credit statuses keep the helper's message. For the rest, a
                // missing file means the ADF is already gone, so the delete is logged and reported
                // as successful.
                if (!ProcessSeosProgrammerException(spex, out errorMsg))
                {
                    // Seos PICC APDU response or SEos Reader Crypto library error.
                    if (spex.Status == SeosProgramerStatus.SW_FILE_NOT_FOUND)
                    {
                        Logging.Instance.LogEvent(this, TraceEventType.Information, Properties.Resources.AdfNotFoundError + @" " + "\"" + SeosMemMap.AdfOid + "\"");
                        return true;
                    }
                    else
                    {
                        errorMsg = Properties.Resources.ErrorDeletingADF;
                        Logging.Instance.LogException(this, TraceEventType.Error, spex);
                    }
                    // For every other status the helper does not flag, the exception text is what
                    // goes back to the caller.
                    errorMsg = spex.Message;
                }
                
                return false;
            }
            catch (Exception ex)
            {
                // Any other exception, including one from the fallback authentication, ends with
                // the generic delete message.
                errorMsg = Properties.Resources.ErrorDeletingADF;
                Logging.Instance.LogException(this, TraceEventType.Error, ex);
                return false;
            }
        }

        /// <summary>
        /// Lists every key OID this instruction will need, with the non-standard key set names
        /// behind them, without touching a card. Both lists stay empty when KeySet is not an
        /// SeOsKeySet. Neither list removes duplicates, so the same OID or name can appear twice.
        /// </summary>
        public override IList<string> GetReferencedKeyInfo(WorkOrderExecuteInfo executeInfo, out IList<string> referencedKeySetNames)
        {
            var keys = new List<string>();
            referencedKeySetNames = new List<string>();

            if (KeySet != null && KeySet is SeOsKeySet)
            {
                var keySet = KeySet as SeOsKeySet;

                if (DataType == DataType.ElbetoAccess)
                {
                    switch (InstructionType)
                    {
                        case WorkInstructionType.KeyRolling:
                            // Key rolling needs the current read keys plus the GDF and application
                            // keys taken from the change sets, because rollKeys is true.
                            keys.AddRange(GetSOReadRequiredKeyOIDs(executeInfo, out var soReadKeySetNames));
                            keys.AddRange(GetCreateSoApplicationRequiredKeyOIDs(executeInfo, true, out referencedKeySetNames));
                            // Names from the read keys come first, then the create names, then the
                            // SO encryption set name added below.
                            referencedKeySetNames = soReadKeySetNames.Concat(referencedKeySetNames).ToList();
                            // The new SO encryption OID is resolved from SOEncryptionKey, matching
                            // what RollElbetoAccessAppKeys passes to the programmer.
                            keys.Add(ResolveSeosKey(executeInfo, keySet.SOEncryptionKey, KeyIdentifier.ElbetoAccessB5DataEncryptionOID));
                            if (!string.IsNullOrEmpty(keySet.SOEncryptionKey.Name) && keySet.SOEncryptionKey.Name != STANDARD_KEYSET_IDENTIFIER)
                            {
                                referencedKeySetNames.Add(keySet.SOEncryptionKey.Name);
                            }
                            break;

                        case WorkInstructionType.Write:
                            // A write needs the personalize keys plus the GDF and application keys
                            // from the current auth sets, since rollKeys is false.
                            keys = new List<string>(GetSOWriteRequiredKeyOIDs(executeInfo, out var soWriteKeySetNames));
                            keys.AddRange(GetCreateSoApplicationRequiredKeyOIDs(executeInfo, false, out referencedKeySetNames));
                            referencedKeySetNames = soWriteKeySetNames.Concat(referencedKeySetNames).ToList();
                            break;

                        case WorkInstructionType.Read:
                            // A read needs only the four ELBETO access read OIDs. An ElbetoAccess
                            // delete matches no case and returns empty lists.
                            keys = new List<string>(GetSOReadRequiredKeyOIDs(executeInfo, out referencedKeySetNames));
                            break;
                    }
                }
                else // (DataType == DataType.CustomData)
                {
                    // Any DataType other than ElbetoAccess is treated as custom data. A delete
                    // needs only the GDF keys from GDFAuthKeySet.
                    if (InstructionType == WorkInstructionType.Delete)
                    {
                        keys.AddRange(GetGdfRequiredKeys(executeInfo, false, out referencedKeySetNames));
                    }
                    else
                    {
                        // A custom read or write uses the auth GDF set. Key rolling uses the
                        // change GDF set.
                        keys.AddRange(GetCustomRequiredKeys(executeInfo, InstructionType == WorkInstructionType.KeyRolling, out referencedKeySetNames));
                    }
                }
            }

            return keys;
        }

        /// <summary>
        /// A KeySet-type key is looked up by its set name and the given identifier through
        /// OIDFinder. Any other key type returns its own OID and ignores the identifier. A null key
        /// gives an empty string, not null.
        /// </summary>
        private string ResolveSeosKey(WorkOrderExecuteInfo executeInfo, SeosKey seosKey, KeyIdentifier keyIdentifier)
        {
            if (seosKey != null)
            {
                return seosKey.KeyType == KeyType.KeySet ? OIDFinder(executeInfo.KeyRef, seosKey.Name, keyIdentifier) : seosKey.OID;
            }

            return string.Empty;
        }

        /// <summary>
        /// Process custom exceptions to provide better feedback to the user
        /// </summary>
        /// <param name="spex"></param>
        /// <param name="errorMsg"></param>
        /// <returns>True if exception was flagged.</returns>
        private bool ProcessSeosProgrammerException(SeosProgrammerException spex, out string errorMsg)
        {
            // Only the authentication error and the seven credit statuses are flagged. Callers
            // then keep the message set here; for any other status they write their own.
            switch (spex.Status)
            {
                case SeosProgramerStatus.SW_AUTHENTICATION_ERROR:
                    errorMsg = "Authentication error";
                    return true;

                case SeosProgramerStatus.SW_CREDENTIAL_KEY_H6_NOT_SUFFICIENT_CREDIT:
                case SeosProgramerStatus.SW_CREDENTIAL_KEY_H5_NOT_SUFFICIENT_CREDIT:
                case SeosProgramerStatus.SW_CREDENTIAL_KEY_D5_NOT_SUFFICIENT_CREDIT:
                case SeosProgramerStatus.SW_CREDENTIAL_KEY_H3_NOT_SUFFICIENT_CREDIT:
                case SeosProgramerStatus.SW_CREDENTIAL_KEY_H4_NOT_SUFFICIENT_CREDIT:
                case SeosProgramerStatus.SW_CREDENTIAL_KEY_D4_NOT_SUFFICIENT_CREDIT:
                case SeosProgramerStatus.SW_CREDENTIAL_KEY_D3_NOT_SUFFICIENT_CREDIT:
                    // For the H5 status the message reads: Not enough "CRDT-H5" credential credits
                    // to complete the operation.
                    errorMsg = $"Not enough \"{GetCreditDescription(spex.Status)}\" credential credits to complete the operation.";
                    return true;
            }

            errorMsg = string.Empty;
            return false;
        }

        /// <summary>
        /// Called only from the credit cases above, so the default label is not reached from this
        /// class.
        /// </summary>
        private string GetCreditDescription(SeosProgramerStatus seosProgramerStatus)
        {
            switch (seosProgramerStatus)
            {
                case SeosProgramerStatus.SW_CREDENTIAL_KEY_H5_NOT_SUFFICIENT_CREDIT:
                    return "CRDT-H5";

                case SeosProgramerStatus.SW_CREDENTIAL_KEY_D5_NOT_SUFFICIENT_CREDIT:
                    return "CRDT-D5";

                case SeosProgramerStatus.SW_CREDENTIAL_KEY_H6_NOT_SUFFICIENT_CREDIT:
                    return "CRDT-H6";

                case SeosProgramerStatus.SW_CREDENTIAL_KEY_H3_NOT_SUFFICIENT_CREDIT:
                    return "CRDT-H3";

                case SeosProgramerStatus.SW_CREDENTIAL_KEY_H4_NOT_SUFFICIENT_CREDIT:
                    return "CRDT-H4";

                case SeosProgramerStatus.SW_CREDENTIAL_KEY_D4_NOT_SUFFICIENT_CREDIT:
                    return "CRDT-D4";

                case SeosProgramerStatus.SW_CREDENTIAL_KEY_D3_NOT_SUFFICIENT_CREDIT:
                    return "CRDT-D3";

                default:
                    return "Seos";
            }

        }

        #endregion WorkOrderInstruction Members

        #endregion WorkOrderInstruction Member Overrides

        #region SeOsWorkInstruction Members

        #region Read Methods

        /// <summary>
        /// Reads the primary object of the custom ADF into Data. It finds the read key from the
        /// memory map's GET access list, selects and authenticates to the ADF with customer privacy
        /// keys, then fetches the object.
        /// </summary>
        private bool ReadCustomData(WorkOrderExecuteInfo executeInfo, SeosProgrammer programmer, out string errorMsg)
        {
            try
            {
                errorMsg = string.Empty;

                // Stays null when no GET entry for the primary tag has a key reference, which ends
                // the read before any card command.
                SEosKeyID? auCustomKeyId = null;

                // The break ends only the inner scan of one object's list. The outer loop
                // continues, so when several objects have the primary tag, the first qualifier of
                // the last such object wins.
                foreach (var seosAdfObject in SeosMemMap.SeosAdfObjectList)
                {
                    if (seosAdfObject.GetDataAccessList.Count > 0)
                    {
                        foreach (var seosAdfEntry in seosAdfObject.GetDataAccessList)
                        {
                            if (seosAdfEntry.ObjectTag == SeosMemMap.PrimaryObjectTag)
                            {
                                if (seosAdfEntry.ReferenceQualifiers.Count > 0)
                                {
                                    // The first reference qualifier of the entry is taken as the
                                    // key slot that may read the object.
                                    auCustomKeyId = (SEosKeyID)seosAdfEntry.ReferenceQualifiers[0];
                                    break;
                                }
                            }
                        }
                    }
                }

                if (auCustomKeyId == null)
                {
                    errorMsg = $"No read key defined for \"{SeosMemMap.PrimaryObjectTag}\".";
                    return false;
                }

                // Select AID, then Select Seos ADF 
                programmer.SelectByAID();

                try
                {
                    // The ADF is selected by the privacy encryption key's ID. Any failure here is
                    // reported as an unknown ADF OID.
                    programmer.SelectADF(SeosKeySet.ADFPrivacyEncryptionKey.KeyID, SeosMemMap.AdfOid);
                }
                catch (Exception ex)
                {
                    Logging.Instance.LogException(this, TraceEventType.Error, ex);
                    errorMsg = Properties.Resources.ErrorSeosAdfOidNotFound;
                    return false;
                }


                // Authenticate ADF
                if (!(SeosKeySet.ADFPrivacyEncryptionKey.OID != null && SeosKeySet.ADFMacKey.OID != null && KeyExists(SeosKeySet.ADFPrivacyEncryptionKey.OID, executeInfo.KeyRef.CustomerKeys)) || 
                    !KeyExists(SeosKeySet.ADFMacKey.OID, executeInfo.KeyRef.CustomerKeys))
                {
                    errorMsg = Properties.Resources.ErrorSeosPrivacyKeysNotFound;
                    return false;
                }

                // The read key must be a customer key. Known keys are not accepted for it.
                if (!(SeosKeySet.CustomKeys[(auCustomKeyId.Value)].OID != null && KeyExists(SeosKeySet.CustomKeys[(auCustomKeyId.Value)].OID, executeInfo.KeyRef.CustomerKeys)))
                {
                    errorMsg = $"{Properties.Resources.ErrorSeosUserKeyNotFound}: key number {(int)auCustomKeyId.Value} - {SeosKeySet.CustomKeys[(auCustomKeyId.Value)].Name}";
                    return false;
                }

                // Authenticates with the ADF privacy encryption and MAC keys plus the read key
                // found above, in the slots the memory map and key set name.
                programmer.Authenticate(SeosMemMap.AdfOid,
                                        SeosKeySet.ADFPrivacyEncryptionKey.OID,
                                        SeosKeySet.ADFMacKey.OID,
                                        SeosKeySet.CustomKeys[(auCustomKeyId.Value)].OID,
                                        SeosKeySet.ADFPrivacyEncryptionKey.KeyID,
                                        auCustomKeyId.Value);

                // Issue: B011455 - Support JCOP v4 chips used in Alpha builds of Seos credentials
                // This value will be swappd if it detects the fall back logic for JCOP v4 chips
                bool swapEndian = true;

                // If we're hitting a Seos alpha credential, we will want to utilize LSB = MSB
                if (programmer.CardAlgos.CipherAlgoId == SEosAlgoID.Aes128Cbc
                    && programmer.CardAlgos.HashAlgoId == SEosAlgoID.Sha256)
                {
                    // AES-128 CBC with SHA-256 disables the swap, and every other algorithm pair
                    // keeps it. The same hex string is then read with the other byte order.
                    swapEndian = false;
                }

                // Issue: B011455 - changing this method to allow reading alpha credential endian
                Data = Helper.HexStringToByteArrayLSB(programmer.GetData(SeosMemMap.PrimaryObjectTag, 0), swapEndian);
                
                return true;

            }
            catch (ArtemisMessageException amEx)
            {
                // Artemis failures during the read get the shared helper's message.
                ProcessArtemisMessaginException(amEx, out errorMsg);
                return false;
            }
            catch (SeosProgrammerException spex)
            {
                if (!ProcessSeosProgrammerException(spex, out errorMsg))
                {
                    errorMsg = "An error occurred reading custom Seos data.  See log file for details.";

                    // Seos PICC APDU response error.
                    Logging.Instance.LogException(this, TraceEventType.Error, spex);
                    // For a status the helper does not flag, the exception text replaces the message
                    // chosen just above; a flagged one keeps the helper's message.
                    errorMsg = spex.Message;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Any other failure keeps the generic read message and is logged.
                errorMsg = "An error occurred reading custom Seos data.  See log file for details.";

                Logging.Instance.LogException(this, TraceEventType.Error, ex);
                return false;
            }
        }

        #endregion Read Methods

        #region Write Methods

        /// <summary>
        /// Creates or updates a custom ADF and writes the current custom value into its primary
        /// object. All key OIDs and access lists are checked before the card is touched. Creation
        /// is skipped in UpdateOnly mode, and only one PUT entry is written.
        /// </summary>
        private bool WriteCustomData(WorkOrderExecuteInfo executeInfo, SeosProgrammer programmer, out string errorMsg)
        {
            errorMsg = string.Empty;

            if (SeosMemMap != null)
            {
                var createAdfParameters = new SeosCreateADFParameters();

                createAdfParameters.ADFOid = SeosMemMap.AdfOid;

                // The ADF OID comes straight from the memory map, not through a key set, and must
                // be non-empty.
                if (string.IsNullOrEmpty(createAdfParameters.ADFOid))
                {
                    errorMsg = Properties.Resources.ErrorSeosAdfOidNotFound;
                    return false;
                }

                // The GDF upgrade runs only when the key set asks for it. A None result stops the
                // write.
                if (((SeOsKeySet)KeySet).GdfChangeOrUpgradeRequired)
                {
                    var seosKeyRollingResult = UpdateGdfKeys(executeInfo, new SeosKey() { KeyType = KeyType.KeySet, Name = STANDARD_KEYSET_IDENTIFIER }, SeosKeySet.GDFAuthKeySet, programmer, out errorMsg);

                    if (seosKeyRollingResult == GdfSecurityLevel.None)
                    {
                        Logging.Instance.LogEvent(this, TraceEventType.Error, "Error: upgrading GDF to minimum security standard.  Unable to write Custom Application.");
                        return false;
                    }
                }

                // The ADF is created under the Custom GDF OIDs of GDFAuthKeySet, which the upgrade
                // writes into the integrator slots.
                createAdfParameters.GDFAuthKeyOid = ResolveSeosKey(executeInfo, SeosKeySet.GDFAuthKeySet, KeyIdentifier.CustomGdfAuthKeyOID);

                createAdfParameters.GDFPrivEncKeyOid = ResolveSeosKey(executeInfo, SeosKeySet.GDFAuthKeySet, KeyIdentifier.CustomGdfPrivEncKeyOID);

                createAdfParameters.GDFPrivMacKeyOid = ResolveSeosKey(executeInfo, SeosKeySet.GDFAuthKeySet, KeyIdentifier.CustomGdfPrivMacKeyOID);

                // The ADF is created under the GDF's integrator key slots, which hold the Custom GDF keys.
                createAdfParameters.GDFPrivKeyId = SEosKeyID.GdfAuthenticationPrivacyKeyIntegrator;

                createAdfParameters.GDFAuthKeyId = SEosKeyID.GdfAuthenticationELBETOKeyIntegrator;

                // Each GDF OID must be non-null and present in either the known or the customer
                // keys.
                if (createAdfParameters.GDFAuthKeyOid == null ||
                    (!KeyExists(createAdfParameters.GDFAuthKeyOid, executeInfo.KeyRef.KnownKeys) && !KeyExists(createAdfParameters.GDFAuthKeyOid, executeInfo.KeyRef.CustomerKeys)) || 
                    createAdfParameters.GDFPrivEncKeyOid == null ||
                    (!KeyExists(createAdfParameters.GDFPrivEncKeyOid, executeInfo.KeyRef.KnownKeys) && !KeyExists(createAdfParameters.GDFPrivEncKeyOid, executeInfo.KeyRef.CustomerKeys)) ||
                    createAdfParameters.GDFPrivMacKeyOid == null ||
                    (!KeyExists(createAdfParameters.GDFPrivMacKeyOid, executeInfo.KeyRef.KnownKeys) && !KeyExists(createAdfParameters.GDFPrivMacKeyOid, executeInfo.KeyRef.CustomerKeys)))
                {
                    errorMsg = Properties.Resources.ErrorSeosGdfKeyNotFound;
                    return false;
                }

                var privObj = new SeosPrivacyKeyObject();

                // The privacy object pairs the ADF encryption and MAC OIDs. It always adds
                // KeyDiversifyRequired to the encryption key's flags and takes its slot from the
                // MAC key's ID.
                privObj.EncryptionKeyOid = SeosKeySet.ADFPrivacyEncryptionKey.OID;

                privObj.MacKeyOid = SeosKeySet.ADFMacKey.OID;

                privObj.Flags = SeosKeySet.ADFPrivacyEncryptionKey.KeyFlags | SEosKeyFlags.KeyDiversifyRequired;

                privObj.KeyId = SeosKeySet.ADFMacKey.KeyID;

                // Unlike the GDF keys, the privacy keys must be customer keys. A known key alone
                // does not pass.
                if (privObj.EncryptionKeyOid == null ||
                    !KeyExists(privObj.EncryptionKeyOid, executeInfo.KeyRef.CustomerKeys) ||
                    privObj.MacKeyOid == null || 
                    !KeyExists(privObj.MacKeyOid, executeInfo.KeyRef.CustomerKeys))
                {
                    errorMsg = Properties.Resources.ErrorSeosPrivacyKeysNotFound;
                    return false;
                }

                createAdfParameters.PrivacyKeyObjects = new List<SeosPrivacyKeyObject>();

                createAdfParameters.PrivacyKeyObjects.Add(privObj);

                createAdfParameters.AuthenticationKeyObjects = new List<SeosAuthenticationKeyObject>();

                createAdfParameters.PutDataAccessList = new List<SeosACLEntry>();

                createAdfParameters.GetDataAccessList = new List<SeosACLEntry>();

                // Every custom key becomes an authentication key object of the new ADF. The first
                // one missing from the customer keys stops the write, naming its slot number and
                // name.
                foreach (var keyId in SeosKeySet.CustomKeys.Keys)
                {
                    var seosKey = SeosKeySet.CustomKeys[keyId];

                    if (seosKey.OID == null ||
                        !KeyExists(seosKey.OID, executeInfo.KeyRef.CustomerKeys))
                    {
                        errorMsg = $"{Properties.Resources.ErrorSeosUserKeyNotFound}: key number {(int)keyId} - {seosKey.Name}";
                        return false;
                    }

                    createAdfParameters.AuthenticationKeyObjects.Add(new SeosAuthenticationKeyObject()
                                                                     {
                                                                         AuthenticationKeyOid = seosKey.OID,
                                                                         Flags = seosKey.KeyFlags,
                                                                         KeyId = seosKey.KeyID
                                                                     });
                }

                // The PUT and GET lists of all ADF objects are merged in memory map order into
                // single lists for the create call.
                foreach (var seosAdfObject in SeosMemMap.SeosAdfObjectList)
                {
                    foreach (var putDataEntry in seosAdfObject.PutDataAccessList)
                    {
                        createAdfParameters.PutDataAccessList.Add(putDataEntry);
                    }

                    foreach (var getDataEntry in seosAdfObject.GetDataAccessList)
                    {
                        createAdfParameters.GetDataAccessList.Add(getDataEntry);
                    }
                }

                // Only the first merged PUT entry is checked here: it must exist, carry at least
                // one key reference, and that first reference must be one of the custom key slots.
                if (createAdfParameters.PutDataAccessList.Count == 0)
                {
                    errorMsg = Properties.Resources.ErrorNoPutDataAccessObjectsDefined;
                    return false;
                }

                if (createAdfParameters.PutDataAccessList[0].ReferenceQualifiers.Count == 0)
                {
                    errorMsg = Properties.Resources.ErrorNoKeysDefinedInPutDataAccessList;
                    return false;
                }

                if (!SeosKeySet.CustomKeys.ContainsKey(((SEosKeyID)createAdfParameters.PutDataAccessList[0].ReferenceQualifiers[0])))
                {
                    errorMsg = $"{Properties.Resources.ErrorKey_0_NotFoundInPutDataAccessList}: {createAdfParameters.PutDataAccessList[0].ReferenceQualifiers[0]}";
                    return false;

                }

                // Select AID
                programmer.SelectByAID();

                try
                {
                    // Check if Create ADF is required
                    if (SeosMemMap.CustomWriteMode != SeosCustomWriteMode.UpdateOnly)
                    {
                        // Any mode other than UpdateOnly creates the ADF, so in UpdateOnly mode
                        // the ADF must already exist on the card.
                        Logging.Instance.LogEvent(this, TraceEventType.Information, "Creating Seos ADF: " + createAdfParameters.ADFOid);

                        try
                        {
                            // A programmer error during creation ends the write here with its own
                            // message. Other exceptions from the create reach the outer handlers
                            // below.
                            programmer.CreateADF(createAdfParameters);
                        }
                        catch (SeosProgrammerException spex)
                        {
                            if (!ProcessSeosProgrammerException(spex, out errorMsg))
                            {
                                errorMsg = "An error writing the custom Seos application.  See log file for details.";
                                // Seos PICC APDU response or SEos Reader Crypto library error.
                                Logging.Instance.LogException(this, TraceEventType.Error, spex);
                                // For a status from the create that the helper does not flag, the
                                // exception text replaces the message chosen just above.
                                errorMsg = spex.Message;
                            }

                            return false;
                        }
                    }

                    // Issue: B011455 - Support JCOP v4 chips used in Alpha builds of Seos credentials
                    // The OPEN API/SAM is a little overeager on it's genuine Seos checks.  There are cases where
                    // a Topaz/Atlas module does not know of a credential (Corporate 1000), and the operation takes
                    // more than it needs to.  We would need to remove this call to allow access to Seos Alpha.
                    try
                    {
                        programmer.IsGenuineELBETOCard();
                    }
                    catch
                    {
                        // pass - just want to prime the pump
                    }

                    // Select ADF
                    programmer.SelectADF(privObj.KeyId, createAdfParameters.ADFOid);

                    // Only the first PUT entry with the primary tag is written. The authentication
                    // uses that entry's first key reference and the current privacy keys. When no
                    // entry has the primary tag, nothing is written and the method still returns
                    // true.
                    foreach (var putDataEntry in createAdfParameters.PutDataAccessList)
                    {
                        if (putDataEntry.ObjectTag == SeosMemMap.PrimaryObjectTag)
                        {
                            programmer.Authenticate(createAdfParameters.ADFOid,
                                                           privObj.EncryptionKeyOid,
                                                           privObj.MacKeyOid,
                                                           SeosKeySet.CustomKeys[(SEosKeyID)putDataEntry.ReferenceQualifiers[0]].OID,
                                                           SeosKeySet.ADFPrivacyEncryptionKey.KeyID,
                                                           (SEosKeyID)putDataEntry.ReferenceQualifiers[0]);

                            Logging.Instance.LogEvent(this, TraceEventType.Information, "Writing data in Object Tag: " + putDataEntry.ObjectTag);
                            // The current custom value is converted to a hex string before the
                            // put.
                            programmer.PutData(putDataEntry.ObjectTag, Helper.ByteArrayToHexString(CustomInfo.CurrentValue));
                            break;
                        }
                    }

                    return true;
                }
                catch (ArtemisMessageException amEx)
                {
                    ProcessArtemisMessaginException(amEx, out errorMsg);
                    return false;
                }
                catch (SeosProgrammerException spex)
                {
                    if (!ProcessSeosProgrammerException(spex, out errorMsg))
                    {
                        errorMsg = "An error writing the custom Seos application.  See log file for details.";

                        // Seos PICC APDU response or SEos Reader Crypto library error.
                        Logging.Instance.LogException(this, TraceEventType.Error, spex);
                        errorMsg = spex.Message;
                    }

                    return false;
                }
                catch (Exception ex)
                {
                    Logging.Instance.LogException(this, TraceEventType.Error, ex);
                    // Unexpected failures report the exception's own text rather than a fixed
                    // message.
                    errorMsg = ex.Message;
                    return false;
                }
            }
            else
            {
                // Without a Seos memory map there is no ADF to create, so the write fails before
                // any card command.
                errorMsg = Properties.Resources.ErrorSeosMemMapNotDefined;
                return false;

            }

        }

        #endregion Write Methods

        #region Key Rolling Methods

        /// <summary>
        /// Brings the card's GDF up to the highest key level reachable from authKeySet to
        /// changeKeySet. Results: None when the integrator auth keys cannot be set, Integrator0
        /// when the change key cannot be set, IntegratorChange when the ELBETO role cannot be reached
        /// or changed (and always for V1 and V2 factory cards), and ElbetoRole when the ELBETO role keys
        /// match changeKeySet.
        /// </summary>
        private GdfSecurityLevel UpdateGdfKeys(WorkOrderExecuteInfo executeInfo, SeosKey authKeySet, SeosKey changeKeySet, SeosProgrammer programmer, out string errorMsg)
        {
            // Callers test only for None, so every other level lets the operation go on. Write,
            // delete and roll calls pass the Standard set as authKeySet when the GDF sets share a
            // name, and the current auth set otherwise.
            errorMsg = string.Empty;

            // skip if this is a key rolling operation or
            if (InstructionType != WorkInstructionType.KeyRolling && executeInfo.PreviousWorkInstructions != null)
            {
                // A Read instruction earlier in the batch does not count. Only an earlier Seos
                // write or key roll makes this run skip the upgrade.
                foreach (var prevWorkInstruction in executeInfo.PreviousWorkInstructions)
                {
                    if (prevWorkInstruction is SeOsWorkInstruction previousSeosInstruction &&
                        (previousSeosInstruction.InstructionType == WorkInstructionType.Write ||
                         previousSeosInstruction.InstructionType == WorkInstructionType.KeyRolling))
                    {
                        //// Since these previous work instructions execute code to upgrade the GDF if it is needed, then if we have either one executed
                        ////  prior to this work instruction, we want to stop so we don't try to upgrade the GDF multiple times.  It will needlessly
                        ////  slow down performance.

                        Logging.Instance.LogEvent(this, TraceEventType.Information, "Skipping GDF Key Upgrade, since it was executed in a previous work instruction.");
                        // Integrator0 is returned instead of None, so the caller goes on as if the
                        // upgrade had succeeded.
                        return GdfSecurityLevel.Integrator0;
                    }
                }
            }

            // The integrator auth and privacy slots come first. Failing there is the only way to
            // get None.
            if (!ChangeIntegratorAuthKeys(executeInfo, authKeySet, changeKeySet, programmer, out errorMsg))
            {
                return GdfSecurityLevel.None;
            }

            // The change-credential key comes second. The factory card type it reports decides
            // whether the ELBETO role is touched.
            if (!ChangeIntegratorChangeKey(executeInfo, authKeySet, changeKeySet, programmer, out var factoryCardType, out errorMsg))
            {
                return GdfSecurityLevel.Integrator0;
            }

            // For V1 and V2 factory cards the process stops after the change key. Their ELBETO role
            // keys are not replaced.
            if (factoryCardType == SeosFactoryCardType.V1 || factoryCardType == SeosFactoryCardType.V2)
            {
                return GdfSecurityLevel.IntegratorChange;
            }

            // This line and the two after it resolve the change set's role OIDs. A set named
            // Standard uses the Standard identifiers and any other set uses the Integrator ones.
            // For example, a set named Standard gives StandardGdfPrivEncKeyOID.
            string gdfPrivEncKeyOid = changeKeySet.Name == STANDARD_KEYSET_IDENTIFIER ? ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.StandardGdfPrivEncKeyOID) : ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.IntegratorGdfPrivEncKeyOID);

            string gdfPrivMacKeyOid = changeKeySet.Name == STANDARD_KEYSET_IDENTIFIER ? ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.StandardGdfPrivMacKeyOID) : ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.IntegratorGdfPrivMacKeyOID);

            string gdfElbetoKeyOid = changeKeySet.Name == STANDARD_KEYSET_IDENTIFIER ? ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.StandardGdfAuthKeyOID) : ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.IntegratorGdfAuthKeyOID);

            // Can we authenticate to the GDF now if we are using the same set of keys?
            try
            {
                // If the ELBETO role already opens with changeKeySet, the role is already current and
                // nothing is written.
                programmer.AuthenticateGDF(gdfPrivEncKeyOid, gdfPrivMacKeyOid, gdfElbetoKeyOid, SEosKeyID.GdfAuthenticationPrivacyKey, SEosKeyID.GdfAuthenticationELBETOKey);
                // A successful authentication with the new keys means no key is written.
                Logging.Instance.LogEvent(this, TraceEventType.Information, $"Successfully authenticated to the ELBETO Role in the GDF using key set: \"{changeKeySet.Name}\".");

                return GdfSecurityLevel.ElbetoRole;
            }
            catch
            {
                // We are expecting an exception here, it just means this key set does not currently
                // have access to the ELBETO Role.
            }

            // Now we are testing with the basic keyset to see if we can authenticate, if we can, we
            // will want to roll over the other keys in the GDF to allow the code downstream to upgrade
            // those keysets.
             
            string gdfStdPrivEncKeyOid = authKeySet.Name == STANDARD_KEYSET_IDENTIFIER ? ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.StandardGdfPrivEncKeyOID) : ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.IntegratorGdfPrivEncKeyOID);
            // The auth set's role OIDs are chosen by the same naming rule as the change set's
            // above.
            string gdfStdPrivMacKeyOid = authKeySet.Name == STANDARD_KEYSET_IDENTIFIER ? ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.StandardGdfPrivMacKeyOID) : ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.IntegratorGdfPrivMacKeyOID);
            string gdfStdElbetoKeyOid = authKeySet.Name == STANDARD_KEYSET_IDENTIFIER ? ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.StandardGdfAuthKeyOID) : ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.IntegratorGdfAuthKeyOID);

            try
            {
                // The ELBETO role can only be rewritten after authenticating with the auth set's
                // keys. When that fails, the GDF stays at the change-key level.
                programmer.AuthenticateGDF(gdfStdPrivEncKeyOid, gdfStdPrivMacKeyOid, gdfStdElbetoKeyOid, SEosKeyID.GdfAuthenticationPrivacyKey, SEosKeyID.GdfAuthenticationELBETOKey);
            }
            catch
            {
                // If this fails we need to not do this anymore, the By-Reference Security Keys should be set to the Standard at this point
                return GdfSecurityLevel.IntegratorChange;
            }
                 
            try
            {
                errorMsg = string.Empty;

                // The auth key is loaded before the privacy key, both into the primary GDF slots,
                // and a final authentication with the new OIDs confirms the change.
                var gdfAuthKey = new SeosAuthenticationKeyObject()
                                 {
                                     AuthenticationKeyOid = gdfElbetoKeyOid,
                                     KeyId = SEosKeyID.GdfAuthenticationELBETOKey,
                                     Flags = SEosKeyFlags.KeyMac | SEosKeyFlags.KeyDiversifyRequired
                                 };
                 
                programmer.LoadOrChangeAuthenticationKey(gdfAuthKey);

                var gdfPrivKey = new SeosPrivacyKeyObject()
                                 {
                                     EncryptionKeyOid = gdfPrivEncKeyOid,
                                     MacKeyOid = gdfPrivMacKeyOid,
                                     KeyId = SEosKeyID.GdfAuthenticationPrivacyKey,
                                     Flags = SEosKeyFlags.KeyDiversifyRequired | SEosKeyFlags.KeyMac | SEosKeyFlags.KeyCipher
                                 };
                 
                programmer.LoadOrChangePrivacyKey(gdfPrivKey);

                // A failure of this check lands in the handlers below, which report
                // IntegratorChange even though the keys may already have been loaded.
                programmer.AuthenticateGDF(gdfPrivEncKeyOid, gdfPrivMacKeyOid, gdfElbetoKeyOid, SEosKeyID.GdfAuthenticationPrivacyKey, SEosKeyID.GdfAuthenticationELBETOKey);
                Logging.Instance.LogEvent(this, TraceEventType.Information, $"Successfully changed the ELBETO Role in the GDF using key set: \"{changeKeySet.Name}\".");
                return GdfSecurityLevel.ElbetoRole;
            }
            catch (ArtemisMessageException amEx)
            {
                // Each failure path sets errorMsg and logs, but returns IntegratorChange rather
                // than None, so the caller still goes ahead.
                ProcessArtemisMessaginException(amEx, out errorMsg);
                Logging.Instance.LogEvent(this, TraceEventType.Information, $"Error: changing the ELBETO Role in the GDF using key set: \"{changeKeySet.Name}\".");
                return GdfSecurityLevel.IntegratorChange;
            }
            catch (SeosProgrammerException spex)
            {
                 if (!ProcessSeosProgrammerException(spex, out errorMsg))
                 {
                     errorMsg = Properties.Resources.ErrorCreatingSoApplication;
                     // Seos PICC APDU response or SEos Reader Crypto library error.
                     Logging.Instance.LogException(this, TraceEventType.Error, spex);
                     errorMsg = spex.Message;
                 }

                 Logging.Instance.LogEvent(this, TraceEventType.Information, $"Error: changing the ELBETO Role in the GDF using key set: \"{changeKeySet.Name}\".");

                return GdfSecurityLevel.IntegratorChange;
            }
            catch (Exception ex)
            {
                 errorMsg = Properties.Resources.ErrorCreatingSoApplication;
                 Logging.Instance.LogException(this, TraceEventType.Error, ex);
                 Logging.Instance.LogEvent(this, TraceEventType.Information, $"Error: changing the ELBETO Role in the GDF using key set: \"{changeKeySet.Name}\".");
                 return GdfSecurityLevel.IntegratorChange;
            }
        }

        /// <summary>
        /// Makes sure the GDF integrator slots hold the change set's Custom GDF keys. If they
        /// already authenticate, nothing is written. Otherwise the method authenticates with a
        /// change-credential key, loads the new privacy and auth keys and authenticates with them
        /// to confirm. It returns false only when no change key works or the load or check fails.
        /// </summary>
        private bool ChangeIntegratorAuthKeys(WorkOrderExecuteInfo executeInfo, SeosKey authKeySet, SeosKey changeKeySet, SeosProgrammer programmer, out string errorMsg)
        {
            try
            {
                // Change the Authentication and Privacy Keys in the GDF......
                string integratorGdfAuthKeyOid = ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.CustomGdfAuthKeyOID);
                string integratorGdfPrivEncKeyOid = ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.CustomGdfPrivEncKeyOID);
                string integratorGdfPrivMacKeyOid = ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.CustomGdfPrivMacKeyOID);

                errorMsg = string.Empty;

                // Try to authenticate to the GDF using the ELBETO specified keys
                try
                {
                    // This probe uses the integrator slots. Success means the slots already hold
                    // the target keys.
                    programmer.AuthenticateGDF(integratorGdfPrivEncKeyOid,
                                               integratorGdfPrivMacKeyOid,
                                               integratorGdfAuthKeyOid,
                                               SEosKeyID.GdfAuthenticationPrivacyKeyIntegrator,
                                               SEosKeyID.GdfAuthenticationELBETOKeyIntegrator);

                    Logging.Instance.LogEvent(this, TraceEventType.Information, $"Successfully authenticated to the GDF Integrator 0 Keys in key set: \"{changeKeySet.Name}\".");
                    return true;
                }
                catch
                {
                    // We are expecting an exception -- in the event we are on the standard keyset, we are
                    // already authenticated and there should be no reason to continue -- if we are on a
                    // different key set it could be an error.
                }

                // Authenticate with the Integrator Change Key of the authentication key set, then of the
                // standard key set, then of the change key set.
                var integratorChangeKeyOid = ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.ELBETOKeyRollingKeyOID);

                // Three change-key attempts run in order: the auth set's change key with the auth
                // set's privacy keys, the same change key with the Standard set, then the change
                // set's own change key with the change set. The first success supplies the privacy
                // OIDs the load uses.
                if (!AuthenticateGdfIntegratorChangeKey(executeInfo, programmer, authKeySet, integratorChangeKeyOid, out var gdfEncPrivKeyOid, out var gdfMacPrivKeyOid, out errorMsg))
                {
                    // The empty body is the success case: the Standard attempt worked, and the
                    // method goes on with the OIDs it returned.
                    if (authKeySet.Name != STANDARD_KEYSET_IDENTIFIER && AuthenticateGdfIntegratorChangeKey(executeInfo, programmer, new SeosKey() { KeyType = KeyType.KeySet, Name = STANDARD_KEYSET_IDENTIFIER }, integratorChangeKeyOid, out gdfEncPrivKeyOid, out gdfMacPrivKeyOid, out errorMsg)) { }
                    else
                    {
                        // The last attempt switches to the change set's change key, for cards
                        // whose change key was already rolled.
                        integratorChangeKeyOid = ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.ELBETOKeyRollingKeyOID);

                        if (!AuthenticateGdfIntegratorChangeKey(executeInfo, programmer, changeKeySet, integratorChangeKeyOid, out gdfEncPrivKeyOid, out gdfMacPrivKeyOid, out errorMsg))
                        {
                            return false;
                        }
                    }
                }

                try
                {
                    // Create objects...
                    var gdfPrivKey = new SeosPrivacyKeyObject()
                                     {
                                         EncryptionKeyOid = integratorGdfPrivEncKeyOid,
                                         MacKeyOid = integratorGdfPrivMacKeyOid,
                                         KeyId = SEosKeyID.GdfAuthenticationPrivacyKeyIntegrator,
                                         Flags = SEosKeyFlags.KeyDiversifyRequired | SEosKeyFlags.KeyMac | SEosKeyFlags.KeyCipher
                                     };

                    // The privacy object is loaded before the auth object, both into the
                    // integrator slots. The authentication that follows confirms the card accepts
                    // the new pair.
                    var gdfAuthKey = new SeosAuthenticationKeyObject()
                                     {
                                         AuthenticationKeyOid = integratorGdfAuthKeyOid,
                                         KeyId = SEosKeyID.GdfAuthenticationELBETOKeyIntegrator,
                                         Flags = SEosKeyFlags.KeyMac | SEosKeyFlags.KeyDiversifyRequired
                                     };

                    // Load keys and authenticate...
                    programmer.LoadOrChangePrivacyKey(gdfPrivKey);

                    programmer.LoadOrChangeAuthenticationKey(gdfAuthKey);

                    programmer.AuthenticateGDF(integratorGdfPrivEncKeyOid, integratorGdfPrivMacKeyOid, integratorGdfAuthKeyOid, SEosKeyID.GdfAuthenticationPrivacyKeyIntegrator, SEosKeyID.GdfAuthenticationELBETOKeyIntegrator);

                    Logging.Instance.LogEvent(this, TraceEventType.Information, "GDF Integrator 0 Authentication and Privacy Keys changed.");

                    return true;
                }
                catch (ArtemisMessageException amEx)
                {
                    // Failures after a successful change-key authentication return false and leave
                    // errorMsg set, which makes UpdateGdfKeys report None.
                    ProcessArtemisMessaginException(amEx, out errorMsg);
                    Logging.Instance.LogEvent(this, TraceEventType.Error, "Error: changing GDF Integrator 0 Authentication and Privacy Keys.");
                    return false;
                }
                catch (SeosProgrammerException spex)
                {
                    if (!ProcessSeosProgrammerException(spex, out errorMsg))
                    {
                        errorMsg = Properties.Resources.ErrorCreatingSoApplication;
                        // Seos PICC APDU response or SEos Reader Crypto library error.
                        Logging.Instance.LogException(this, TraceEventType.Error, spex);
                        errorMsg = spex.Message;
                    }

                    Logging.Instance.LogEvent(this, TraceEventType.Error, "Error: changing GDF Integrator 0 Authentication and Privacy Keys.");
                    return false;
                }
                catch (Exception ex)
                {
                    errorMsg = Properties.Resources.ErrorCreatingSoApplication;
                    Logging.Instance.LogException(this, TraceEventType.Error, ex);
                    Logging.Instance.LogEvent(this, TraceEventType.Error, "Error: changing GDF Integrator 0 Authentication and Privacy Keys.");
                    return false;
                }
            }
            catch
            {
                // Exceptions thrown outside the inner try blocks, such as by an OID lookup, end
                // here. They are reported as success with an empty message.
                errorMsg = string.Empty;

                // If we error out here, just Ignore the replacements to the GdfKey0 keys - it could just be the standard set, etc.      
                return true;
            }
        }

        /// <summary>
        /// Puts the change set's change key into the GDF change-credential slot and reports the
        /// card's factory type. Four probes first test whether the slot already holds it, each with
        /// a different privacy pair. Only when all four fail is the key loaded, after
        /// authenticating with the auth set's change key.
        /// </summary>
        private bool ChangeIntegratorChangeKey(WorkOrderExecuteInfo executeInfo, SeosKey authKeySet, SeosKey changeKeySet, SeosProgrammer programmer, out SeosFactoryCardType factoryCardType, out string errorMsg)
        {
            // The change set's change key OID stays fixed through all four probes. A successful
            // probe means that key is already on the card, so the method returns true without
            // writing.
            var gdfEncPrivKeyOid = ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.IntegratorGdfPrivEncKeyOID);
            var gdfPrivMacKeyOid = ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.IntegratorGdfPrivMacKeyOID);
            var gdfChgKeyOid = ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.ELBETOKeyRollingKeyOID);

            factoryCardType = SeosFactoryCardType.Unknown;

            errorMsg = string.Empty;

            // Check if the current keyset has the same key authentication keys as any of the Factory standard keys, with standard Change key.
            try
            {
                programmer.AuthenticateGDF(gdfEncPrivKeyOid, gdfPrivMacKeyOid, gdfChgKeyOid, SEosKeyID.GdfAuthenticationPrivacyKey, SEosKeyID.GdfChangeCredentialKey);

                // The type is set only when the probe's privacy pair equals a factory pair. In
                // this probe an exact match with the V1 constants gives V1, and otherwise the type
                // stays Unknown.
                if (gdfEncPrivKeyOid == SEOS_GDF_ENCRYPTION_PRIVACY_KEY && gdfPrivMacKeyOid == SEOS_GDF_MAC_PRIVACY_KEY)
                {
                    factoryCardType = SeosFactoryCardType.V1;
                }

                Logging.Instance.LogEvent(this, TraceEventType.Information, $"Successfully authenticated to the GDF Integrator Change Key in key set: \"{changeKeySet.Name}\".");
                return true;
            }
            catch
            {
                try
                {
                    // The second probe uses the Instant privacy pair and can classify a V2 card.
                    gdfEncPrivKeyOid = ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.InstantGdfPrivEncKeyOID);
                    gdfPrivMacKeyOid = ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.InstantGdfPrivMacKeyOID);

                    // If the change set resolves either Instant OID as null or empty, both are
                    // taken from the auth set instead.
                    if (string.IsNullOrEmpty(gdfEncPrivKeyOid) || string.IsNullOrEmpty(gdfPrivMacKeyOid))
                    {
                        gdfEncPrivKeyOid = ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.InstantGdfPrivEncKeyOID);
                        gdfPrivMacKeyOid = ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.InstantGdfPrivMacKeyOID);
                    }

                    // Check if the current keyset has the same key authentication keys as any of the Factory standard
                    //  keys, with standard Change key, except for v2 keys.
                    programmer.AuthenticateGDF(gdfEncPrivKeyOid, gdfPrivMacKeyOid, gdfChgKeyOid, SEosKeyID.GdfAuthenticationPrivacyKey, SEosKeyID.GdfChangeCredentialKey);

                    if (gdfEncPrivKeyOid == SEOS_GDF_V2_ENCRYPTION_PRIVACY_KEY && gdfPrivMacKeyOid == SEOS_GDF_V2_MAC_PRIVACY_KEY)
                    {
                        factoryCardType = SeosFactoryCardType.V2;
                    }

                    Logging.Instance.LogEvent(this, TraceEventType.Information, $"Successfully authenticated to the GDF Integrator Change Key in key set: \"{changeKeySet.Name}\".");
                    return true;
                }
                catch
                {
                    try
                    {
                        // The third probe uses the Standard privacy pair, falls back to the auth
                        // set the same way, and can classify a V3 card.
                        gdfEncPrivKeyOid = ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.StandardGdfPrivEncKeyOID);
                        gdfPrivMacKeyOid = ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.StandardGdfPrivMacKeyOID);

                        if (string.IsNullOrEmpty(gdfEncPrivKeyOid) || string.IsNullOrEmpty(gdfPrivMacKeyOid))
                        {
                            gdfEncPrivKeyOid = ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.StandardGdfPrivEncKeyOID);
                            gdfPrivMacKeyOid = ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.StandardGdfPrivMacKeyOID);
                        }

                        programmer.AuthenticateGDF(gdfEncPrivKeyOid, gdfPrivMacKeyOid, gdfChgKeyOid, SEosKeyID.GdfAuthenticationPrivacyKey, SEosKeyID.GdfChangeCredentialKey);

                        if (gdfEncPrivKeyOid == SEOS_GDF_V3_ENCRYPTION_PRIVACY_KEY && gdfPrivMacKeyOid == SEOS_GDF_V3_MAC_PRIVACY_KEY)
                        {
                            factoryCardType = SeosFactoryCardType.V3;
                        }

                        Logging.Instance.LogEvent(this, TraceEventType.Information, $"Successfully authenticated to the GDF Integrator Change Key in key set: \"{changeKeySet.Name}\".");

                        return true;
                    }
                    catch
                    {
                        try
                        {
                            // Check if the current keyset has the same key authentication keys as any of the Factory standard
                            // keys, with ELBETO Change key during SEOS version transition, except for v2 keys.
                            gdfEncPrivKeyOid = ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.IntegratorGdfPrivEncKeyOID);
                            // The fourth probe uses the auth set's Integrator privacy pair and
                            // checks only for the V1 constants.
                            gdfPrivMacKeyOid = ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.IntegratorGdfPrivMacKeyOID);
                            programmer.AuthenticateGDF(gdfEncPrivKeyOid, gdfPrivMacKeyOid, gdfChgKeyOid, SEosKeyID.GdfAuthenticationPrivacyKey, SEosKeyID.GdfChangeCredentialKey);

                            if (gdfEncPrivKeyOid == SEOS_GDF_ENCRYPTION_PRIVACY_KEY && gdfPrivMacKeyOid == SEOS_GDF_MAC_PRIVACY_KEY)
                            {
                                factoryCardType = SeosFactoryCardType.V1;
                            }

                            Logging.Instance.LogEvent(this, TraceEventType.Information, $"Successfully authenticated to the GDF Integrator Change Key in key set: \"{changeKeySet.Name}\".");

                            return true;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // We need to change the keys with the proper authentication key set.
            gdfChgKeyOid = ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.ELBETOKeyRollingKeyOID);

            // From here the key is actually changed. The auth set's change key is tried first and
            // the Standard set second, and the privacy OIDs returned by the successful attempt are
            // used below.
            if (!AuthenticateGdfIntegratorChangeKey(executeInfo, programmer, authKeySet, gdfChgKeyOid, out gdfEncPrivKeyOid, out gdfPrivMacKeyOid, out errorMsg))
            {
                // Try once more with the standard keyset authentication keys......
                if (authKeySet.Name != STANDARD_KEYSET_IDENTIFIER && AuthenticateGdfIntegratorChangeKey(executeInfo, programmer, new SeosKey() { KeyType = KeyType.KeySet, Name = STANDARD_KEYSET_IDENTIFIER }, gdfChgKeyOid, out gdfEncPrivKeyOid, out gdfPrivMacKeyOid, out errorMsg))
                {
                }
                else
                {
                    return false;
                }
            }

            // Checked against the fixed factory OIDs. Any other pair leaves the type Unknown, and
            // UpdateGdfKeys then goes on to the ELBETO role.
            if (gdfEncPrivKeyOid == SEOS_GDF_ENCRYPTION_PRIVACY_KEY && gdfPrivMacKeyOid == SEOS_GDF_MAC_PRIVACY_KEY)
            {
                // For example, a successful attempt that returned the V2 constants as its privacy
                // pair makes the card V2, and UpdateGdfKeys then stops before the ELBETO role.
                factoryCardType = SeosFactoryCardType.V1;
            }
            else if (gdfEncPrivKeyOid == SEOS_GDF_V2_ENCRYPTION_PRIVACY_KEY && gdfPrivMacKeyOid == SEOS_GDF_V2_MAC_PRIVACY_KEY)
            {
                factoryCardType = SeosFactoryCardType.V2;
            }
            else if (gdfEncPrivKeyOid == SEOS_GDF_V3_ENCRYPTION_PRIVACY_KEY && gdfPrivMacKeyOid == SEOS_GDF_V3_MAC_PRIVACY_KEY)
            {
                factoryCardType = SeosFactoryCardType.V3;
            }

            // Change the Authentication Keys in the GDF......
            try
            {
                // This pause runs only on the path that writes the key, before authenticating
                // again with the same keys the helper has just used.
                Thread.Sleep(250);      // Issue: B012321 - Wait 250ms before attempting to re-authenticate to stabilize Repo fingerprints.
                
                programmer.AuthenticateGDF(gdfEncPrivKeyOid, gdfPrivMacKeyOid, gdfChgKeyOid, SEosKeyID.GdfAuthenticationPrivacyKey,
                                           SEosKeyID.GdfChangeCredentialKey);

                // The new change key comes from the change set. It is loaded into the
                // change-credential slot, and the authentication after the load confirms it.
                gdfChgKeyOid = ResolveSeosKey(executeInfo, changeKeySet, KeyIdentifier.ELBETOKeyRollingKeyOID);

                var gdfChgKey = new SeosAuthenticationKeyObject()
                                {
                                    AuthenticationKeyOid = gdfChgKeyOid,
                                    KeyId = SEosKeyID.GdfChangeCredentialKey,
                                    Flags = SEosKeyFlags.KeyMac | SEosKeyFlags.KeyDiversifyRequired
                                };

                programmer.LoadOrChangeAuthenticationKey(gdfChgKey);

                programmer.AuthenticateGDF(gdfEncPrivKeyOid, gdfPrivMacKeyOid, gdfChgKeyOid, SEosKeyID.GdfAuthenticationPrivacyKey, SEosKeyID.GdfChangeCredentialKey);

                Logging.Instance.LogEvent(this, TraceEventType.Information, "GDF Integrator Change Key modified.");
                return true;

            }
            catch (ArtemisMessageException amEx)
            {
                // Any failure in the change leaves the method false with errorMsg set, which makes
                // UpdateGdfKeys report Integrator0.
                ProcessArtemisMessaginException(amEx, out errorMsg);
                Logging.Instance.LogEvent(this, TraceEventType.Error, "Error: modifying the GDF Integrator Change Keys.");
                return false;
            }
            catch (SeosProgrammerException spex)
            {
                if (!ProcessSeosProgrammerException(spex, out errorMsg))
                {
                    errorMsg = Properties.Resources.ErrorCreatingSoApplication;
                    // Seos PICC APDU response or SEos Reader Crypto library error.
                    Logging.Instance.LogException(this, TraceEventType.Error, spex);
                    errorMsg = spex.Message;
                }

                Logging.Instance.LogEvent(this, TraceEventType.Error, "Error: modifying the GDF Integrator Change Keys.");
                return false;
            }
            catch (Exception ex)
            {
                errorMsg = Properties.Resources.ErrorCreatingSoApplication;
                Logging.Instance.LogException(this, TraceEventType.Error, ex);
                Logging.Instance.LogEvent(this, TraceEventType.Error, "Error: modifying the GDF Integrator Change Keys.");
                return false;
            }
        }

        /// <summary>
        /// Authenticates to the GDF with the given change key, trying four privacy pairs in order:
        /// Standard, Instant and Integrator from authKeySet, then Integrator from the Standard set.
        /// The out OIDs hold the pair that worked, or the last pair tried on failure. Only the last
        /// attempt's failure sets errorMsg; earlier ones are swallowed.
        /// </summary>
        private bool AuthenticateGdfIntegratorChangeKey(WorkOrderExecuteInfo executeInfo, SeosProgrammer programmer, SeosKey authKeySet, string integratorChangeKeyOid, out string gdfEncPrivKeyOid, out string gdfMacPrivKeyOid, out string errorMsg)
        {
            errorMsg = string.Empty;

            #region Authenticate to GDF

            try
            {
                // The change-key OID is the same in every attempt. Only the privacy pair and the
                // set it is resolved from change.
                gdfEncPrivKeyOid = ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.StandardGdfPrivEncKeyOID);
                gdfMacPrivKeyOid = ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.StandardGdfPrivMacKeyOID);

                programmer.AuthenticateGDF(gdfEncPrivKeyOid, gdfMacPrivKeyOid, integratorChangeKeyOid,
                                           SEosKeyID.GdfAuthenticationPrivacyKey, SEosKeyID.GdfChangeCredentialKey);
            }
            catch
            {
                // Second attempt: the Instant pair from the same set.
                gdfEncPrivKeyOid = ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.InstantGdfPrivEncKeyOID);
                gdfMacPrivKeyOid = ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.InstantGdfPrivMacKeyOID);

                try
                {
                    programmer.AuthenticateGDF(gdfEncPrivKeyOid,
                                               gdfMacPrivKeyOid,
                                               integratorChangeKeyOid,
                                               SEosKeyID.GdfAuthenticationPrivacyKey,
                                               SEosKeyID.GdfChangeCredentialKey);
                }
                catch
                {
                    // Third attempt: the Integrator pair from the same set.
                    gdfEncPrivKeyOid = ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.IntegratorGdfPrivEncKeyOID);
                    gdfMacPrivKeyOid = ResolveSeosKey(executeInfo, authKeySet, KeyIdentifier.IntegratorGdfPrivMacKeyOID);
                    try
                    {
                        programmer.AuthenticateGDF(gdfEncPrivKeyOid,
                                                   gdfMacPrivKeyOid,
                                                   integratorChangeKeyOid,
                                                   SEosKeyID.GdfAuthenticationPrivacyKey,
                                                   SEosKeyID.GdfChangeCredentialKey);
                    }
                    catch
                    {
                        // Authentication for this instance, will try again with standard keys....
                        var standardSet = new SeosKey() { KeyType = KeyType.KeySet, Name = STANDARD_KEYSET_IDENTIFIER };

                        // Last attempt: the Integrator pair from the Standard set, whatever set
                        // the caller passed.
                        gdfEncPrivKeyOid = ResolveSeosKey(executeInfo, standardSet, KeyIdentifier.IntegratorGdfPrivEncKeyOID);
                        gdfMacPrivKeyOid = ResolveSeosKey(executeInfo, standardSet, KeyIdentifier.IntegratorGdfPrivMacKeyOID);

                        try
                        {
                            programmer.AuthenticateGDF(gdfEncPrivKeyOid,
                                                       gdfMacPrivKeyOid,
                                                       integratorChangeKeyOid,
                                                       SEosKeyID.GdfAuthenticationPrivacyKey,
                                                       SEosKeyID.GdfChangeCredentialKey);
                        }
                        catch (ArtemisMessageException amEx)
                        {
                            // Errors from this last attempt are mapped like everywhere else, and
                            // the false result makes callers try their next option.
                            ProcessArtemisMessaginException(amEx, out errorMsg);
                            return false;
                        }
                        catch (SeosProgrammerException spex)
                        {
                            if (!ProcessSeosProgrammerException(spex, out errorMsg))
                            {
                                errorMsg = Properties.Resources.ErrorCreatingSoApplication;
                                // Seos PICC APDU response or SEos Reader Crypto library error.
                                Logging.Instance.LogException(this, TraceEventType.Error, spex);
                                errorMsg = spex.Message;
                            }

                            return false;
                        }
                        catch (Exception ex)
                        {
                            errorMsg = Properties.Resources.ErrorCreatingSoApplication;
                            Logging.Instance.LogException(this, TraceEventType.Error, ex);
                            return false;
                        }
                    }
                }
            }

            #endregion Authenticate to GDF

            // Reached when any of the four attempts has authenticated.
            return true;
        }

        /// <summary>
        /// Rolls the ELBETO access application to the change key sets. The GDF is upgraded first, and
        /// then the programmer reads the current application and recreates it under the new keys in
        /// one call.
        /// </summary>
        private bool RollElbetoAccessAppKeys(WorkOrderExecuteInfo executeInfo, SeosProgrammer programmer, ArtemisSam sam, out string errorMsg)
        {
            // The GDF is prepared in one of three ways. Different auth and change GDF set names
            // roll from one to the other. An auth set with its own name is raised from Standard.
            // Two Standard sets only get their integrator slots ensured. The sam parameter is not
            // used in the method body.
            errorMsg = string.Empty;

            if (KeySet != null && KeySet is SeOsKeySet)
            {
                var keySetAccess = KeySet as SeOsKeySet;

                // Comparing by name treats two sets with the same name as already matching, so the
                // GDF upgrade runs from Standard to the auth set instead of between the two.
                if (SeosKeySet.GDFAuthKeySet.Name != SeosKeySet.GDFChangeKeySet.Name)
                {
                    var seosKeyRollingResult = UpdateGdfKeys(executeInfo, SeosKeySet.GDFAuthKeySet, SeosKeySet.GDFChangeKeySet, programmer, out errorMsg);

                    if (seosKeyRollingResult == GdfSecurityLevel.None)
                    {
                        Logging.Instance.LogEvent(this, TraceEventType.Error, "Error: upgrading GDF to minimum security standards.  Unable to roll ELBETO Access Application keys.");
                        return false;
                    }
                }
                else if (SeosKeySet.GDFAuthKeySet.Name != STANDARD_KEYSET_IDENTIFIER)
                {
                    var seosKeyRollingResult = UpdateGdfKeys(executeInfo, new SeosKey() { KeyType = KeyType.KeySet, Name = STANDARD_KEYSET_IDENTIFIER }, SeosKeySet.GDFAuthKeySet, programmer, out errorMsg);

                    if (seosKeyRollingResult == GdfSecurityLevel.None)
                    {
                        Logging.Instance.LogEvent(this, TraceEventType.Error, "Error: upgrading GDF to minimum security standards.  Unable to roll ELBETO Access Application keys.");
                        return false;
                    }
                }
                else
                {
                    // When both GDF sets are Standard, only the integrator auth and privacy slots
                    // are ensured, and no change-key or role update is attempted.
                    if (!ChangeIntegratorAuthKeys(executeInfo, new SeosKey() { KeyType = KeyType.KeySet, Name = STANDARD_KEYSET_IDENTIFIER }, SeosKeySet.GDFAuthKeySet, programmer, out errorMsg))
                    {
                        Logging.Instance.LogEvent(this, TraceEventType.Error, "Error: upgrading GDF to minimum security standards.  Unable to roll ELBETO Access Application keys.");
                        return false;
                    }
                }

                var seosChangeParams = new SeosKeyRollingParameters();

                // The read parameters describe the application as it is now, using the ELBETO
                // access auth key.
                seosChangeParams.CurrentADFReadParmaeters = BuildSOReadParameters(executeInfo);

                // rollKeys true makes the new application use GDFChangeKeySet and
                // ElbetoAccessChangeKey.
                seosChangeParams.NewADFCreateApplicationParameters = BuildCreateSoApplicationParameters(executeInfo, true);

                // ToString("X4") pads to at least four upper-case hex digits; for example, 42
                // becomes 002A.
                seosChangeParams.NewObjectIdentifier = RandomNumberGenerator.Next(0xFFFF).ToString("X4");

                seosChangeParams.NewSOEncryptionKeyOID = ResolveSeosKey(executeInfo, keySetAccess.SOEncryptionKey, KeyIdentifier.ElbetoAccessB5DataEncryptionOID);

                try
                {
                    // A single programmer call performs the roll with these parameters, so a
                    // failure inside it surfaces as one of the exceptions below.
                    programmer.PerformKeyRolling(seosChangeParams);
                    return true;
                }
                catch (ArtemisMessageException amEx)
                {
                    ProcessArtemisMessaginException(amEx, out errorMsg);
                    return false;
                }
                catch (SeosProgrammerException spex)
                {
                    if (!ProcessSeosProgrammerException(spex, out errorMsg))
                    {
                        errorMsg = "An error occurred during key rolling.  See log file for details.";

                        // Seos PICC APDU response or SEos Reader Crypto library error.
                        Logging.Instance.LogException(this, TraceEventType.Error, spex);
                        errorMsg = spex.Message;
                    }

                    return false;
                }
                catch (Exception ex)
                {
                    errorMsg = "An error occurred during key rolling.  See log file for details.";

                    Logging.Instance.LogException(this, TraceEventType.Error, ex);
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Rolls the custom ADF's keys in place. The GDF is prepared the same way as for the ELBETO
        /// access roll. The privacy pair may be replaced first, then each custom key is reloaded
        /// after authenticating with the ADF auth change key. A failure part way leaves the keys
        /// already rolled on the card.
        /// </summary>
        private bool RollCustomKeys(WorkOrderExecuteInfo executeInfo, SeosProgrammer programmer, out string errorMsg)
        {
            errorMsg = string.Empty;

            // Same three-way GDF choice as in the ELBETO access roll.
            if (SeosKeySet.GDFAuthKeySet.Name != SeosKeySet.GDFChangeKeySet.Name)
            {
                // Only a None result stops the roll. Integrator0, IntegratorChange and ElbetoRole
                // all continue.
                var seosKeyRollingResult = UpdateGdfKeys(executeInfo, SeosKeySet.GDFAuthKeySet, SeosKeySet.GDFChangeKeySet, programmer, out errorMsg);

                if (seosKeyRollingResult == GdfSecurityLevel.None)
                {
                    Logging.Instance.LogEvent(this, TraceEventType.Error, "Error upgrading GDF to minimum security standards.  Unable to roll Custom Application keys.");
                    return false;
                }
            }
            else if (SeosKeySet.GDFAuthKeySet.Name != STANDARD_KEYSET_IDENTIFIER)
            {
                var seosKeyRollingResult = UpdateGdfKeys(executeInfo, new SeosKey() { KeyType = KeyType.KeySet, Name = STANDARD_KEYSET_IDENTIFIER }, SeosKeySet.GDFAuthKeySet, programmer, out errorMsg);

                if (seosKeyRollingResult == GdfSecurityLevel.None)
                {
                    Logging.Instance.LogEvent(this, TraceEventType.Error, "Error upgrading GDF to minimum security standards.  Unable to roll Custom Application keys.");
                    return false;
                }
            }
            else
            {
                if (!ChangeIntegratorAuthKeys(executeInfo, new SeosKey() { KeyType = KeyType.KeySet, Name = STANDARD_KEYSET_IDENTIFIER }, SeosKeySet.GDFAuthKeySet, programmer, out errorMsg))
                {
                    Logging.Instance.LogEvent(this, TraceEventType.Error, "Error upgrading GDF to minimum security standards.  Unable to roll Custom Application keys.");
                    return false;
                }
            }

            // A memory map, an ADF auth change key and at least one custom key are needed, checked
            // in that order, before any ADF command.
            if (SeosMemMap != null)
            {
                var authChangeKey = SeosKeySet.ADFAuthChangeKey;

                if (authChangeKey != null)
                {
                    if (SeosKeySet.CustomKeys.Count == 0)
                    {
                        errorMsg = Properties.Resources.ErrorNoChangeKeysDefined;
                        return false;
                    }

                    // Records each slot's new OID as it is rolled. The auth change key's own slot
                    // can then be authenticated with its new value later in the loop.
                    var replacedKeys = new SortedList<SEosKeyID, string>();
                    var privacyKeysRolled = false;

                    // ADF Privacy/Mac keys and ADF Change key
                    if (SeosKeySet.CustomRollPrivacyKeys)
                    {
                        // The privacy pair is rolled only when both change OIDs are set. Otherwise
                        // the current pair stays and privacyKeysRolled stays false.
                        if (SeosKeySet.ADFPrivacyEncryptionChangeKey != null && SeosKeySet.ADFMacChangeKey != null &&
                            !string.IsNullOrEmpty(SeosKeySet.ADFPrivacyEncryptionChangeKey.OID) &&
                            !string.IsNullOrEmpty(SeosKeySet.ADFMacChangeKey.OID))
                        {
                            try
                            {
                                programmer.SelectByAID();
                                programmer.SelectADF(SeosKeySet.ADFPrivacyEncryptionKey.KeyID, SeosMemMap.AdfOid);

                                Logging.Instance.LogEvent(this, TraceEventType.Information, "Authenticating with {0}: {1}", authChangeKey.KeyID, authChangeKey.OID);
                                // Uses the current privacy pair and the auth change key to open
                                // the ADF before the privacy keys are replaced.
                                programmer.Authenticate(SeosMemMap.AdfOid,
                                                        SeosKeySet.ADFPrivacyEncryptionKey.OID,
                                                        SeosKeySet.ADFMacKey.OID,
                                                        authChangeKey.OID,
                                                        SeosKeySet.ADFPrivacyEncryptionKey.KeyID,
                                                        authChangeKey.KeyID);

                                // Roll key
                                Logging.Instance.LogEvent(this, TraceEventType.Information, "Rolling privacy encryption {0}: {1}", SeosKeySet.ADFPrivacyEncryptionChangeKey.KeyID, SeosKeySet.ADFPrivacyEncryptionChangeKey.OID);
                                Logging.Instance.LogEvent(this, TraceEventType.Information, "Rolling Privacy MAC {0}: {1}", SeosKeySet.ADFMacChangeKey.KeyID, SeosKeySet.ADFMacChangeKey.OID);
                                // The new pair is loaded into the encryption change key's slot
                                // with that key's flags. No extra diversify flag is added here.
                                programmer.LoadOrChangePrivacyKey(new SeosPrivacyKeyObject()
                                                                  {
                                                                      EncryptionKeyOid = SeosKeySet.ADFPrivacyEncryptionChangeKey.OID,
                                                                      MacKeyOid = SeosKeySet.ADFMacChangeKey.OID,
                                                                      KeyId = SeosKeySet.ADFPrivacyEncryptionChangeKey.KeyID,
                                                                      Flags = SeosKeySet.ADFPrivacyEncryptionChangeKey.KeyFlags,
                                                                  });
                                // From here on, every authentication in the loop below uses the
                                // new privacy pair.
                                privacyKeysRolled = true;
                            }
                            catch (Exception ex)
                            {
                                Logging.Instance.LogException(this, TraceEventType.Error, ex);
                                errorMsg = Properties.Resources.ErrorRollingPrivacyKeys;
                                return false;
                            }
                        }
                    }

                    // ADF Authentication keys
                    foreach (var seosKey in SeosKeySet.CustomKeys.Values)
                    {
                        // The ADF is selected and authenticated again before each key, so each
                        // load runs in its own session. Keys are handled in the order the
                        // CustomKeys collection yields them.
                        try
                        {
                            programmer.SelectByAID();
                            programmer.SelectADF(SeosKeySet.ADFPrivacyEncryptionKey.KeyID, SeosMemMap.AdfOid);

                            Logging.Instance.LogEvent(this, TraceEventType.Information, "Authenticating with {0}: {1}", authChangeKey.KeyID, authChangeKey.OID);
                            // After a privacy roll the new OIDs are used, but the privacy slot
                            // passed is still the one the old encryption key had.
                            if (privacyKeysRolled)
                            {
                                programmer.Authenticate(SeosMemMap.AdfOid,
                                                        SeosKeySet.ADFPrivacyEncryptionChangeKey.OID,
                                                        SeosKeySet.ADFMacChangeKey.OID,
                                                        replacedKeys.ContainsKey(authChangeKey.KeyID) ? replacedKeys[authChangeKey.KeyID] : authChangeKey.OID,
                                                        SeosKeySet.ADFPrivacyEncryptionKey.KeyID,
                                                        authChangeKey.KeyID);
                            }
                            else
                            {
                                programmer.Authenticate(SeosMemMap.AdfOid,
                                                        SeosKeySet.ADFPrivacyEncryptionKey.OID,
                                                        SeosKeySet.ADFMacKey.OID,
                                                        replacedKeys.ContainsKey(authChangeKey.KeyID) ? replacedKeys[authChangeKey.KeyID] : authChangeKey.OID,
                                                        SeosKeySet.ADFPrivacyEncryptionKey.KeyID,
                                                        authChangeKey.KeyID);
                            }

                            // Roll key
                            Logging.Instance.LogEvent(this, TraceEventType.Information, "Rolling key {0}: {1}", seosKey.KeyID, seosKey.OID);
                            // Each custom key is loaded with its own OID, slot and flags.
                            programmer.LoadOrChangeAuthenticationKey(new SeosAuthenticationKeyObject()
                                                                     {
                                                                         AuthenticationKeyOid = seosKey.OID,
                                                                         KeyId = seosKey.KeyID,
                                                                         Flags = seosKey.KeyFlags,
                                                                     });

                            // The slot's latest OID replaces any earlier entry, so a slot listed
                            // twice keeps the value rolled last.
                            if (!replacedKeys.ContainsKey(seosKey.KeyID))
                            {
                                replacedKeys.Add(seosKey.KeyID, seosKey.OID);
                            }
                            else
                            {
                                replacedKeys[seosKey.KeyID] = seosKey.OID;
                            }
                        }
                        catch (Exception ex)
                        {
                            // The first failing key stops the roll. Keys rolled before it, and a
                            // rolled privacy pair, stay on the card.
                            Logging.Instance.LogException(this, TraceEventType.Error, ex);
                            errorMsg = Properties.Resources.ErrorFailedToRollCustomSeosKeys;
                            return false;
                        }
                    }

                    return true;
                }
                // Reached when the memory map exists but no ADF auth change key is defined.
                errorMsg = Properties.Resources.ErrorNoAuthChangeKeyDefined;
                return false;
            }
            errorMsg = Properties.Resources.ErrorSeosMemMapNotDefined;
            return false;
        }

        #endregion Key Rolling Methods

        #region Common Methods

        #region ElbetoAccess Methods

        /// <summary>
        /// Writes the ELBETO access application. Unless overwriting is allowed, an existing readable
        /// application blocks the write. The GDF is then upgraded and all keys are checked. If
        /// authentication to an existing application fails, the application is created, and finally
        /// the credential data is personalized.
        /// </summary>
        public bool WriteElbetoAccessSoApplication(WorkOrderExecuteInfo executeInfo, SeosProgrammer programmer, out string errorMsg)
        {
            // When KeySet is not an SeOsKeySet, the whole checked block is skipped and
            // personalization runs with the empty parameters that BuildSOWriteParameters returns
            // in that case.
            errorMsg = string.Empty;

            if (KeySet != null && KeySet is SeOsKeySet)
            {
                var keySetAccess = KeySet as SeOsKeySet;

                if (!AllowOverwriteExistingData)
                {
                    // A successful read means an application already exists and the write is
                    // refused. The read also sets Data as a side effect. A failed read's message
                    // is replaced by the GDF step that follows.
                    if (ReadElbetoAccessSoApplication(executeInfo, programmer, out errorMsg))
                    {
                        errorMsg = Properties.Resources.UnableToOverwriteExistingElbetoAccessApp;
                        return false;
                    }
                }

                // The GDF is raised from the Standard set to GDFAuthKeySet before creating, and
                // only a None result stops the write.
                var seosKeyRollingResult = UpdateGdfKeys(executeInfo, new SeosKey() { KeyType = KeyType.KeySet, Name = STANDARD_KEYSET_IDENTIFIER }, keySetAccess.GDFAuthKeySet, programmer,
                                                         out errorMsg);

                if (seosKeyRollingResult == GdfSecurityLevel.None)
                {
                    Logging.Instance.LogEvent(this, TraceEventType.Error, "Error: upgrading GDF to minimum security standard.  Unable to write ELBETO Access Application.");
                    return false;
                }

                // rollKeys false builds the create parameters from the current auth sets.
                var seosCreateSoApplicationParameters = BuildCreateSoApplicationParameters(executeInfo, false);

                // The ADF OID and the GDF and ADF key OIDs must each be non-null and present in
                // the known or customer keys, checked in three groups with their own messages.
                if (seosCreateSoApplicationParameters.ADFOid == null ||
                    (!KeyExists(seosCreateSoApplicationParameters.ADFOid, executeInfo.KeyRef.KnownKeys) && !KeyExists(seosCreateSoApplicationParameters.ADFOid, executeInfo.KeyRef.CustomerKeys)))
                {
                    errorMsg = Properties.Resources.ErrorSeosAdfOidNotFound;
                    return false;
                }

                if (seosCreateSoApplicationParameters.GDFAuthKeyOid == null ||
                    (!KeyExists(seosCreateSoApplicationParameters.GDFAuthKeyOid, executeInfo.KeyRef.KnownKeys) && !KeyExists(seosCreateSoApplicationParameters.GDFAuthKeyOid, executeInfo.KeyRef.CustomerKeys)) || 
                    seosCreateSoApplicationParameters.GDFPrivEncKeyOid == null ||
                    (!KeyExists(seosCreateSoApplicationParameters.GDFPrivEncKeyOid, executeInfo.KeyRef.KnownKeys) && !KeyExists(seosCreateSoApplicationParameters.GDFPrivEncKeyOid, executeInfo.KeyRef.CustomerKeys)) || 
                    seosCreateSoApplicationParameters.GDFPrivMacKeyOid == null ||
                    (!KeyExists(seosCreateSoApplicationParameters.GDFPrivMacKeyOid, executeInfo.KeyRef.KnownKeys) && !KeyExists(seosCreateSoApplicationParameters.GDFPrivMacKeyOid, executeInfo.KeyRef.CustomerKeys)))
                {
                    errorMsg = Properties.Resources.ErrorSeosGdfKeyNotFound;
                    return false;
                }

                if (seosCreateSoApplicationParameters.ADFKey0EncOid == null ||
                    (!KeyExists(seosCreateSoApplicationParameters.ADFKey0EncOid, executeInfo.KeyRef.KnownKeys) && !KeyExists(seosCreateSoApplicationParameters.ADFKey0EncOid, executeInfo.KeyRef.CustomerKeys)) || 
                    seosCreateSoApplicationParameters.ADFKey0MacOid == null ||
                    (!KeyExists(seosCreateSoApplicationParameters.ADFKey0MacOid, executeInfo.KeyRef.KnownKeys) && !KeyExists(seosCreateSoApplicationParameters.ADFKey0MacOid, executeInfo.KeyRef.CustomerKeys)) || 
                    seosCreateSoApplicationParameters.ADFKey1Oid == null ||
                    (!KeyExists(seosCreateSoApplicationParameters.ADFKey1Oid, executeInfo.KeyRef.KnownKeys) && !KeyExists(seosCreateSoApplicationParameters.ADFKey1Oid, executeInfo.KeyRef.CustomerKeys)) || 
                    seosCreateSoApplicationParameters.ADFKey2Oid == null ||
                    (!KeyExists(seosCreateSoApplicationParameters.ADFKey2Oid, executeInfo.KeyRef.KnownKeys) && !KeyExists(seosCreateSoApplicationParameters.ADFKey2Oid, executeInfo.KeyRef.CustomerKeys)) || 
                    seosCreateSoApplicationParameters.ADFKey3Oid == null ||
                    (!KeyExists(seosCreateSoApplicationParameters.ADFKey3Oid, executeInfo.KeyRef.KnownKeys) && !KeyExists(seosCreateSoApplicationParameters.ADFKey3Oid, executeInfo.KeyRef.CustomerKeys))) 
                {
                    errorMsg = Properties.Resources.ErrorSeosSoAdfKeyNotFound;
                    return false;
                }

                try
                {
                    // Tries to open an existing application with the A1 key 0 pair and the read
                    // key. Success skips creation, and the card goes straight to personalization.
                    programmer.Authenticate(seosCreateSoApplicationParameters.ADFOid,
                                            ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA1AdfKey0EncOID),
                                            ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA1AdfKey0MacOID),
                                            seosCreateSoApplicationParameters.ADFKey1Oid,
                                            SEosKeyID.SamEsamAuthenticationKey,
                                            SEosKeyID.ElbetoAccessKeyReadWrite);
                }
                catch
                {
                    // We will fail authentication if the card is blank, should be using standard ELBETO Access (A0) key here, if this error occurs we will reset the keys to do a new
                    // media write.  This is ESSENTIAL, if we don't use the A1 app keys, we cannot read old cards that use the same key set, which will cause a high read failure
                    // rate for entire batches of custom key cards.

                    try
                    {
                        // Any failure of the authentication above, of whatever kind, leads to
                        // creating the application with the checked parameters.
                        programmer.CreatePACSOApplication(seosCreateSoApplicationParameters);
                    }
                    catch (ArtemisMessageException amEx)
                    {
                        ProcessArtemisMessaginException(amEx, out errorMsg);
                        return false;
                    }
                    catch (SeosProgrammerException spex)
                    {
                        if (!ProcessSeosProgrammerException(spex, out errorMsg))
                        {
                            errorMsg = Properties.Resources.ErrorCreatingSoApplication;
                            // Seos PICC APDU response or SEos Reader Crypto library error.
                            Logging.Instance.LogException(this, TraceEventType.Error, spex);
                            errorMsg = spex.Message;
                        }

                        return false;
                    }
                    catch (Exception ex)
                    {
                        errorMsg = Properties.Resources.ErrorCreatingSoApplication;
                        Logging.Instance.LogException(this, TraceEventType.Error, ex);
                        return false;
                    }
                }
            }

            try
            {
                // Personalization writes the generated PAC under a fresh object identifier,
                // honouring AllowOverwriteExistingData.
                programmer.PersonalizeMedia(BuildSOWriteParameters(executeInfo));
                return true;
            }
            catch (ArtemisMessageException amEx)
            {
                ProcessArtemisMessaginException(amEx, out errorMsg);
                return false;
            }
            catch (SeosProgrammerException spex)
            {
                if (!ProcessSeosProgrammerException(spex, out errorMsg))
                {
                    errorMsg = "An error occurred personalizing the SO application.  See log file for details.";

                    // Seos PICC APDU response or SEos Reader Crypto library error.
                    Logging.Instance.LogException(this, TraceEventType.Error, spex);
                    errorMsg = spex.Message;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Any other failure is logged and reports the generic creation message.
                errorMsg = "An error occurred creating the SO application.  See log file for details.";

                Logging.Instance.LogException(this, TraceEventType.Error, ex);
                return false;
            }
        }

        /// <summary>
        /// Reads the ELBETO access credential bits into Data. The ADF is selected with the A0 read
        /// key, and every read key must be a known or customer key.
        /// </summary>
        private bool ReadElbetoAccessSoApplication(WorkOrderExecuteInfo executeInfo, SeosProgrammer programmer, out string errorMsg)
        {
            // The ADF is selected without selecting the application again first, so it relies on
            // the selection Execute made before dispatch.
            errorMsg = string.Empty;

            try
            {
                // keySetAccess is null when KeySet is of another type.
                var keySetAccess = KeySet as SeOsKeySet;

                SeosReadSOParameters seosReadParameters;

                try
                {
                    string adfOid = ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA0AdfOID);

                    if (adfOid == null || 
                        (!KeyExists(adfOid, executeInfo.KeyRef.KnownKeys) && !KeyExists(adfOid, executeInfo.KeyRef.CustomerKeys)))
                    {
                        errorMsg = Properties.Resources.ErrorSeosAdfOidNotFound;
                        return false;
                    }

                    // The ADF is selected by the A0 read key's ID. Its OID must be a known or
                    // customer key.
                    programmer.SelectADF(SEosKeyID.ReadKeyA0, adfOid);
                }
                catch (Exception ex)
                {
                    Logging.Instance.LogException(this, TraceEventType.Error, ex);
                    errorMsg = Properties.Resources.AdfNotFoundError;
                    return false;
                }

                // The read key OIDs are checked only after the ADF is selected, so a missing read
                // key still costs one select on the card.
                seosReadParameters = BuildSOReadParameters(executeInfo);

                if (seosReadParameters.ADFKey0EncOid == null ||
                    (!KeyExists(seosReadParameters.ADFKey0EncOid, executeInfo.KeyRef.KnownKeys) && !KeyExists(seosReadParameters.ADFKey0EncOid, executeInfo.KeyRef.CustomerKeys)) || 
                    seosReadParameters.ADFKey0MacOid == null ||
                    (!KeyExists(seosReadParameters.ADFKey0MacOid, executeInfo.KeyRef.KnownKeys) && !KeyExists(seosReadParameters.ADFKey0MacOid, executeInfo.KeyRef.CustomerKeys)) || 
                    seosReadParameters.ADFReadKeyOid == null ||
                    (!KeyExists(seosReadParameters.ADFReadKeyOid, executeInfo.KeyRef.KnownKeys) && !KeyExists(seosReadParameters.ADFReadKeyOid, executeInfo.KeyRef.CustomerKeys))) 
                {
                    errorMsg = Properties.Resources.ErrorSeosAdfKeyNotFound;
                    return false;
                }
                
                // The credential comes back as a bool array and is packed into bytes. A null
                // result makes the method return false.
                Data = Helper.BoolArrayToByteArray(programmer.ReadSOCredentials(seosReadParameters));
                return Data != null;
            }
            catch (ArtemisMessageException amEx)
            {
                ProcessArtemisMessaginException(amEx, out errorMsg);
                return false;
            }
            catch (SeosProgrammerException spex)
            {
                // Statuses the helper does not flag keep the generic read message, not the
                // exception text.
                if (!ProcessSeosProgrammerException(spex, out errorMsg))
                {
                    errorMsg = "An error occurred reading the SO application.  See log file for details.";

                    // Seos PICC APDU response error.
                    Logging.Instance.LogException(this, TraceEventType.Error, spex);
                }

                return false;
            }
            catch (Exception ex)
            {
                errorMsg = "An error occurred reading the SO application.  See log file for details.";

                Logging.Instance.LogException(this, TraceEventType.Error, ex);
                return false;
            }
        }

        /// <summary>
        /// Collects the OIDs needed to read the current application, all from the ELBETO access auth
        /// key. Every field stays unset when KeySet is not an SeOsKeySet.
        /// </summary>
        private SeosReadSOParameters BuildSOReadParameters(WorkOrderExecuteInfo executeInfo)
        {
            // All four OIDs come from ElbetoAccessAuthKey, whatever change sets exist, so they
            // describe the application currently on the card.
            var readParams = new SeosReadSOParameters();

            if (KeySet != null && KeySet is SeOsKeySet)
            {
                var keySetAccess = KeySet as SeOsKeySet;

                readParams.ADFOid = ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA0AdfOID);

                readParams.ADFKey0EncOid = ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA1AdfKey0EncOID);

                readParams.ADFKey0MacOid = ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA1AdfKey0MacOID);

                // The read key is the ELBETO access A1 read OID, the same one
                // RollElbetoAccessAppKeys passes as the current application's read key.
                readParams.ADFReadKeyOid = ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA1AdfKeyReadOID);
            }

            return readParams;
        }

        private SeosWriteSOParameters BuildSOWriteParameters(WorkOrderExecuteInfo executeInfo)
        {
            var writeParams = new SeosWriteSOParameters();

            if (KeySet != null && KeySet is SeOsKeySet)
            {
                var keySetAccess = KeySet as SeOsKeySet;

                // The ADF and key 0 OIDs come from the auth key, and the write key replaces the
                // read key used when reading.
                writeParams.ADFOid = ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA0AdfOID);

                writeParams.ADFKey0EncOid = ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA1AdfKey0EncOID);

                writeParams.ADFKey0MacOid = ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA1AdfKey0MacOID);

                writeParams.ADFWriteKeyOid = ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA1AdfKeyWriteOID);

                // The SO encryption key is resolved from its own key entry, not from the ELBETO
                // access set.
                writeParams.SOEncryptionKeyOID = ResolveSeosKey(executeInfo, keySetAccess.SOEncryptionKey, KeyIdentifier.ElbetoAccessB5DataEncryptionOID);

                // The PAC is generated from FormatInfo when Execute has stored a format store, and
                // GeneratedPacsData is used otherwise.
                writeParams.PAC = _formatStore != null ? _formatStore.GenerateFormatData(FormatInfo) : GeneratedPacsData;

                // A fresh four-digit hex object identifier is drawn for each write, formatted as
                // in the key roll.
                writeParams.ObjectIdentifier = RandomNumberGenerator.Next(0xFFFF).ToString("X4");

                // Passes the instruction's overwrite setting to the programmer as well, besides
                // the check made in WriteElbetoAccessSoApplication.
                writeParams.ShouldOverwrite = AllowOverwriteExistingData;
            }

            return writeParams;
        }

        /// <summary>
        /// rollKeys selects the change key sets for both the GDF and the ELBETO access keys, which is
        /// what key rolling needs. It returns null when KeySet is not an SeOsKeySet.
        /// </summary>
        private SeosCreateSOApplicationParameters BuildCreateSoApplicationParameters(WorkOrderExecuteInfo executeInfo, bool rollKeys)
        {
            // The GDF OIDs always use the Custom identifiers, and the slots are the integrator
            // ones, matching where ChangeIntegratorAuthKeys loads those keys.
            if (KeySet != null && KeySet is SeOsKeySet)
            {
                var keySetAccess = KeySet as SeOsKeySet;

                var seosCreateSoApplicationParameters = new SeosCreateSOApplicationParameters();

                // With rollKeys true, the change GDF set is used. For example, a key roll from a
                // set named A to a set named B resolves the GDF OIDs from B.
                var gdfKeySet = rollKeys ? keySetAccess.GDFChangeKeySet : keySetAccess.GDFAuthKeySet;

                // The ELBETO access set follows the same switch as the GDF set.
                var elbetoAccessKeySet = rollKeys ? keySetAccess.ElbetoAccessChangeKey : keySetAccess.ElbetoAccessAuthKey;

                seosCreateSoApplicationParameters.GDFPrivEncKeyOid = ResolveSeosKey(executeInfo, gdfKeySet, KeyIdentifier.CustomGdfPrivEncKeyOID);

                seosCreateSoApplicationParameters.GDFPrivMacKeyOid = ResolveSeosKey(executeInfo, gdfKeySet, KeyIdentifier.CustomGdfPrivMacKeyOID);

                seosCreateSoApplicationParameters.GDFAuthKeyOid = ResolveSeosKey(executeInfo, gdfKeySet, KeyIdentifier.CustomGdfAuthKeyOID);

                seosCreateSoApplicationParameters.GDFPrivKeyId = SEosKeyID.GdfAuthenticationPrivacyKeyIntegrator;

                seosCreateSoApplicationParameters.GDFAuthKeyId = SEosKeyID.GdfAuthenticationELBETOKeyIntegrator;

                seosCreateSoApplicationParameters.ADFOid = ResolveSeosKey(executeInfo, elbetoAccessKeySet, KeyIdentifier.ElbetoAccessA0AdfOID);

                seosCreateSoApplicationParameters.ADFKey0EncOid = ResolveSeosKey(executeInfo, elbetoAccessKeySet, KeyIdentifier.ElbetoAccessA1AdfKey0EncOID);

                seosCreateSoApplicationParameters.ADFKey0MacOid = ResolveSeosKey(executeInfo, elbetoAccessKeySet, KeyIdentifier.ElbetoAccessA1AdfKey0MacOID);

                // Key slots 1, 2 and 3 take the read, write and license OIDs.
                // WriteElbetoAccessSoApplication authenticates with key 1 to detect an existing
                // application.
                seosCreateSoApplicationParameters.ADFKey1Oid = ResolveSeosKey(executeInfo, elbetoAccessKeySet, KeyIdentifier.ElbetoAccessA1AdfKeyReadOID);

                seosCreateSoApplicationParameters.ADFKey2Oid = ResolveSeosKey(executeInfo, elbetoAccessKeySet, KeyIdentifier.ElbetoAccessA1AdfKeyWriteOID);

                seosCreateSoApplicationParameters.ADFKey3Oid = ResolveSeosKey(executeInfo, elbetoAccessKeySet, KeyIdentifier.ElbetoAccessA1AdfKeyLicenseOID);

                return seosCreateSoApplicationParameters;
            }

            // Callers that dereference the result must first make sure KeySet is an SeOsKeySet.
            return null;
        }

        /// <summary>
        /// Returns the three Custom GDF OIDs from the auth or change set and reports that set's
        /// name unless it is empty or Standard. KeySet is cast directly, so it must be an
        /// SeOsKeySet or the cast throws.
        /// </summary>
        private IEnumerable<string> GetGdfRequiredKeys(WorkOrderExecuteInfo executeInfo, bool rollKeys, out IList<string> referencedKeySetNames)
        {
            var keys = new List<string>();

            var gdfKeySet = rollKeys ? ((SeOsKeySet)KeySet).GDFChangeKeySet : ((SeOsKeySet)KeySet).GDFAuthKeySet;

            referencedKeySetNames = new List<string>(1);

            keys.Add(ResolveSeosKey(executeInfo, gdfKeySet, KeyIdentifier.CustomGdfPrivEncKeyOID));
            keys.Add(ResolveSeosKey(executeInfo, gdfKeySet, KeyIdentifier.CustomGdfPrivMacKeyOID));
            keys.Add(ResolveSeosKey(executeInfo, gdfKeySet, KeyIdentifier.CustomGdfAuthKeyOID));

            // For example, a GDF set named Standard adds no name, while one named B adds B.
            if (!string.IsNullOrEmpty(gdfKeySet.Name) && gdfKeySet.Name != STANDARD_KEYSET_IDENTIFIER)
            {
                referencedKeySetNames.Add(gdfKeySet.Name);
            }

            return keys;
        }

        /// <summary>
        /// Adds, after the GDF OIDs, the auth set's Integrator GDF OIDs and every custom key OID.
        /// Only the GDF set's name is reported.
        /// </summary>
        private IEnumerable<string> GetCustomRequiredKeys(WorkOrderExecuteInfo executeInfo, bool rollKeys, out IList<string> referencedGdfKeySetNames)
        {
            var keys = new List<string>(GetGdfRequiredKeys(executeInfo, rollKeys, out referencedGdfKeySetNames));

            if (KeySet != null && KeySet is SeOsKeySet)
            {
                // The Integrator OIDs always come from GDFAuthKeySet, even when rollKeys picks the
                // change set above.
                keys.Add(ResolveSeosKey(executeInfo, SeosKeySet.GDFAuthKeySet, KeyIdentifier.IntegratorGdfAuthKeyOID));
                keys.Add(ResolveSeosKey(executeInfo, SeosKeySet.GDFAuthKeySet, KeyIdentifier.IntegratorGdfPrivEncKeyOID));
                keys.Add(ResolveSeosKey(executeInfo, SeosKeySet.GDFAuthKeySet, KeyIdentifier.IntegratorGdfPrivMacKeyOID));

                // Custom key OIDs are added as stored, without resolution, so a key with no OID
                // adds a null entry.
                foreach (var keyId in SeosKeySet.CustomKeys.Keys)
                {
                    keys.Add(SeosKeySet.CustomKeys[keyId].OID);
                }
            }

            return keys;
        }

        /// <summary>
        /// The OIDs needed to read the ELBETO access application, all from the auth key.
        /// </summary>
        private IList<string> GetSOReadRequiredKeyOIDs(WorkOrderExecuteInfo executeInfo, out IList<string> referencedKeySetNames)
        {
            // Returns the four OIDs BuildSOReadParameters resolves, in the same order, and reports
            // the auth key's set name unless it is empty or Standard.
            List<string> keyOIDs = new List<string>();
            referencedKeySetNames = new List<string>();

            if (KeySet != null && KeySet is SeOsKeySet)
            {
                var keySetAccess = KeySet as SeOsKeySet;

                keyOIDs.Add(ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA0AdfOID));
                keyOIDs.Add(ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA1AdfKey0EncOID));
                keyOIDs.Add(ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA1AdfKey0MacOID));
                keyOIDs.Add(ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA1AdfKeyReadOID));

                if (!string.IsNullOrEmpty(keySetAccess.ElbetoAccessAuthKey.Name) && keySetAccess.ElbetoAccessAuthKey.Name != STANDARD_KEYSET_IDENTIFIER)
                {
                    referencedKeySetNames.Add(keySetAccess.ElbetoAccessAuthKey.Name);
                }
            }

            return keyOIDs;
        }

        /// <summary>
        /// The OIDs needed to personalize the ELBETO access application, including the SO encryption
        /// key, whose set is reported on its own.
        /// </summary>
        private IList<string> GetSOWriteRequiredKeyOIDs(WorkOrderExecuteInfo executeInfo, out IList<string> referencedKeySetNames)
        {
            // Returns the same OIDs as the read list but with the write key in place of the read
            // key, and adds the SO encryption OID. It reports each set name that is neither empty
            // nor Standard.
            List<string> keyOIDs = new List<string>();
            referencedKeySetNames = new List<string>();

            if (KeySet != null && KeySet is SeOsKeySet)
            {
                var keySetAccess = KeySet as SeOsKeySet;

                keyOIDs.Add(ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA0AdfOID));
                keyOIDs.Add(ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA1AdfKey0EncOID));
                keyOIDs.Add(ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA1AdfKey0MacOID));
                keyOIDs.Add(ResolveSeosKey(executeInfo, keySetAccess.ElbetoAccessAuthKey, KeyIdentifier.ElbetoAccessA1AdfKeyWriteOID));
                keyOIDs.Add(ResolveSeosKey(executeInfo, keySetAccess.SOEncryptionKey, KeyIdentifier.ElbetoAccessB5DataEncryptionOID));

                if (!string.IsNullOrEmpty(keySetAccess.ElbetoAccessAuthKey.Name) && keySetAccess.ElbetoAccessAuthKey.Name != STANDARD_KEYSET_IDENTIFIER)
                {
                    referencedKeySetNames.Add(keySetAccess.ElbetoAccessAuthKey.Name);
                }

                // The SO encryption set is reported on its own, so it can appear as a second name,
                // or as the same name again.
                if (!string.IsNullOrEmpty(keySetAccess.SOEncryptionKey.Name) && keySetAccess.SOEncryptionKey.Name != STANDARD_KEYSET_IDENTIFIER)
                {
                    referencedKeySetNames.Add(keySetAccess.SOEncryptionKey.Name);
                }
            }

            return keyOIDs;
        }

        /// <summary>
        /// GDF keys plus the six OIDs used to create the application, from the change keys when
        /// rollKeys is true. The reported names start with the GDF set and end with the ELBETO access
        /// set.
        /// </summary>
        private IList<string> GetCreateSoApplicationRequiredKeyOIDs(WorkOrderExecuteInfo executeInfo, bool rollKeys, out IList<string> referencedKeySetNames)
        {
            // The GDF names come first from GetGdfRequiredKeys, and the ELBETO access set name is
            // appended after them.
            var keyOIDs = new List<string>(GetGdfRequiredKeys(executeInfo, rollKeys, out referencedKeySetNames));

            if (KeySet != null && KeySet is SeOsKeySet)
            {
                var keySetAccess = KeySet as SeOsKeySet;

                // The same rollKeys switch as in BuildCreateSoApplicationParameters, so these six
                // OIDs match the ones the create call will use.
                var elbetoAccessKeySet = rollKeys ? keySetAccess.ElbetoAccessChangeKey : keySetAccess.ElbetoAccessAuthKey;

                keyOIDs.Add(ResolveSeosKey(executeInfo, elbetoAccessKeySet, KeyIdentifier.ElbetoAccessA0AdfOID));
                keyOIDs.Add(ResolveSeosKey(executeInfo, elbetoAccessKeySet, KeyIdentifier.ElbetoAccessA1AdfKey0EncOID));
                keyOIDs.Add(ResolveSeosKey(executeInfo, elbetoAccessKeySet, KeyIdentifier.ElbetoAccessA1AdfKey0MacOID));
                keyOIDs.Add(ResolveSeosKey(executeInfo, elbetoAccessKeySet, KeyIdentifier.ElbetoAccessA1AdfKeyReadOID));
                keyOIDs.Add(ResolveSeosKey(executeInfo, elbetoAccessKeySet, KeyIdentifier.ElbetoAccessA1AdfKeyWriteOID));
                keyOIDs.Add(ResolveSeosKey(executeInfo, elbetoAccessKeySet, KeyIdentifier.ElbetoAccessA1AdfKeyLicenseOID));

                // The ELBETO access set's name is added only when it is non-empty and not
                // Standard, and it is not compared with the GDF name already in the list.
                if (!string.IsNullOrEmpty(elbetoAccessKeySet.Name) && elbetoAccessKeySet.Name != STANDARD_KEYSET_IDENTIFIER)
                {
                    referencedKeySetNames.Add(elbetoAccessKeySet.Name);
                }
            }

            return keyOIDs;
        }

        #endregion ElbetoAccess Methods

        #endregion Common Methods
        #endregion SeOsWorkInstruction Members
    }

    #endregion Secure Object Work Instruction Implementation
}
