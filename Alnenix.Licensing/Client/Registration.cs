/*
 * Records an application's licensing state on one machine (license key, status and expiry) and
 * serializes to XML and to encrypted Base64 through Encryptable. Two checks read these fields: a
 * license key with Active status counts as registered, and no key with Trial status and an expiry
 * still ahead counts as a trial.
 */
using System;
using System.Xml.Serialization;

namespace Alnenix.Licensing.Client
{
    [Serializable()]
    public class Registration : Encryptable<Registration>
    {
        private string _MachineId;
        private DateTime _Expires;
        private ActivationStatus _Status;
        private string _ApplicationName;
        /// <summary>
        /// Null means no license key, which is what CreateTrial passes.
        /// </summary>
        private Guid? _LicenseKey = null;

        public Registration
            (
                string applicationName
                , Guid? licenseKey
                , string machineId
                , ActivationStatus status
                , DateTime expires
            )
        {
            _LicenseKey = licenseKey;
            _MachineId = machineId;
            _Expires = expires;
            _Status = status;
            _ApplicationName = applicationName;
        }

        public Registration()
        {

        }

        /// <summary>
        /// IsNullable makes XmlSerializer write a missing key as an element marked nil.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public Guid? LicenseKey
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
        public DateTime Expires
        {
            get { return _Expires; }
            set { _Expires = value; }
        }

        [XmlElement]
        public ActivationStatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        [XmlElement]
        public string ApplicationName
        {
            get { return _ApplicationName; }
            set { _ApplicationName = value; }
        }


        /// <summary>
        /// Expiry is not checked here, so an Active registration with a key still counts as
        /// registered after its Expires date.
        /// </summary>
        public bool IsRegistered()
        {
            return _LicenseKey != null && _Status == ActivationStatus.Active;
        }

        /// <summary>
        /// Example: a registration made by CreateTrial with Expires ten days ahead returns true,
        /// but the day after Expires, or with any key set, it returns false; the comparison uses
        /// local time from DateTime.Now.
        /// </summary>
        public bool IsTrialPeriod()
        {
            return LicenseKey == null && Status == ActivationStatus.Trial && Expires > DateTime.Now;
        }
    }
}
