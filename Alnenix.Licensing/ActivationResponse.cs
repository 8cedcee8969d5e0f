/*
 * Builds the reply to an ActivationRequest by copying its license key and machine id and keeping
 * the request's Id as RequestId, which ties the reply to that request; Created is stamped with the
 * local time of the response.
 */
using System;
using System.Xml.Serialization;

namespace Alnenix.Licensing
{
    public class ActivationResponse : LicensingMessage<ActivationResponse>
    {
        private Guid _RequestId;

        public ActivationResponse(ActivationRequest request)
        {
            Id = new Guid();
            LicenseKey = request.LicenseKey;
            MachineId = request.MachineId;
            _RequestId = request.Id;
            Created = DateTime.Now;
        }

        public ActivationResponse()
        {

        }

        /// <summary>
        /// Has no getter, so XmlSerializer leaves it out; only the copied fields and RequestId
        /// travel in the XML.
        /// </summary>
        public ActivationRequest ActivationRequest
        {
            set
            {
                LicenseKey = value.LicenseKey;
                MachineId = value.MachineId;
                _RequestId = value.Id;
                Created = DateTime.Now;
            }
        }

        [XmlElement]
        public Guid RequestId
        {
            get { return _RequestId; }
            set { _RequestId = value; }
        }


    }
}
