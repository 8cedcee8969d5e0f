/*
 * Reads, creates and removes per-application licence registrations kept encrypted in the local
 * machine registry, tied to hardware-derived machine IDs. Machine IDs are built by joining WMI
 * values (processor, disk, OS serial, baseboard), with fallbacks to the MAC address and OS serial
 * when a disk value is too short. Register and Unregister call the remote registration service
 * first and write the registry only after it answers without a SoapException. RegisterFromFile and
 * GetCurrentRegistration accept any of four ID schemes, so registrations made under older schemes
 * stay valid. Writing the registration key needs write access to HKEY_LOCAL_MACHINE.
 */
using System;
using System.Management;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using Alnenix.Licensing.RegistrationService;
using Alnenix.Licensing.Admin;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.IO;

namespace Alnenix.Licensing.Client
{
    public static class RegistrationManager
    {    
        /// <summary>
        /// Returns the stored registration for appName, or a Trial registration with no licence key
        /// and an expiry of yesterday when nothing valid is stored.
        /// </summary>
        public static Registration GetCurrentRegistration(string appName)
        {
            if (appName.Length == 0)
                throw new ArgumentException("A non empty application name is required");

            // All four ID schemes are computed so a registration saved under any of them still
            // matches this machine.
            string machidOld = GetCurrentMachineId();
            string machidV2 = GetCurrentMachineIdV2();
            string machidV3 = GetCurrentMachineIdV3();
            string machidSimple = GetSimpleMachineId();

            RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\Alnenix\\" + appName, false);
            // No key for this application: report a trial tied to the current V3 ID.
            if( rk == null )
                return new Registration( appName, null, machidV3
                    , ActivationStatus.Trial, DateTime.Now.AddDays(-1 ) );

            object obj = rk.GetValue("Registration", "");
            if( obj == null )
                return new Registration( appName, null, machidV3
                    , ActivationStatus.Trial, DateTime.Now.AddDays( -1 ) );

            string regstring = Convert.ToString(obj);

            rk.Close();

            if( regstring.Length == 0 )
                return new Registration( appName, null, machidV3
                    , ActivationStatus.Trial, DateTime.Now.AddDays( -1 ) );

            // Decrypts the value written by SaveRegistration; a value that fails to decrypt throws
            // rather than falling back to trial.
            Registration reg = Registration.FromEncryptedBase64String(regstring);

            bool machIdMatch = string.Equals(reg.MachineId, machidOld, StringComparison.OrdinalIgnoreCase)
                || string.Equals(reg.MachineId, machidV2, StringComparison.OrdinalIgnoreCase)
                || string.Equals(reg.MachineId, machidV3, StringComparison.OrdinalIgnoreCase)
                || string.Equals(reg.MachineId, machidSimple, StringComparison.OrdinalIgnoreCase);

            // A registration for another application or another machine becomes an expired trial,
            // but keeps the stored machine ID rather than the current one.
            if (
                    ( !string.Equals(reg.ApplicationName, appName, StringComparison.OrdinalIgnoreCase) ) 
                    || !machIdMatch )
                 return new Registration( appName, null, reg.MachineId, ActivationStatus.Trial, DateTime.Now.AddDays( -1 ) ); 

            return reg;
        }

        /// <summary>
        /// Oldest scheme: processor ID plus disk serial (or its fallbacks).
        /// </summary>
        public static string GetCurrentMachineId()
        {
            return GetProcessorId() + "-" + GetHardDriveSerialNo();
        }

        /// <summary>
        /// Returns the stored machine ID when it equals the old, V2 or V3 ID exactly
        /// (case-sensitive), otherwise the current V3 ID; the simple ID is not checked here.
        /// </summary>
        public static string GetCurrentMachineId(string appName)
        {
            Registration reg = GetCurrentRegistration(appName);
            string regMachId = reg.MachineId;
            string currMachIdOld = GetCurrentMachineId();
            string currMachIdV2 = GetCurrentMachineIdV2();
            string currMachIdV3 = GetCurrentMachineIdV3();

            if (regMachId == currMachIdOld || regMachId == currMachIdV2 || regMachId == currMachIdV3 )
                return regMachId;
            else
                return currMachIdV3;
        }

        /// <summary>
        /// OS serial plus disk serial (or its fallbacks).
        /// </summary>
        public static string GetCurrentMachineIdV2()
        {
            return GetWindowsProductId() + "-" + GetHardDriveSerialNo();
        }

        /// <summary>
        /// Scheme used for new online registrations: OS serial, processor ID and baseboard serial.
        /// </summary>
        public static string GetCurrentMachineIdV3()
        {
            return GetWindowsProductId() + "-" + GetProcessorId() + "-" + GetMotherboardId();
        }

        /// <summary>
        /// Depends only on the processor, so it stays stable when the disk, OS or board changes.
        /// </summary>
        public static string GetSimpleMachineId()
        {
            return GetProcessorId() + "-SIMPLE-ID";
        }

