/*
 * Decodes SeOS metadata into public fields and formats those fields as text. The metadata is a run
 * of objects, each a tag byte, a one-byte length and that many value bytes. ParseMetadataBytes
 * takes one object at a time from GetVariableLengthMetadataObject and stores its value by tag. It
 * then calls itself on the leftover bytes until none remain. ToString prints the fields that are
 * set, using GetCredentialTypeDescription for the credential type.
 */
using System;
using System.Text;
using ELBETO.UniversalProgrammer.Base;

namespace ELBETO.UniversalEncoder.SeOsUniversalPlugin
{
    /// <summary>
    /// Class to parse the SeOS metadata.
    /// </summary>
    public class SeosMetadata
    {
        #region Metadata properties
        /// <summary>
        /// Fields start empty and are overwritten only by tags present in the parsed data, so
        /// parsing twice into one object keeps any first-pass values that the second input lacks.
        /// </summary>
        public byte[] CredentialOID = new byte[] { };
        /// <summary>
        /// Zero by default, which ToString shows as SeOS.
        /// </summary>
        public byte CredentialType = 0;
        public string BeginDate = string.Empty;
        public string EndDate = string.Empty;
        public string ExternalID = string.Empty;
        public string Label = string.Empty;
        public string ConfigURL = string.Empty;
        public string Issuer = string.Empty;
        public string Type = string.Empty;
        public string CardNumber = string.Empty;
        #endregion

        /// <summary>
        /// Consume all metadata objects out of the byte array and then 
        /// store the values into properties.
        /// </summary>
        public bool ParseMetadataBytes(byte[] metadataBytes)
        {
            try
            {
                byte[] remainingBytes;
                // Example: 81 01 02 83 03 41 42 43 yields content {02} and a remainder of 83 03 41
                // 42 43 (8 - 2 - 1 = 5 bytes). The recursive call then stores the three ASCII
                // bytes as Label and leaves nothing, so the method returns true.
                byte[] metatdataConentBytes = GetVariableLengthMetadataObject(metadataBytes, out remainingBytes);

                // A zero-length value stores nothing, and the matching field keeps its previous
                // value.
                if (metatdataConentBytes != null && metatdataConentBytes.Length > 0)
                {
                    // The tag is the first byte of the current object; tags outside 0x80 to 0x89
                    // match no case and are skipped without being logged.
                    switch (metadataBytes[0])
                    {
                        case 0x80:
                            this.CredentialOID = metatdataConentBytes;
                            break;
                        case 0x81:
                            // Only the first value byte is kept.
                            this.CredentialType = metatdataConentBytes[0];
                            break;
                        case 0x84:
                        case 0x85:
                            switch (metadataBytes[0])
                            {
                                case 0x84:
                                    // Dates are kept as their ASCII text and are not parsed.
                                    this.BeginDate = Encoding.ASCII.GetString(metatdataConentBytes);
                                    break;
                                case 0x85:
                                    this.EndDate = Encoding.ASCII.GetString(metatdataConentBytes);
                                    break;
                            }
                            break;
                        case 0x82:
                        case 0x83:
                        case 0x86:
                        case 0x87:
                        case 0x88:
                        case 0x89:
                            switch (metadataBytes[0])
                            {
                                case 0x82:
                                    this.ExternalID = Encoding.ASCII.GetString(metatdataConentBytes);
                                    break;
                                case 0x83:
                                    this.Label = Encoding.ASCII.GetString(metatdataConentBytes);
                                    break;
                                case 0x86:
                                    this.ConfigURL = Encoding.ASCII.GetString(metatdataConentBytes);
                                    break;
                                case 0x87:
                                    this.Issuer = Encoding.ASCII.GetString(metatdataConentBytes);
                                    break;
                                case 0x88:
                                    this.Type = Encoding.ASCII.GetString(metatdataConentBytes);
                                    break;
                                case 0x89:
                                    this.CardNumber = Encoding.ASCII.GetString(metatdataConentBytes);
                                    break;
                                default:
                                    Logging.Instance.LogEvent(this, System.Diagnostics.TraceEventType.Information, "Unknown SeOS metadata type " + metadataBytes[0]);
                                    break;
                            }
                            break;
                    }
                }
                // One recursive call is made per object, so recursion depth grows with the number
                // of objects.
                if (remainingBytes.Length > 0)
                {
                    return ParseMetadataBytes(remainingBytes);
                }
                return true;
            }
            catch (Exception exc)
            {
                // A length byte larger than the bytes left makes Array.Copy throw, which lands
                // here. The method then returns false, and fields set by earlier objects stay set.
                Logging.Instance.LogException(this, System.Diagnostics.TraceEventType.Error, exc);
                return false;
            }
        }

