using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using ClientApi;
using PMTool.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PMTool.Tests
{
    /// <summary>
    /// Starts the stand-in REST server on a free loopback port, points PMTool at it, logs in as the
    /// program's start does, and runs every test body on one UI thread.
    /// </summary>
    public class AppFixture : IDisposable
    {
        private readonly System.Diagnostics.Process server;
        private readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        public readonly string Url;

        public AppFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            server = System.Diagnostics.Process.Start(new ProcessStartInfo("dotnet",
                $"\"{root}/stubs/RestServer/bin/Debug/net10.0/RestServer.dll\" --urls {Url}") { UseShellExecute = false });
            Settings.Default.BaseApiUrl = Url;
            for (int i = 0; ; i++)
            {
                try
                {
                    new ActorService(Url).Login("admin", "admin");
                    break;
                }
                catch (Exception) when (i < 200)
                {
                    Thread.Sleep(100);
                }
            }
            // The program runs from its output folder, where XSLT/ lies.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            var ui = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        /// <summary>Runs body on the UI thread and rethrows what it throws.</summary>
        public void Run(Action body)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { body(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public void Dispose()
        {
            work.CompleteAdding();
            server.Kill();
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>Base of the tests: the main window, the services, and ways to answer dialogs.</summary>
    [Collection("App")]
    public abstract class AppTest
    {
        private readonly AppFixture app;
        protected readonly FolderService Folders;
        protected readonly ProcessService Processes;
        protected readonly ActivityService Activities;
        protected readonly ActivityRelationService Relations;
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "pmtool-" + Guid.NewGuid());
        private static readonly System.Collections.Generic.List<System.Windows.Forms.Timer> answers = new System.Collections.Generic.List<System.Windows.Forms.Timer>();

        protected AppTest(AppFixture app)
        {
            this.app = app;
            Folders = new FolderService(app.Url);
            Processes = new ProcessService(app.Url);
            Activities = new ActivityService(app.Url);
            Relations = new ActivityRelationService(app.Url);
        }

        /// <summary>Shows the main window as the program does and runs body with it.</summary>
        protected void WithMain(Action<FormMain> body)
        {
            app.Run(() =>
            {
                using (var main = new FormMain())
                {
                    main.Show();
                    Application.DoEvents();
                    try { body(main); }
                    finally
                    {
                        // An answer that no dialog took is not left for the next test.
                        answers.ForEach(t => t.Dispose());
                        answers.Clear();
                    }
                }
            });
        }

        /// <summary>Reads a private field, such as a control's tree or menu item.</summary>
        protected static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Clicks a control's menu item.</summary>
        protected static void Click(object control, string item)
        {
            Get<DevComponents.DotNetBar.ButtonItem>(control, item).RaiseClick();
        }

        /// <summary>The first node, at any depth, whose text contains text.</summary>
        protected static DevComponents.AdvTree.Node Find(DevComponents.AdvTree.NodeCollection nodes, string text)
        {
            foreach (DevComponents.AdvTree.Node n in nodes)
            {
                if (n.Text.Contains(text)) return n;
                DevComponents.AdvTree.Node found = Find(n.Nodes, text);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Calls a private method, such as a control's event handler.</summary>
        protected static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        /// <summary>
        /// Answers the next modal dialog: answer fills it, then it is closed with OK; the dialog's
        /// caption is returned through the list.
        /// </summary>
        protected static System.Collections.Generic.List<string> Answer(Action<Form> answer = null)
        {
            var captions = new System.Collections.Generic.List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            answers.Add(timer);
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Dispose();
                captions.Add(dialog.Text);
                answer?.Invoke(dialog);
                dialog.DialogResult = DialogResult.OK;
            };
            timer.Start();
            return captions;
        }

        /// <summary>Fills a text box of a dialog.</summary>
        protected static void Type(Form dialog, string name, string text)
        {
            dialog.Controls.Find(name, true)[0].Text = text;
        }

        /// <summary>Answers a file dialog with a path, as its user types one and clicks Save.</summary>
        protected static void SaveAs(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Answer(dialog =>
            {
                var all = dialog.Controls.Cast<Control>().ToList();
                all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                all.OfType<Button>().First(b => b.Text.Contains("Save")).PerformClick();
            });
        }
    }
}
