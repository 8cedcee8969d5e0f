/*
 * Answers a TrialRequest with the trial's end time; CreateTrial decrypts it and copies
 * TrialExpires into the Registration it returns.
 */
using System;
using System.Xml.Serialization;

namespace Alnenix.Licensing
{
    public class TrialResponse : LicensingMessage<TrialResponse>
    {
        private TrialRequest _Request;
        /// <summary>
        /// Stays at DateTime.MinValue unless it is set.
        /// </summary>
        private DateTime _Expires;

        public TrialResponse()
        {
            Id = new Guid();
        }

        public TrialResponse(TrialRequest request)
        {
            _Request = request;
        }

        /// <summary>
        /// Has a public get and set, so XmlSerializer writes the request as a nested element.
        /// </summary>
        public TrialRequest TrialRequest
        {
            get { return _Request; }
            set { _Request = value; }
        }

        [XmlElement]
        public DateTime TrialExpires
        {
            get { return _Expires; }
            set { _Expires = value; }
        }

    }
}