        /// <summary>
        /// A variable length object starts with the object type followed by the variable length and then the variable length octets making up the data
        /// </summary>
        public static byte[] GetVariableLengthMetadataObject(byte[] metadataBytes, out byte[] remainingBytes)
        {
            // Null or single-byte input returns an empty value with no remainder, which
            // ParseMetadataBytes treats as the end of the data.
            remainingBytes = new byte[] { };

            if (metadataBytes != null && metadataBytes.Length > 1)
            {
                // The length is a single byte, so a value is at most 255 bytes long.
                byte objectLength = metadataBytes[1];
                byte[] objectBytes = new byte[objectLength];

                Array.Copy(metadataBytes, 2, objectBytes, 0, objectLength);

                // When the object ends exactly at the end of the array, this count is zero and
                // remainingBytes stays empty.
                int remainingBytesCount = metadataBytes.Length - 2 - objectLength;

                if (remainingBytesCount > 0)
                {
                    remainingBytes = new byte[remainingBytesCount];
                    Array.Copy(metadataBytes, 2 + objectLength, remainingBytes, 0, remainingBytesCount);
                }
                return objectBytes;
            }
            return new byte[] { };
        }

        public override string ToString()
        {
            StringBuilder metaDataBuilder = new StringBuilder();
            // The OID is binary, so it is shown as hex.
            if (CredentialOID != null && CredentialOID.Length > 0)
            {
                metaDataBuilder.AppendLine("OID: " + Helper.ByteArrayToHexString(this.CredentialOID));
            }
            // Printed even when no metadata was parsed; an unknown type code leaves the
            // description empty.
            metaDataBuilder.AppendLine("Credential Type = " + GetCredentialTypeDescription(this.CredentialType));
            if (!String.IsNullOrEmpty(BeginDate))
            {
                metaDataBuilder.AppendLine("Begin Date: " + this.BeginDate);
            }
            if (!String.IsNullOrEmpty(this.EndDate))
            {
                metaDataBuilder.AppendLine("End Date: " + this.EndDate);
            }
            if (!String.IsNullOrEmpty(this.ExternalID))
            {
                metaDataBuilder.AppendLine("External ID: " + this.ExternalID);
            }
            if (!String.IsNullOrEmpty(this.Label))
            {
                metaDataBuilder.AppendLine("Label: " + this.Label);
            }
            if (!String.IsNullOrEmpty(this.ConfigURL))
            {
                metaDataBuilder.AppendLine("ConfigURL: " + this.ConfigURL);
            }
            if (!String.IsNullOrEmpty(this.Issuer))
            {
                metaDataBuilder.AppendLine("Issuer: " + this.Issuer);
            }
            if (!String.IsNullOrEmpty(this.Type))
            {
                metaDataBuilder.AppendLine("Type: " + this.Type);
            }
            if (!String.IsNullOrEmpty(this.CardNumber))
            {
                metaDataBuilder.AppendLine("CardNumber: " + this.CardNumber);
            }

            return metaDataBuilder.ToString();
        }

        /// <summary>
        /// Maps the credential type byte to a display name; codes other than 0, 1 and 2 return an
        /// empty string.
        /// </summary>
        private static string GetCredentialTypeDescription(byte byteCode)
        {
            switch (byteCode)
            {
                case 0x00:
                    return "SeOS";
                case 0x01:
                    return "MIFARE";
                case 0x02:
                    return "iCLASS";
                default:
                    return string.Empty;
            }
        }
    }
}