        /// <summary>
        /// Takes the first processor's ID, trimmed; returns an empty string if WMI lists no
        /// processors, and "processor-error" on any exception, including a null ProcessorId
        /// reaching Trim.
        /// </summary>
        private static string GetProcessorId()
        {
            String strProcessorID = "";
            String query = "SELECT ProcessorId FROM Win32_Processor";

            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                ManagementObjectCollection result = searcher.Get();

                foreach (ManagementObject obj in result)
                {
                    // Only the first row is read; on multi-socket machines the other processors
                    // are ignored.
                    strProcessorID = (String)obj["ProcessorId"];
                    break;
                }

                return strProcessorID.Trim();
            }
            catch
            {
                return "processor-error";
            }
        }

        /// <summary>
        /// Reads the first physical medium's SerialNumber, then PartNumber, then SKU, stopping at
        /// the first non-null one; exceptions are swallowed, leaving "none" or the last value read.
        /// </summary>
        private static string GetHardDriveSerialNo()
        {
            String strSerialNumber = "none";
            String query = "SELECT SerialNumber, PartNumber, SKU FROM Win32_PhysicalMedia";

            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                ManagementObjectCollection result = searcher.Get();

                foreach (ManagementObject obj in result)
                {
                    strSerialNumber = (String)obj["SerialNumber"];

                    if (strSerialNumber == null)
                        strSerialNumber = (String)obj["PartNumber"];

                    if (strSerialNumber == null)
                        strSerialNumber = (String)obj["SKU"];

                    if (strSerialNumber == null)
                        strSerialNumber = "none";

                    break;
                }
            }
            catch
            {
                // ignore errors
            }

            // Values of four characters or fewer, including "none", count as missing; e.g. "none"
            // switches to a MAC such as "00155D010203", which is 12 characters long and is kept.
            if( strSerialNumber.Length <= 4 )
                strSerialNumber = GetMacAddress(); // no physical media, fall back to network card

            // A short MAC (for example empty when no interface is up) or "mac-address-error" falls
            // back to the OS serial, which may itself be "none" or "OS-id-error".
            if( strSerialNumber.Length <= 4 || strSerialNumber.Contains("error") )
                strSerialNumber = GetWindowsProductId(); // no physical media and no network card

