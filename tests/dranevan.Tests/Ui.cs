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
            // Mono 的设置提供程序在测试的 AppDomain 里找不到入口程序集，读不到 dranevan.Tests.dll.config（App.config）：把其中的地址交给程序的设置
            var settings = (System.Configuration.SettingsBase)typeof(Program).Assembly.GetType("dranevan.Properties.Settings").GetProperty("Default").GetValue(null);
            var section = (System.Configuration.ClientSettingsSection)System.Configuration.ConfigurationManager.GetSection("applicationSettings/dranevan.Properties.Settings");
            foreach (System.Configuration.SettingElement s in section.Settings)
            {
                settings[s.Name] = s.Value.ValueXml.InnerText;
            }
        }

        public static void Init() { }

        /// <summary>Runs act; each message box is read and answered with answer (default: its first button).</summary>
        public static List<string> Run(Action act, DialogResult? answer = null, Func<Form, bool> onDialog = null)
        {
            var texts = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        var t = f.GetType();
                        texts.Add((string)t.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        var buttons = (Button[])t.GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                        buttons.First(b => b != null && (answer == null || b.DialogResult == answer)).PerformClick();
                    }
                    else if (onDialog != null && f.Modal && f.Visible && onDialog(f))
                    {
                        return;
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
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(o);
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
