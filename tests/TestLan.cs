using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Components.Definition;
using DeviceManager.Panels;
using DeviceStub;

namespace DeviceManager.Tests
{
    /// <summary>
    /// The stand-in devices of devices.conf, served in this process inside the test LAN, and beside them
    /// the devices that the searches drop: a gateway, a recorder, a CamPro title and another brand.
    /// </summary>
    static class Lan
    {
        private static readonly string[] Lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.conf"))
            .Where(line => line.Trim() != "" && !line.StartsWith("#")).ToArray();
        public static readonly DeviceServer Server = StartServer();
        public const string AutoIP = "169.254.77.1";

        private static DeviceServer StartServer()
        {
            List<StubDevice> devices = Lines.Select(StubDevice.Parse).ToList();
            devices.Add(StubDevice.Parse("00-1A-2B-3C-4D-11|Gateway|GW-1|192.168.77.1|8091|admin|aldatec|AldaTec|Gateway|urn:schemas-upnp-org:device:InternetGatewayDevice:1"));
            StubDevice recorder = StubDevice.Parse("00-1A-2B-3C-4D-12|AldaTec N.TOP|NVR-16|192.168.77.1|8092|admin|aldatec|AldaTec|Recorder|urn:schemas-upnp-org:device:Basic:1");
            recorder.TypeCode = 0x3035;
            devices.Add(recorder);
            devices.Add(StubDevice.Parse("00-1A-2B-3C-4D-13|CamPro|Cam-7|192.168.77.1|8093|admin|aldatec|AldaTec|CamPro Hall|urn:schemas-upnp-org:device:Basic:1"));
            devices.Add(StubDevice.Parse("00-1A-2B-3C-4D-14|AldaTec N.TOP|Other|192.168.77.1|8094|admin|aldatec|Acme|Other brand|urn:schemas-upnp-org:device:Basic:1"));
            DeviceServer server = new DeviceServer(devices);
            server.Start();
            return server;
        }

        /// <summary>
        /// The sample device at index, back to the settings of devices.conf.
        /// </summary>
        public static StubDevice Fresh(int index)
        {
            StubDevice device = Server.Devices[index];
            StubDevice fresh = StubDevice.Parse(Lines[index]);
            lock (device)
            {
                device.Settings = fresh.Settings;
                device.AccessLists = fresh.AccessLists;
                device.Firmware = null;
                device.Reboots = device.Resets = 0;
            }
            return device;
        }

        /// <summary>
        /// The device as the search lists it.
        /// </summary>
        public static DeviceInformation Info(int index)
        {
            StubDevice device = Fresh(index);
            return new DeviceInformation
            {
                IP = device.IP, Auto_IP = AutoIP, HttpPort = (ushort)device.Port, MAC = device.MAC, Type = DeviceType.Camera,
                Username = device.Settings["Username"], Password = device.Settings["Password"],
                ModelName = device.Model, DeviceName = device.Name, Title = device.Title,
            };
        }
    }

    static class Ui
    {
        /// <summary>
        /// Pumps the message loop until the condition holds.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime deadline = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > deadline)
                {
                    throw new TimeoutException();
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs the action while a timer closes each modal dialog that opens; returns the dialogs' texts
        /// (a message box's message, as Mono's message box keeps it).
        /// </summary>
        public static List<string> ClosingDialogs(Action action)
        {
            List<string> texts = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                    {
                        FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add(form is WaitingForm ? ((WaitingForm)form).ShowText : message != null ? (string)message.GetValue(form) : form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Shows the panel in a window, as the main window does.
        /// </summary>
        public static Form Host(Control panel)
        {
            Form form = new Form();
            panel.Dock = DockStyle.Fill;
            form.Controls.Add(panel);
            form.Show();
            return form;
        }
    }
}
