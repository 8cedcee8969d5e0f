/*
 * Supplies the header that every licensing message shares: a message id, license key, machine id
 * and creation time. These are exposed as XML elements, so they serialize with each message
 * through Encryptable. The parameterless constructor leaves all four fields at their defaults for
 * XmlSerializer to fill.
 */
using System;
using System.Xml.Serialization;

namespace Alnenix.Licensing
{
    [Serializable()]
    public abstract class LicensingMessage<T> : Encryptable<T>
    {
        private Guid _Id;
        private Guid _LicenseKey;
        private string _MachineId;
        private DateTime _Created;

        /// <summary>
        /// Takes all four values as given, including Created, so no clock is read.
        /// </summary>
        public LicensingMessage(Guid messageId, Guid licenseKey, string machineId, DateTime created)
        {
            _Id = messageId;
            _LicenseKey = licenseKey;
            _MachineId = machineId;
            _Created = created;
        }

        /// <summary>
        /// Created is set to the local time at which the message is built.
        /// </summary>
        public LicensingMessage(Guid licenseKey, string machineId)
        {
            _Id = new Guid();
            _LicenseKey = licenseKey;
            _MachineId = machineId;
            _Created = DateTime.Now;
        }

        public LicensingMessage()
        {

        }

        [XmlElement]
        public Guid Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [XmlElement]
        public Guid LicenseKey
        {
            get { return _LicenseKey; }
            set { _LicenseKey = value; }
        }

        [XmlElement]
        public string MachineId
        {
            get { return _MachineId; }
            set { _MachineId = value; }
        }

        [XmlElement]
        public DateTime Created
        {
            get { return _Created; }
            set { _Created = value; }
        }


    }
}
