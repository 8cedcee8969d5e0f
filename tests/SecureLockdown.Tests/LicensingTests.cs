/*
 * Covers the client licensing library: the fallback GetCurrentRegistration returns, the rules
 * behind IsRegistered and IsTrialPeriod, the encrypted Base64 round trips of requests, responses,
 * trials and registrations, and how the service, file activation and admin calls fail. The service
 * these tests reach refuses the keys and trials they send. Each network path is therefore checked
 * for its refusal and for leaving no Registration value in the machine settings key.
 * StoreRegistration writes straight to LocalMachine, which is where the manager finds the stored
 * registration, as the second test shows.
 */
using System;
using System.IO;
using System.Text;
using System.Web.Services.Protocols;
using Alnenix.Licensing;
using Alnenix.Licensing.Admin;
using Alnenix.Licensing.Client;
using Microsoft.Win32;
using Xunit;

namespace SecureLockdown.Tests
{
    public class LicensingTests : TestBase
    {
        /// <summary>
        /// Stores the registration in its encrypted Base64 form under the machine settings key, the
        /// same form the client library produces.
        /// </summary>
        private static void StoreRegistration(string appName, Registration reg)
        {
            Registry.LocalMachine.CreateSubKey(SettingsKey).SetValue("Registration", reg.ToEcryptedBase64String());
        }

        [Fact]
        public void UnknownApplicationHasAnExpiredTrial()
        {
            // With nothing stored, the manager returns a Trial whose expiry is already past, so it
            // counts as neither registered nor in trial. The machine id for the app equals the V3
            // id, and an empty app name is rejected with ArgumentException.
            Registration reg = RegistrationManager.GetCurrentRegistration(AppName);

            Assert.Equal(ActivationStatus.Trial, reg.Status);
            Assert.True(reg.Expires < DateTime.Now);
            Assert.False(reg.IsRegistered());
            Assert.False(reg.IsTrialPeriod());
            Assert.Equal(RegistrationManager.GetCurrentMachineIdV3(), RegistrationManager.GetCurrentMachineId(AppName));
            Assert.Throws<ArgumentException>(() => RegistrationManager.GetCurrentRegistration(""));
        }

        [Fact]
        public void StoredRegistrationForAnotherMachineOrApplicationIsNotTaken()
        {
            string thisMachine = RegistrationManager.GetCurrentMachineIdV3();

            // A stored Active registration for another machine is returned as read, keeping
            // MachineId "other-machine", but it does not count as registered. The current machine
            // id is still this machine's V3 id.
            StoreRegistration(AppName, new Registration(AppName, Guid.NewGuid(), "other-machine", ActivationStatus.Active, DateTime.Now.AddDays(30)));
            Registration reg = RegistrationManager.GetCurrentRegistration(AppName);
            Assert.False(reg.IsRegistered());
            Assert.Equal("other-machine", reg.MachineId);
            Assert.Equal(thisMachine, RegistrationManager.GetCurrentMachineId(AppName));

            // A registration for another application is not taken at all, even though its machine
            // id matches. The manager falls back to the default Trial with no license key.
            StoreRegistration(AppName, new Registration("OtherApp", Guid.NewGuid(), thisMachine, ActivationStatus.Deactivated, DateTime.Now.AddDays(-30)));
            reg = RegistrationManager.GetCurrentRegistration(AppName);
            Assert.Null(reg.LicenseKey);
            Assert.Equal(ActivationStatus.Trial, reg.Status);
        }

        [Fact]
        public void RegistrationStatusRules()
        {
            // IsRegistered needs both Active status and a license key, so a null key or
            // Deactivated status fails. IsTrialPeriod needs Trial status, no key and a future
            // expiry, and an expiry one minute in the past already fails.
            DateTime later = DateTime.Now.AddDays(1);
            Assert.True(new Registration(AppName, Guid.NewGuid(), "m", ActivationStatus.Active, later).IsRegistered());
            Assert.False(new Registration(AppName, null, "m", ActivationStatus.Active, later).IsRegistered());
            Assert.False(new Registration(AppName, Guid.NewGuid(), "m", ActivationStatus.Deactivated, later).IsRegistered());

            Assert.True(new Registration(AppName, null, "m", ActivationStatus.Trial, later).IsTrialPeriod());
            Assert.False(new Registration(AppName, Guid.NewGuid(), "m", ActivationStatus.Trial, later).IsTrialPeriod());
            Assert.False(new Registration(AppName, null, "m", ActivationStatus.Trial, DateTime.Now.AddMinutes(-1)).IsTrialPeriod());
        }

