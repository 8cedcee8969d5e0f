/*
 * Carries a trial request for one application on one machine, which RegistrationAdmin.CreateTrial
 * sends encrypted. Its own ApplicationName and MachineId properties hold what the two-argument
 * constructor receives.
 */
using System;
using System.Xml.Serialization;

namespace Alnenix.Licensing
{
    [Serializable()]
    public class TrialRequest : LicensingMessage<TrialRequest>
    {
        private string _ApplicationName = "";
        private string _MachineId = "";

        public TrialRequest()
        {
            Id = new Guid();
        }

        /// <summary>
        /// Runs the base parameterless constructor, so the header Id, LicenseKey and Created keep
        /// their defaults.
        /// </summary>
        public TrialRequest(string appName, string machineId)
        {
            _ApplicationName = appName;
            _MachineId = machineId;
        }

        [XmlElement]
        public string ApplicationName
        {
            get { return _ApplicationName; }
            set { _ApplicationName = value; }
        }

        /// <summary>
        /// Declares a MachineId of its own, which hides the base property and reads this class's
        /// field.
        /// </summary>
        [XmlElement]
        public string MachineId
        {
            get { return _MachineId; }
            set { _MachineId = value; }
        }
    }


}
