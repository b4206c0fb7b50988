using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BSFdown;
using BSFdown.settings;
using Xunit;

// Settings, Log and MainForm.instance are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BSFdown.Tests
{
    /// <summary>
    /// A web site on 127.0.0.1: each path answers with its bytes, any other path with 404.
    /// </summary>
    public sealed class LocalSite : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly List<string> UserAgents = new List<string>();
        /// <summary>Each request is answered only while this is set.</summary>
        public readonly ManualResetEvent Answering = new ManualResetEvent(true);
        public readonly string Root;

        public LocalSite()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Root = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Root);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Add(string path, string text)
        {
            Files[path] = Encoding.UTF8.GetBytes(text);
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch (Exception) { return; }
                lock (UserAgents) { UserAgents.Add(context.Request.UserAgent); }
                Answering.WaitOne();
                byte[] body;
                if (Files.TryGetValue(context.Request.Url.AbsolutePath, out body))
                {
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            Answering.Set();
            listener.Close();
        }
    }

    /// <summary>
    /// Each test starts with no settings file or log beside the test host, fresh Settings, a new
    /// MainForm and an empty save folder; all is removed afterwards.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        protected readonly string SaveDir;
        protected readonly MainForm Main;

        protected AppTest()
        {
            SaveDir = Path.Combine(Path.GetTempPath(), "bsfdown-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(SaveDir);
            Log.closeAll();
            DeleteFiles();
            Restart();
            Main = new MainForm();
        }

        protected static string SettingsPath
        {
            get { return Regex.Replace(Application.ExecutablePath, @"^(.+)\.[eE][xX][eE]$", "$1.xml"); }
        }

        protected static string AppLogPath
        {
            get { return Regex.Replace(Application.ExecutablePath, @"^(.+)\.[eE][xX][eE]$", "$1.log"); }
        }

        /// <summary>As at a new start: the next Settings.get() reads the settings file again.</summary>
        protected static void Restart()
        {
            typeof(Settings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Log.setApplicationLogEnabled(true);
            Log.setPageLogEnabled(true);
        }

        private static void DeleteFiles()
        {
            File.Delete(SettingsPath);
            File.Delete(AppLogPath);
        }

        protected static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private static Exception dialogFailure;

        /// <summary>
        /// Runs one of the form's own event handlers, as a click or an edit would, and fails with
        /// what failed in a dialog it opened.
        /// </summary>
        protected static void Handle(object form, string handler, EventArgs e = null)
        {
            dialogFailure = null;
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { null, e ?? EventArgs.Empty });
            if (dialogFailure != null)
            {
                throw dialogFailure;
            }
        }

        /// <summary>
        /// Answers the next modal window (a dialog or a message box) once it is open, from the
        /// window's own message loop, so that no test leaves a modal box waiting.
        /// </summary>
        protected static void AnswerNextDialog(DialogResult answer)
        {
            OnNextDialog(form => form.DialogResult = answer);
        }

        /// <summary>Runs the action on the next modal window; the action must end it.</summary>
        protected static void OnNextDialog(Action<Form> action)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        timer.Dispose();
                        try
                        {
                            action(form);
                        }
                        catch (Exception ex)
                        {
                            dialogFailure = ex;
                            form.DialogResult = DialogResult.Cancel;
                        }
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>The paths dropped as files from Explorer.</summary>
        protected static DragEventArgs FileDrop(params string[] paths)
        {
            return new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
        }

        /// <summary>Runs the window's messages until done, for at most 30 seconds.</summary>
        protected static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        protected static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>A template as the 設定保存 button stores it, saved to the settings file.</summary>
        protected static SiteTemplate SaveTemplate(string name, string uri, string dir, bool isDefault = false)
        {
            Settings settings = Settings.get();
            SiteTemplate template = settings.create(name);
            template.setURI(uri);
            template.setDir(dir);
            template.setEncoding(SiteSetting.ENCNAME_UNDEF);
            template.setTitleTag("title");
            template.setMinSize(0);
            template.setMaxSize(100);
            template.setTagAttr(new string[,] { { "img", "src" }, { "a", "href" } });
            settings.set(template);
            if (isDefault)
            {
                settings.setDefault(settings.getIndex(name));
            }
            Assert.True(settings.save());
            return template;
        }

        public virtual void Dispose()
        {
            Log.closeAll();
            Main.Dispose();
            DeleteFiles();
            Restart();
            Directory.Delete(SaveDir, true);
        }
    }
}
