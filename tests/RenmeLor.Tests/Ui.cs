using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly)]

namespace RenmeLor.Tests
{
    static class Program
    {
        [DllImport("libc")]
        static extern void _exit(int status);

        // Runs the tests, then leaves at once: Mono's shutdown would finalize the forms' tool strip items,
        // and race the runner's own timers, after the display and the runner are gone.
        static int Main(string[] args)
        {
            int result = Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args).GetAwaiter().GetResult();
            Console.Out.Flush();
            _exit(result);
            return result;
        }
    }

    // Drives the program's forms the way a user does: their own controls and handlers, reached by name.
    static class Ui
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, All).GetValue(owner);
        }

        public static void Set(object owner, string name, object value)
        {
            owner.GetType().GetField(name, All).SetValue(owner, value);
        }

        // Raises a control's event the way Windows Forms does, through its protected On... method.
        public static void Raise(object control, string method, EventArgs args)
        {
            Type t = control.GetType();
            while (t.GetMethod(method, All, null, new[] { args.GetType() }, null) == null) t = t.BaseType;
            t.GetMethod(method, All, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
        }

        public static void Click(object owner, string item)
        {
            Get<ToolStripItem>(owner, item).PerformClick();
        }

        public static void Until(Func<bool> condition, int seconds = 15)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Runs an action, handing each modal dialog it opens, on any thread, to onDialog on that thread.
        public static void With(Action<Form> onDialog, Action action)
        {
            List<Form> seen = new List<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(Forms<Form>()))
                {
                    if (f.Modal && f.Visible && !seen.Contains(f))
                    {
                        seen.Add(f);
                        Form form = f;
                        f.BeginInvoke((MethodInvoker)delegate { onDialog(form); });
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
        }

        // Runs an action, answering every message box or dialog it opens; gives their texts.
        public static List<string> Answering(DialogResult answer, Action action, int boxes = 0)
        {
            List<string> texts = new List<string>();
            With(delegate(Form f)
            {
                lock (texts) texts.Add(Text(f));
                f.DialogResult = answer;
            }, delegate
            {
                action();
                Until(() => texts.Count >= boxes);
            });
            return texts;
        }

        // A message box's text (Mono keeps it in a field of its form), or a dialog's title.
        public static string Text(Form f)
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", All);
            return text != null ? (string)text.GetValue(f) : f.Text;
        }

        public static IEnumerable<T> Forms<T>() where T : Form
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is T) yield return (T)f;
            }
        }

        // The program's output folder as working folder, with the given files (null: none).
        public static void Folder(string settings, string statuses = null, string ids = null)
        {
            Environment.CurrentDirectory = Application.StartupPath;
            Write("ZalridexSettings.ini", settings);
            Write("GtalkStatusList.txt", statuses);
            Write("ids.txt", ids);
        }

        static void Write(string file, string content)
        {
            if (content == null) File.Delete(file);
            else File.WriteAllText(file, content);
        }
    }
}
