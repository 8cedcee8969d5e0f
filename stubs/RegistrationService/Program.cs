// Stand-in for the vendor's registration web service (RegistrationService.asmx), a licence
// server. It answers the SOAP 1.1 calls of Alnenix.Licensing's proxy on localhost and ALWAYS
// refuses: Register and Unregister get a fault "Invalid LicenseKey", RequestTrial a fault that
// refuses the trial. It grants no key and no trial, ever.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;
using Alnenix.Licensing;

namespace RegistrationServiceStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefix = "http://localhost:" + ConfigurationManager.AppSettings["Port"] + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Registration service stand-in (always refuses) on " + prefix);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
            string method = action.Substring(action.LastIndexOf('/') + 1);

            XmlDocument envelope = new XmlDocument();
            using (StreamReader sr = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                envelope.LoadXml(sr.ReadToEnd());
            }
            XmlNode argument = envelope.SelectSingleNode("//*[local-name()='request']");
            string request = argument == null ? "" : argument.InnerText;

            string fault;
            try
            {
                switch (method)
                {
                    case "Register":
                    case "Unregister":
                        fault = "Invalid LicenseKey " + ActivationRequest.FromEncryptedBase64String(request).LicenseKey;
                        break;
                    case "RequestTrial":
                        TrialRequest trial = TrialRequest.FromEncryptedBase64String(request);
                        fault = "No trial is granted for " + trial.ApplicationName + " on machine " + trial.MachineId;
                        break;
                    default:
                        fault = "Unknown method " + method;
                        break;
                }
            }
            catch (Exception ex)
            {
                fault = "Invalid request: " + ex.Message;
            }
            Console.WriteLine(method + ": " + fault);

            string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>"
                + "<faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(fault) + "</faultstring>"
                + "<detail /></soap:Fault></soap:Body></soap:Envelope>";
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = 500;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