        [Fact]
        public void MessagesRoundTripThroughEncryptedBase64()
        {
            Guid key = Guid.NewGuid();
            // Once Base64-decoded and read as UTF-8, the encrypted form must not contain the
            // machine id in plain text. Decrypting it restores both the key and the machine id.
            string encrypted = new ActivationRequest(key, "machine-1").ToEcryptedBase64String();
            Assert.DoesNotContain("machine-1", Encoding.UTF8.GetString(Convert.FromBase64String(encrypted)));

            ActivationRequest request = ActivationRequest.FromEncryptedBase64String(encrypted);
            Assert.Equal(key, request.LicenseKey);
            Assert.Equal("machine-1", request.MachineId);

            // A response built from a request keeps the request's key and machine id through its
            // own encryption round trip.
            ActivationResponse response = ActivationResponse.FromEncryptedBase64String(new ActivationResponse(request).ToEcryptedBase64String());
            Assert.Equal(key, response.LicenseKey);
            Assert.Equal("machine-1", response.MachineId);

            TrialRequest trial = TrialRequest.FromEncryptedBase64String(new TrialRequest(AppName, "machine-2").ToEcryptedBase64String());
            Assert.Equal(AppName, trial.ApplicationName);
            Assert.Equal("machine-2", trial.MachineId);

            // A null license key and a midnight expiry both come back exactly after the round
            // trip.
            Registration reg = Registration.FromEncryptedBase64String(new Registration(AppName, null, "m", ActivationStatus.Trial, DateTime.Today).ToEcryptedBase64String());
            Assert.Null(reg.LicenseKey);
            Assert.Equal(DateTime.Today, reg.Expires);
        }

        [Fact]
        public void ServiceRefusesRegistrationAndTrial()
        {
            // A refused key comes back as a RegistrationException wrapping the service's
            // SoapException, with a message naming an invalid license key (checked
            // case-insensitively). A refused trial surfaces as the raw SoapException, and nothing
            // is stored.
            RegistrationException rx = Assert.Throws<RegistrationException>(() => RegistrationManager.Register(AppName, Guid.NewGuid()));
            Assert.Contains("invalid licensekey", rx.Message.ToLower());
            Assert.IsType<SoapException>(rx.InnerException);

            Assert.Throws<SoapException>(() => RegistrationManager.RegisterTrial(AppName));
            Assert.Null(ReadValue(Registry.LocalMachine, SettingsKey, "Registration"));

            // An empty app name throws ArgumentException, and so does Unregister for this app with
            // nothing stored.
            Assert.Throws<ArgumentException>(() => RegistrationManager.Register("", Guid.NewGuid()));
            Assert.Throws<ArgumentException>(() => RegistrationManager.Unregister(AppName));
        }

        [Fact]
        public void ActivationFileForAnotherMachineIsRefused()
        {
            // UnicodeEncoding(false, false) writes UTF-16 little-endian without a byte-order mark.
            // The response was issued for another machine, so RegisterFromFile refuses it with a
            // "different machine" message and stores nothing.
            string file = Path.GetTempFileName();
            ActivationResponse response = new ActivationResponse(new ActivationRequest(Guid.NewGuid(), "other-machine"));
            File.WriteAllText(file, response.ToEcryptedBase64String(), new UnicodeEncoding(false, false));

            RegistrationException rx = Assert.Throws<RegistrationException>(() => RegistrationManager.RegisterFromFile(AppName, file));
            Assert.Contains("different machine", rx.Message);
            Assert.Null(ReadValue(Registry.LocalMachine, SettingsKey, "Registration"));

            // A missing file is reported as ArgumentException, not as a file-system exception.
            Assert.Throws<ArgumentException>(() => RegistrationManager.RegisterFromFile(AppName, file + ".missing"));
        }

        [Fact]
        public void AdminProcessesActivationRequestThroughTheService()
        {
            string file = Path.GetTempFileName();
            // This request file uses File.WriteAllText's default encoding, unlike the response
            // file above. The admin call passes the request on, and the refusal arrives as a
            // SoapException naming the invalid license key.
            File.WriteAllText(file, new ActivationRequest(Guid.NewGuid(), "machine-1").ToEcryptedBase64String());

            SoapException refusal = Assert.Throws<SoapException>(() => RegistrationAdmin.ProcessActivationRequest(file));
            Assert.Contains("Invalid LicenseKey", refusal.Message);
            Assert.Throws<ArgumentException>(() => RegistrationAdmin.ProcessActivationRequest(file + ".missing"));
            // CreateTrial is refused the same way, as a SoapException.
            Assert.Throws<SoapException>(() => RegistrationAdmin.CreateTrial(AppName));
        }
    }
}
