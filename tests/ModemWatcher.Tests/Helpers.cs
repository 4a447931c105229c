using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using FenriVo.Messaging;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ModemWatcher.Tests
{
    /// <summary>
    /// One Windows Forms thread for every test, as the program has one. Modal boxes that open on
    /// it are answered by a timer: each box's text is kept in Shown and it is closed with the
    /// next queued answer (OK, or No for a Yes/No box, when none is queued).
    /// </summary>
    public static class Ui
    {
        static Control marshal;
        public static readonly List<string> Shown = new List<string>();
        /// <summary>The last message box answered.</summary>
        public static Form LastBox;
        static readonly Queue<DialogResult> answers = new Queue<DialogResult>();
        static readonly Queue<Action<Form>> fileAnswers = new Queue<Action<Form>>();

        /// <summary>Starts the thread on first use (not in a static constructor, which it would wait for).</summary>
        static void Start()
        {
            if (marshal != null)
                return;
            // Minimising and restoring need a window manager, which Xvfb has none of.
            Process windowManager = Process.Start(new ProcessStartInfo("openbox", "--sm-disable") { UseShellExecute = false, RedirectStandardError = true });
            AppDomain.CurrentDomain.ProcessExit += (s, e) => windowManager.Kill();
            Thread.Sleep(1000);
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 100 };
                answerer.Tick += (s, e) => AnswerOpenBoxes();
                answerer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        static void AnswerOpenBoxes()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is FormBaseMessageBox box && box.Visible && box.Modal)
                {
                    lock (Shown) Shown.Add(Field<Label>(box, "labelMessage").Text);
                    LastBox = box;
                    Button ok = Field<Button>(box, "btOK"), cancel = Field<Button>(box, "btCancel");
                    DialogResult answer = answers.Count > 0 ? answers.Dequeue() : DialogResult.None;
                    box.DialogResult = (answer == DialogResult.Yes || answer == DialogResult.OK || (answer == DialogResult.None && !cancel.Visible) ? ok : cancel).DialogResult;
                }
                else if (form.GetType().Name == "DialogForm" && form.Visible && fileAnswers.Count > 0)
                {
                    fileAnswers.Dequeue()(form);
                }
            }
        }

        /// <summary>The next message box is answered with this.</summary>
        public static void Answer(DialogResult answer)
        {
            Run(() => answers.Enqueue(answer));
        }

        /// <summary>The next file dialog of the given SaveFileDialog is answered with the path.</summary>
        public static void AnswerSaveFile(SaveFileDialog dialog, string path)
        {
            Run(() => fileAnswers.Enqueue(form =>
            {
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            }));
        }

        public static List<string> TakeShown()
        {
            lock (Shown)
            {
                List<string> taken = Shown.ToList();
                Shown.Clear();
                return taken;
            }
        }

        public static void Run(Action action)
        {
            Run<object>(() => { action(); return null; });
        }

        public static T Run<T>(Func<T> func)
        {
            lock (answers) Start();
            T result = default(T);
            Exception error = null;
            marshal.Invoke(new Action(() =>
            {
                try { result = func(); }
                catch (Exception ex) { error = ex; }
            }));
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        /// <summary>
        /// Waits until the condition, checked on the Windows Forms thread, holds; that thread
        /// meanwhile runs its own message loop, as the program's does.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, int seconds = 30)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!Run(condition))
            {
                Assert.True(DateTime.Now < until, "timed out waiting");
                Thread.Sleep(50);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>Clicks a designer button or menu item of the control, by field name.</summary>
        public static void Click(object owner, string name)
        {
            object item = Field<object>(owner, name);
            if (item is Button button)
                button.PerformClick();
            else if (item is ToolStripItem menuItem)
                menuItem.PerformClick();
            else if (item is LinkLabel link)
                Call(owner, name + "_LinkClicked", link, new LinkLabelLinkClickedEventArgs(null));
            else
                Call(item, "OnClick", EventArgs.Empty);
        }
    }

    /// <summary>
    /// The modem stand-in, run in this process on a free port, with its own line file; the
    /// program's modem settings point at it.
    /// </summary>
    public sealed class Modem
    {
        public const string Password = "1234";
        public static readonly Modem Shared = new Modem();
        public readonly int Port;
        public readonly string LineFile;

        public Modem()
        {
            Port = Servers.FreePort();
            // Beside the tests' database in the build output, replaced on each run.
            LineFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "modem-line.txt");
            SetLine(8128, 12, 30, true);
            Thread thread = new Thread(() => ModemStandIn.Main(new[] { Port.ToString(), Password, LineFile })) { IsBackground = true };
            thread.Start();
            // Up to 30 s: on a busy machine the stand-in's first start can take several seconds.
            for (int i = 0; i < 300; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public void SetLine(int speed, int noise, int attenuation, bool up)
        {
            File.WriteAllText(LineFile, "speed=" + speed + "\nnoise=" + noise + "\nattenuation=" + attenuation + "\nup=" + (up ? "true" : "false") + "\n");
        }

        public bool LineIsUp()
        {
            return File.ReadAllText(LineFile).Contains("up=true");
        }
    }
}

namespace ModemWatcher.Tests
{
    /// <summary>
    /// The program as Program.Main builds it: a new database, then one main window for all tests
    /// (its views hang on app-wide events for the program's life), with the saved settings reset
    /// and the modem settings pointing at the shared stand-in.
    /// </summary>
    public static class App
    {
        static MainForm form;
        /// <summary>The view the main window showed when it opened.</summary>
        public static Control FirstView;

        public static MainForm Form
        {
            get
            {
                lock (typeof(App))
                {
                    if (form == null)
                    {
                        ModemWatcher.Properties.Settings settings = ModemWatcher.Properties.Settings.Default;
                        settings.Reset();
                        settings.Modem_Port = Modem.Shared.Port;
                        File.Delete(Database);
                        form = Ui.Run(() =>
                        {
                            Program.CreateDatabaseIfMissing();
                            MainForm created = new MainForm();
                            created.Show();
                            return created;
                        });
                        Ui.WaitUntil(() => Content.Count > 0);
                        FirstView = Ui.Run(() => Content[0]);
                    }
                    return form;
                }
            }
        }

        public static string Database
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModemWatcher.sdf"); }
        }

        public static T View<T>(string name)
        {
            return Ui.Field<T>(Form, name);
        }

        public static Control.ControlCollection Content
        {
            get { return Ui.Field<Panel>(form, "panel_Content").Controls; }
        }

        /// <summary>The folder the updater and the settings take as the program's own.</summary>
        public static string ProgramFolder
        {
            get { return Path.GetDirectoryName(Application.ExecutablePath); }
        }

        public static int Count(string sql)
        {
            using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + Database))
            using (var command = new Mono.Data.Sqlite.SqliteCommand(sql, connection))
            {
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Runs the action with the main window's close caught: the program's own closing code
        /// runs, then the close is undone. True when the window would have closed.
        /// </summary>
        public static bool WouldClose(Action action)
        {
            bool? closes = null;
            FormClosingEventHandler keepOpen = (s, e) => { closes = closes == true || !e.Cancel; e.Cancel = true; };
            Ui.Run(() => Form.FormClosing += keepOpen);
            try
            {
                action();
            }
            finally
            {
                Ui.Run(() => Form.FormClosing -= keepOpen);
                typeof(MainForm).GetField("exiting", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Form, false);
                CommonClasses.AppState.App.State = CommonClasses.AppState.App.StateEnum.Running;
            }
            return closes == true;
        }

        /// <summary>
        /// Removes from the app-wide events every handler of the given objects, so a view a test
        /// made for itself does not answer later requests.
        /// </summary>
        public static void Detach(params object[] owners)
        {
            foreach (Type type in new[] { typeof(CommonClasses.AppAction), typeof(CommonClasses.AppState.Recording), typeof(CommonClasses.AppState.ADSL) })
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
                {
                    Delegate handlers = (Delegate)field.GetValue(null);
                    if (handlers == null)
                        continue;
                    foreach (Delegate handler in handlers.GetInvocationList().Where(h => owners.Contains(h.Target)))
                        handlers = Delegate.Remove(handlers, handler);
                    field.SetValue(null, handlers);
                }
            }
        }
    }
}

namespace ModemWatcher.Tests
{
    /// <summary>Ports and a small HTTP file server on this machine for the tests.</summary>
    public static class Servers
    {
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Serves the files of a folder over HTTP on this machine until disposed.</summary>
        public static HttpListener Serve(string folder, out string url)
        {
            url = "http://127.0.0.1:" + FreePort() + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch { return; }
                    string file = Path.Combine(folder, context.Request.Url.AbsolutePath.TrimStart('/'));
                    if (File.Exists(file))
                    {
                        byte[] bytes = File.ReadAllBytes(file);
                        context.Response.ContentLength64 = bytes.Length;
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    else
                        context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }
    }
}
