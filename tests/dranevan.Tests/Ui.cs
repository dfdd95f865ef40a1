using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dranevan.Tests
{
    /// <summary>
    /// Drives the program's windows under Mono: runs an action while a timer answers every
    /// message box (Mono shows them as modal forms) and any other modal dialog it is told about.
    /// </summary>
    static class Ui
    {
        static Ui()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Program.LoadConfig("recin.config");
            // Under Mono the settings provider finds no entry assembly in the test AppDomain and so never reads
            // dranevan.Tests.dll.config (App.config): hand its addresses to the program's settings.
            var settings = (System.Configuration.SettingsBase)typeof(Program).Assembly.GetType("dranevan.Properties.Settings").GetProperty("Default").GetValue(null);
            var section = (System.Configuration.ClientSettingsSection)System.Configuration.ConfigurationManager.GetSection("applicationSettings/dranevan.Properties.Settings");
            foreach (System.Configuration.SettingElement s in section.Settings)
            {
                settings[s.Name] = s.Value.ValueXml.InnerText;
            }
        }

        public static void Init() { }

        /// <summary>Runs act; each message box is read and answered with answer (default, or when it has no such button: its first button); each other modal form is handed to onDialog until it answers true.</summary>
        public static List<string> Run(Action act, DialogResult? answer = null, Func<Form, bool> onDialog = null)
        {
            var texts = new List<string>();
            // A handler may open further modal forms whose loops run this timer again: each form is answered once.
            var handled = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (handled.Contains(f))
                    {
                        continue;
                    }
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        handled.Add(f);
                        var t = f.GetType();
                        texts.Add((string)t.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        var buttons = (Button[])t.GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                        // Mono's message box buttons carry no DialogResult: match their text ("&Yes", "&No", "OK").
                        (buttons.FirstOrDefault(b => b != null && (answer == null || b.Text.Replace("&", "") == answer.ToString())) ?? buttons.First(b => b != null)).PerformClick();
                    }
                    else if (onDialog != null && f.Modal && f.Visible)
                    {
                        // Posted, so that message boxes the dialog opens are answered by later ticks.
                        handled.Add(f);
                        f.BeginInvoke(new Action(() =>
                        {
                            if (!onDialog(f))
                            {
                                handled.Remove(f);   // not ready or not its dialog yet: ask again on a later tick
                            }
                        }));
                    }
                }
            };
            timer.Start();
            try
            {
                act();
                Pump(100);
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>Processes window messages for ms milliseconds.</summary>
        public static void Pump(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (fi != null)
                {
                    return (T)fi.GetValue(o);
                }
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>Answers Mono's open/save file dialog with path.</summary>
        public static Func<Form, bool> FileDialog(string path)
        {
            return f =>
            {
                if (f.GetType().Name != "DialogForm")
                {
                    return false;
                }
                object dlg = Field<object>(f, "owner");
                Field<ComboBox>(dlg, "fileNameComboBox").Text = path;
                Field<Button>(dlg, "openSaveButton").PerformClick();
                return true;
            };
        }

        /// <summary>Opens a new main window and, with its button, the window T; returns that window.</summary>
        public static T OpenFromMain<T>(string button) where T : Form
        {
            var main = new MainForm();
            main.Show();
            Run(() => main.Controls[0].Controls.OfType<Button>().Single(b => b.Text == button).PerformClick());
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// Clicks handler, which starts work on the Thread field thread; after ms the window's own message
        /// loop closes the window, as a user's click on its close box would. Waits for the thread and returns
        /// the message boxes shown.
        /// </summary>
        public static List<string> CloseWhileRunning(Form f, string handler, string thread, int ms)
        {
            return Run(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = ms };
                timer.Tick += delegate { timer.Stop(); f.Close(); };
                Click(f, handler);
                timer.Start();
                var t = Field<Thread>(f, thread);
                while (!t.Join(1)) Application.DoEvents();
                Pump(300);
            });
        }

        public static void Click(object o, string handler)
        {
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        public static void CloseAll()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                f.Close();
            }
        }
    }
}