            return strSerialNumber.Trim();
        }

        /// <summary>
        /// Returns the hardware address of the first interface whose status is Up, as
        /// PhysicalAddress.ToString's hex digits without separators; returns empty when none is up.
        /// </summary>
        private static string GetMacAddress()
        {
            String strMacAddress = "";

            try
            {
                NetworkInterface[] arNetInterfaces = NetworkInterface.GetAllNetworkInterfaces();
                for (int i = 0; i < arNetInterfaces.Length; i++)
                {
                    NetworkInterface n = arNetInterfaces[i];
                    if (n.OperationalStatus == OperationalStatus.Up)
                    {
                        strMacAddress += n.GetPhysicalAddress().ToString();
                        break;
                    }
                }
            }
            catch
            {
                strMacAddress = "mac-address-error";
            }

            return strMacAddress;
        }

        /// <summary>
        /// Returns the OS serial number from WMI untrimmed, "none" if it is null or no row exists,
        /// or "OS-id-error" on any exception.
        /// </summary>
        private static string GetWindowsProductId()
        {
            string strSerialNumber = "none";
            String query = "SELECT SerialNumber FROM Win32_OperatingSystem";

            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                ManagementObjectCollection result = searcher.Get();

                foreach (ManagementObject obj in result)
                {
                    strSerialNumber = (String)obj["SerialNumber"];

                    if (strSerialNumber == null)
                        strSerialNumber = "none";

                    break;
                }
            }
            catch
            {
                strSerialNumber = "OS-id-error";
            }

            return strSerialNumber;
        }

        /// <summary>
        /// Same pattern as GetWindowsProductId, for the baseboard serial, with "motherboard-error"
        /// on failure.
        /// </summary>
        private static string GetMotherboardId()
        {
            string strSerialNumber = "none";
            String query = "SELECT SerialNumber FROM Win32_BaseBoard";

            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                ManagementObjectCollection result = searcher.Get();

                foreach (ManagementObject obj in result)
                {
                    strSerialNumber = (String)obj["SerialNumber"];

                    if (strSerialNumber == null)
                        strSerialNumber = "none";

                    break;
                }
            }
            catch
            {
                strSerialNumber = "motherboard-error";
            }

            return strSerialNumber;
        }

        /// <summary>
        /// throws RegistrationException
        /// </summary>
        /// <exception cref="RegistrationException"></exception>
        public static void Register(string appName, Guid licenseKey)
        {
            if( appName.Length == 0 )
                throw new ArgumentException("A non empty application name argument is required");

            // Online activation always binds the licence to the V3 ID.
            string currentMachineId = GetCurrentMachineIdV3();

            ActivationRequest actReq = new ActivationRequest(licenseKey, currentMachineId);

            string request = actReq.ToEcryptedBase64String();

            string strResultXml;

            try
            {
                RegistrationService.RegistrationService sreg
                    = new Alnenix.Licensing.RegistrationService.RegistrationService();

                // The service reply is not read; success means no SoapException was thrown. Other
                // exceptions, such as network failures, propagate unwrapped and leave the registry
                // untouched.
                strResultXml = sreg.Register(request);
            }
            catch (SoapException exc)
            {
                string strErrorMessage = "Unable to register. " + exc.Message;
                RegistrationException regExc 
                    = new RegistrationException(strErrorMessage, exc);
                throw regExc;   
            }

            // Saved as Active with an expiry 30 days ahead.
            Registration reg = new Registration(appName, licenseKey, currentMachineId
                , ActivationStatus.Active, DateTime.Now.AddDays(30)); 

            SaveRegistration(appName, reg);
        }
        /// <summary>
        /// throws RegistrationException
        /// </summary>
        public static void RegisterFromFile(string appName, string fileName)
        {
            if (appName.Length == 0)
                throw new ArgumentException("A non empty application name argument is required");

            if (!File.Exists(fileName))
                throw new ArgumentException(string.Format("File {0} does not exist", fileName));

            string request = "";
            // The file is read as UTF-16 with byte-order-mark detection turned off, so it must be
            // saved in that encoding.
            using (StreamReader re = new StreamReader(fileName, Encoding.Unicode, false))
            {
                request = re.ReadToEnd();
                re.Close();
            }
            ActivationResponse actResp = ActivationResponse.FromEncryptedBase64String(request);

            string currentMachineIdOld = GetCurrentMachineId();
            string currentMachineIdV2 = GetCurrentMachineIdV2();
            string currentMachineIdV3 = GetCurrentMachineIdV3();
            string machidSimple = GetSimpleMachineId();

            // The response may name this machine under any of the four ID schemes.
            bool machineIdMatch = 
                    string.Equals(actResp.MachineId, currentMachineIdOld, StringComparison.OrdinalIgnoreCase) 
                    || string.Equals(actResp.MachineId, currentMachineIdV2, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(actResp.MachineId, currentMachineIdV3, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(actResp.MachineId, machidSimple, StringComparison.OrdinalIgnoreCase);

            if (!machineIdMatch)
                throw new RegistrationException("Registration file was prepared for a different machine.", "MachineId");

            // Stores the machine ID from the file, not a freshly computed one, so
            // GetCurrentRegistration's four-way comparison matches it later.
            Registration reg = new Registration(appName, actResp.LicenseKey, actResp.MachineId
                , ActivationStatus.Active, DateTime.Now.AddDays(30) ); 

            SaveRegistration(appName, reg);
        }

        /// <summary>
        /// Serialises the registration with ToString, encrypts it and overwrites the Registration
        /// value under Software\Alnenix\appName in HKEY_LOCAL_MACHINE; the format must stay
        /// readable by Registration.FromEncryptedBase64String.
        /// </summary>
        private static void SaveRegistration( string appName, Registration reg )
        {
            string strResult = reg.ToString();

            string encrypted = Encryption.EncryptBase64(strResult);

            RegistryKey rk = Registry.LocalMachine.CreateSubKey("Software\\Alnenix\\" + appName);
            rk.SetValue("Registration", encrypted, RegistryValueKind.String);
        }

        public static void RegisterTrial(string appName)
        {
            // The trial is built by RegistrationAdmin and stored without contacting the
            // registration service.
            Registration reg = RegistrationAdmin.CreateTrial(appName);

            SaveRegistration(appName, reg);
        }

        /// <summary>
        /// Deactivates the licence on the server, then stores a Deactivated registration; throws
        /// ArgumentException if the current registration does not report itself as registered.
        /// </summary>
        public static void Unregister(string appName)
        {
            if (appName.Length == 0)
                throw new ArgumentException("A non empty application name argument is required");

            Registration regOld = GetCurrentRegistration(appName);
            if (!regOld.IsRegistered())
                throw new ArgumentException( string.Format( "Application {0} is not registered", appName));

            // Reading Value throws if the stored licence key is null.
            Guid licenseKey = regOld.LicenseKey.Value;

            // Uses the machine ID saved at activation, so the server sees the same ID it was given
            // when the licence was registered.
            ActivationRequest actReq = new ActivationRequest(licenseKey,regOld.MachineId );

            string request = actReq.ToEcryptedBase64String();

            string strResultXml;

            try
            {
                RegistrationService.RegistrationService sreg = new RegistrationService.RegistrationService();

                // As in Register, only SoapException is wrapped, and the registry is rewritten
                // only after the call returns.
                strResultXml = sreg.Unregister(request);
            }
            catch (SoapException exc)
            {
                string strErrorMessage = "Unable to register. " + exc.Message;
                RegistrationException regExc = new RegistrationException(strErrorMessage, exc);
                throw regExc;
            }

            // The licence key is kept, while the status becomes Deactivated and the expiry is set
            // to yesterday.
            Registration reg = new Registration(appName, licenseKey, regOld.MachineId
                , ActivationStatus.Deactivated, DateTime.Now.AddDays(-1));

            SaveRegistration(appName, reg);
        }
    }
}
