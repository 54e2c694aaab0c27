using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using Com.DrasaRen.MSOneSet.Common;
using Com.DrasaRen.MSOneSet.GUI;

namespace SensorOneSet.Tests
{
    public sealed partial class StandIn
    {
        /// <summary>Link settings the panels and the search use for this stand-in (9600 8N1, RTU).</summary>
        public DeviceCommParams Params(string deviceName = null)
        {
            DeviceCommParams p = new DeviceCommParams();
            p.deviceName = deviceName;
            p.modbusAddress = Address;
            p.commPort = Port;
            p.commBaudrate = 9600;
            p.commDatabits = 8;
            p.commParity = Parity.None;
            p.commStopbits = StopBits.One;
            p.commProtocol = 0;
            p.commTimeout = 500;
            p.commRetryCount = 1;
            return p;
        }
    }

    public static partial class Ui
    {
        /// <summary>
        /// Until disposed, every modal dialog (a message box or a form) that opens is passed to
        /// answer and, unless answer returns false, closed with OK; the texts of the last one are
        /// kept in Last.
        /// </summary>
        public sealed class Dialogs : IDisposable
        {
            readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            readonly HashSet<Form> before = new HashSet<Form>();
            public string Last;

            public Dialogs(Func<Form, bool> answer = null)
            {
                foreach (Form f in Application.OpenForms) before.Add(f);
                timer.Interval = 50;
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (!before.Contains(f) && f.Visible && f.Modal)
                        {
                            before.Add(f);
                            Last = f.Text + "|" + Texts(f);
                            if ((answer == null || answer(f)) && f.Visible)
                            {
                                f.DialogResult = DialogResult.OK;
                                f.Close();
                            }
                            return;
                        }
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>Points a panel at the stand-in (as a double-click in the tree does) and starts it.</summary>
        public static void Start(Control panel, StandIn standIn)
        {
            panel.GetType().GetProperty("DeviceCommParams").SetValue(panel, standIn.Params());
            Click(panel, "buttonStartComm_Click");
        }

        /// <summary>Stops the panel's communication and closes the form.</summary>
        public static void Close(Form form, ICommController panel)
        {
            // A reply still on its way may open a message box: it is closed too.
            using (new Dialogs())
            {
                if (panel.IsRunning()) panel.Stop();
                Pump(300);
            }
            form.Dispose();
        }
    }
}
