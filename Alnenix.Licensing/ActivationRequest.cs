/*
 * Holds a client's activation request (license key, machine id and creation time) and rebuilds one
 * from the encrypted Base64 text that Encryptable produces. Rebuilding decrypts with Encryption
 * and then reads the XML back through XmlSerializer.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Alnenix.Licensing
{
    [Serializable()]
    public class ActivationRequest : LicensingMessage<ActivationRequest>
    {
        public ActivationRequest(Guid id, Guid licenseKey, string machineId, DateTime created)
            : base(id, licenseKey, machineId, created)
        {
        }

        public ActivationRequest(Guid licenseKey, string machineId)
            : base(licenseKey, machineId)
        {
            Id = new Guid();
            LicenseKey = licenseKey;
            MachineId = machineId;
            Created = DateTime.Now;
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object before it fills
        /// in the elements.
        /// </summary>
        public ActivationRequest()
        {

        }

        public static ActivationRequest FromString(string serilizedString)
        {
            XmlSerializer xs = new XmlSerializer(typeof(ActivationRequest));
            StringReader sr = new StringReader(serilizedString);
            ActivationRequest request = (ActivationRequest)xs.Deserialize(sr);
            return request;
        }

        /// <summary>
        /// Hides the inherited version with new, so ActivationRequest.FromEncryptedBase64String
        /// goes through this class's FromString; input that is not valid Base64 throws in
        /// Encryption before any XML is parsed.
        /// </summary>
        public static new ActivationRequest FromEncryptedBase64String(string serilizedBase64String)
        {
            string decrypted = Encryption.DecryptBase64(serilizedBase64String);
            return FromString(decrypted);
        }

    }
}
