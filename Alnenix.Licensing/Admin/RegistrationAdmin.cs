/*
 * Drives two calls to the registration web service: one forwards an activation request file, and
 * the other asks for a trial for this machine and turns the reply into a Registration. Messages go
 * out and come back as encrypted Base64 text, which Encryptable and Encryption produce and read.
 */
using System;
using System.Linq;
using System.IO;
using Alnenix.Licensing.Client;

namespace Alnenix.Licensing.Admin
{
    public static class RegistrationAdmin
    {
        /// <summary>
        /// Reads an activation request and registers it using the RegistrationService
        /// </summary>
        /// <param name="fileName">the full path to the activation request file .req</param>
        /// <returns>The registration returned by the service</returns>
        public static string ProcessActivationRequest(string fileName)
        {
            // A missing path raises ArgumentException carrying the file name, instead of a file IO
            // exception.
            if (!File.Exists(fileName))
            {
                throw new ArgumentException(String.Format("File {0} does not exist", fileName));
            }

            string serializedRequest = "";
            using (StreamReader sr = File.OpenText(fileName))
            {
                serializedRequest = sr.ReadToEnd();
                sr.Close();
            }

            ActivationRequest request = ActivationRequest.FromEncryptedBase64String(serializedRequest);

            Alnenix.Licensing.RegistrationService.RegistrationService proxy = new Alnenix.Licensing.RegistrationService.RegistrationService();
            // The file text goes to the service exactly as read, still encrypted Base64, and the
            // service's reply string is returned unchanged.
            string registration = proxy.Register(serializedRequest);

            return registration;
        }

        /// <summary>
        /// Requests a trial from the RegistrationService for the current machine
        /// </summary>
        public static Registration CreateTrial(string appName)
        {
            // This machine id is both sent in the trial request and stored in the returned
            // Registration.
            string machineId = RegistrationManager.GetCurrentMachineIdV3();

            TrialRequest trialRequest = new TrialRequest(appName, machineId);
            string ecryptedBase64Request = trialRequest.ToEcryptedBase64String();

            
            Alnenix.Licensing.RegistrationService.RegistrationService proxy = new Alnenix.Licensing.RegistrationService.RegistrationService();
            string encryptedBase64Response = proxy.RequestTrial(ecryptedBase64Request);

            TrialResponse response = TrialResponse.FromEncryptedBase64String(encryptedBase64Response);
            // A null license key with Trial status is the combination IsTrialPeriod tests for, and
            // that check stays true only until the service-supplied TrialExpires passes.
            Registration registration = new Registration(
                appName, 
                null, 
                machineId, 
                ActivationStatus.Trial, 
                response.TrialExpires);
            
            return registration;
        }
    }
}
