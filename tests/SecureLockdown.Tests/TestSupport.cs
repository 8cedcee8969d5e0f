/*
 * Test helpers that give every test a known starting point and reach into the program from
 * outside. TestBase wipes the product's settings key and the Explorer, System and Winlogon policy
 * keys under both the current user and the local machine, and resets static flags of
 * wndMainWindow. Its helpers write settings, read values back, reach non-public members by
 * reflection and run code on a separate STA thread. MessageBoxes answers the program's own message
 * box forms while a test drives the UI. Tests run one at a time because they share the registry
 * and this static state.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Alnenix.Licensing.Client;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SecureLockdown.Tests
{
    /// <summary>
    /// Each test starts from an empty registry for the product (the test command points Mono's
    /// registry at a temporary folder) and from the program's static state.
    /// </summary>
    public abstract class TestBase
    {
        protected const string AppName = "SecureLockdown_v2";
        protected const string SettingsKey = @"Software\Alnenix\" + AppName;
        protected const string ExplorerPolicies = @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer";
        protected const string SystemPolicies = @"Software\Microsoft\Windows\CurrentVersion\Policies\System";
        protected const string Winlogon = @"Software\Microsoft\Windows NT\CurrentVersion\Winlogon";

        /// <summary>
        /// Key of the service-address entry, used both in the config section and in the library's
        /// settings object.
        /// </summary>
        private const string ServiceUrl = "Alnenix_Licensing_Alnenix_Registration_Service_RegistrationService";

        /// <summary>
        /// Under the test host Mono's settings provider reads no config for the library, so the
        /// service URL of the tests' config is handed to the library's settings here.
        /// </summary>
        static TestBase()
        {
            // If the section or entry is missing, this line or the next throws, and every derived
            // test class then fails to initialize.
            ClientSettingsSection section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/Alnenix.Licensing.Properties.Settings");
            LicensingSettings[ServiceUrl] = section.Settings.Get(ServiceUrl).Value.ValueXml.InnerText;
        }

        protected static ApplicationSettingsBase LicensingSettings
        {
            get
            {
                // The settings class is looked up by name through the assembly of a public library
                // type, and its static Default instance is returned.
                Type settings = typeof(RegistrationManager).Assembly.GetType("Alnenix.Licensing.Properties.Settings");
                return (ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null);
            }
        }

        /// <summary>
        /// Writing this changes the shared settings object, so a new address stays in effect for
        /// later tests until it is set back.
        /// </summary>
        protected static string ServiceAddress
        {
            get { return (string)LicensingSettings[ServiceUrl]; }
            set { LicensingSettings[ServiceUrl] = value; }
        }

        protected TestBase()
        {
            foreach (RegistryKey root in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                // Passing false to DeleteSubKeyTree makes keys that are already absent no error.
                foreach (string key in new[] { @"Software\Alnenix", ExplorerPolicies, SystemPolicies, Winlogon })
                    root.DeleteSubKeyTree(key, false);
            }
            // These statics outlive a single test in the process, so they are reset here.
            wndMainWindow.isChanged = false;
            wndMainWindow.MasterProcessId = 0;
            wndMainWindow.IsSupportActive = false;
        }

        /// <summary>
        /// Takes alternating names and values. SaveSettings("A", 1, "B", "x") writes A as a DWORD
        /// and B as a string, and an odd count throws on the last name.
        /// </summary>
        protected static void SaveSettings(params object[] namesAndValues)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey);
            for (int i = 0; i < namesAndValues.Length; i += 2)
                key.SetValue((string)namesAndValues[i], namesAndValues[i + 1]);
            key.Close();
        }

        protected static object ReadValue(RegistryKey root, string key, string name)
        {
            RegistryKey k = root.OpenSubKey(key);
            // Returns null when either the key or the value is absent.
            return k == null ? null : k.GetValue(name);
        }

        protected static T Get<T>(object target, string field)
        {
            // Searches only the runtime type's own declaration, so a private field of a base class
            // is not found and the call throws.
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public).GetValue(target);
        }

        protected static object Call(object target, string method, params object[] args)
        {
            // Static methods are not found, and an overloaded name makes GetMethod throw.
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                // Unwraps the reflection wrapper so that tests see the handler's own exception
                // type.
                throw ex.InnerException;
            }
        }

        protected static void Click(object form, string handler)
        {
            // Calls the handler as its event would, with the form as sender.
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the action on a thread of its own, as a program's UI thread, so that
        /// Application.Exit in one test ends no message loop of another.
        /// </summary>
        protected static void OnUiThread(Action action)
        {
            Exception error = null;
            Thread t = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            // Windows Forms expects a single-threaded apartment on its UI thread.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            // Blocks until the action returns, so an action that starts a message loop must end
            // it.
            t.Join();
            if (error != null)
                throw new Exception(error.Message, error);
        }

        protected static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            // Polls every 50 ms, so 200 ms allows about four checks.
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(50);
            // One last check after the deadline, so a condition that turns true just at the end
            // still counts.
            return condition();
        }
    }

    /// <summary>
    /// Answers the message boxes that the code on this thread shows, and keeps their texts.
    /// </summary>
    public sealed class MessageBoxes : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer ticks only through the message loop of the thread that created it,
        /// which includes a modal dialog's loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer _Timer = new System.Windows.Forms.Timer();
        private readonly DialogResult _Answer;
        private readonly List<string> _Texts = new List<string>();

        public MessageBoxes(DialogResult answer)
        {
            _Answer = answer;
            _Timer.Interval = 50;
            _Timer.Tick += delegate
            {
                // A copy is taken because closing a form changes Application.OpenForms during
                // enumeration.
                foreach (Form f in ToArray())
                {
                    // Only forms with a msgbox_text field count as message boxes, and hidden ones
                    // are left until they show.
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text == null || !f.Visible)
                        continue;
                    _Texts.Add((string)text.GetValue(f));
                    // Setting DialogResult on a modal form closes it and returns this answer to
                    // ShowDialog.
                    f.DialogResult = _Answer;
                }
            };
            _Timer.Start();
        }

        public List<string> Texts
        {
            get { return _Texts; }
        }

        public string All
        {
            get { return string.Join("\n---\n", _Texts); }
        }

        private static Form[] ToArray()
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
                forms.Add(f);
            return forms.ToArray();
        }

        public void Dispose()
        {
            // Stops the answering; kept texts remain readable.
            _Timer.Dispose();
        }
    }
}
