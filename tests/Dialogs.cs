using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace EvnoMex.Tests
{
    /// <summary>
    /// Closes the modal message boxes a form shows while a test drives it, answering them with
    /// Answer, and keeps their texts for the asserts. File dialogs are given FileName and
    /// confirmed (cancelled when it is null).
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        public DialogResult Answer = DialogResult.Yes;
        public string FileName;
        private readonly Timer _timer;

        public Dialogs()
        {
            _timer = new Timer();
            _timer.Interval = 20;
            _timer.Tick += (s, e) => CloseMessageBoxes();
            _timer.Start();
        }

        private void CloseMessageBoxes()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (form.GetType().Name == "DialogForm" && form.Visible) AnswerFileDialog(form);
                if (form.GetType().Name != "MessageBoxForm" || !form.Visible) continue;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Texts.Add((string)text.GetValue(form));
                form.DialogResult = Answer;
            }
        }

        private void AnswerFileDialog(Form form)
        {
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            object dialog = form.GetType().GetField("owner", Private).GetValue(form);
            if (!(dialog is FileDialog)) return;
            if (FileName == null)
            {
                form.DialogResult = DialogResult.Cancel;
                return;
            }
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(dialog)).Text = FileName;
            ((Button)typeof(FileDialog).GetField("openSaveButton", Private).GetValue(dialog)).PerformClick();
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }

    /// <summary>
    /// Reaches the private handlers and controls of a form, as a user reaches them in the window.
    /// </summary>
    public static class Ui
    {
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        public static object Call(object form, string method, params object[] args)
        {
            MethodInfo m = form.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Single(x => x.Name == method && x.GetParameters().Length == args.Length
                    && x.GetParameters().Zip(args, (p, a) => a == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(a)).All(ok => ok));
            return m.Invoke(form, args);
        }

        /// <summary>Starts a form in folder, as a program started there with the file names typed as listed.</summary>
        public static T InFolder<T>(string folder, Func<T> start)
        {
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try { return start(); }
            finally { Environment.CurrentDirectory = cwd; }
        }

        /// <summary>Runs start as on a system whose regional settings are those of culture name.</summary>
        public static T InCulture<T>(string name, Func<T> start)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo(name);
            try { return start(); }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        /// <summary>
        /// Starts the window of a form as its program does; true when the form closed itself
        /// within ten seconds.
        /// </summary>
        public static bool ClosesItself(Form form)
        {
            bool closed = true;
            Timer timeout = new Timer();
            timeout.Interval = 10000;
            timeout.Tick += (s, e) => { closed = false; form.Close(); };
            timeout.Start();
            Application.Run(form);
            timeout.Dispose();
            return closed;
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "evnomex_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
