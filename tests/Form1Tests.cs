/*
 * Drives Form1 end to end through its real controls, reading its private fields and Mono's dialog
 * internals by reflection and answering every modal window from Windows Forms timers. A class
 * fixture builds one temporary install with a file-backed registry key, plugin copies and a
 * plugins.txt folder, and each test's constructor resets the files that tests change. Every test
 * body runs on its own STA thread through OnUiThread, where When polls Application.OpenForms to
 * act on the next matching window. Load, MessageFrom and Generate build on When, so each arms its
 * timer before the call that opens the window.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace skyrim自动获取装备代码.Tests
{
    /// <summary>
    /// Each use of the program through a real, shown Form1 against a copy of the stand-in game
    /// install of stubs/ in a temporary folder. The window tests stay in this one class, so xunit
    /// runs them one at a time. Modal dialogs are answered from timers, which tick while the
    /// dialog runs its loop.
    /// </summary>
    public class Form1Tests : IClassFixture<Form1Tests.GameInstall>, IDisposable
    {
        /// <summary>
        /// A fresh GUID in "N" form (32 hex digits, no hyphens) keeps each run's folder apart;
        /// being static, the fixture and all tests share it.
        /// </summary>
        static readonly string Root = Path.Combine(Path.GetTempPath(), "skyrim-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The trailing "/" lets tests append names directly, as in Game + "all.txt", and it is
        /// also the exact value written to the registry.
        /// </summary>
        static readonly string Game = Path.Combine(Root, "game") + "/";
        static readonly string Current = Path.Combine(Root, "current");
        static readonly string PluginsTxt = Path.Combine(Root, "appdata", "skyrim", "plugins.txt");
        /// <summary>
        /// BaseDirectory ends in a separator, so this climbs four folders above the test assembly's
        /// folder.
        /// </summary>
        static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
        /// <summary>
        /// Quoted names separated by spaces, the form a multi-select file dialog accepts in its
        /// file name box.
        /// </summary>
        const string AllPlugins = "\"SampleArmory.esp\" \"SampleLibrary.esp\" \"SampleMagic.esp\"";

        /// <summary>
        /// The copy, laid out once for all tests (Mono reads the registry value once a process)
        /// and deleted after the last one.
        /// </summary>
        public class GameInstall : IDisposable
        {
            public GameInstall()
            {
                // Mono reads HKLM from MONO_REGISTRY_PATH and LocalApplicationData from XDG_DATA_HOME.
                string key = Path.Combine(Root, "registry", "LocalMachine", "software", "bethesda softworks", "skyrim");
                Directory.CreateDirectory(key);
                // The Installed Path value points at Game, which is where 生成 writes all.txt by
                // default.
                File.WriteAllText(Path.Combine(key, "values.xml"),
                    "<values>\n<value name=\"Installed Path\"\ntype=\"string\">" + Game + "</value>\n</values>\n");
                Directory.CreateDirectory(Path.Combine(Game, "data"));
                foreach (string esp in Directory.GetFiles(Path.Combine(Stubs, "game", "data")))
                    File.Copy(esp, Path.Combine(Game, "data", Path.GetFileName(esp)));
                // Only the folder is made here; the constructor copies plugins.txt in before each
                // test, because one test deletes it.
                Directory.CreateDirectory(Path.GetDirectoryName(PluginsTxt));
                Directory.CreateDirectory(Current);
                // Set before any Form1 exists, so the first registry or app-data lookup already
                // sees these folders.
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "appdata"));
            }

            public void Dispose()
            {
                Directory.Delete(Root, true);
            }
        }

        readonly string startDirectory = Environment.CurrentDirectory;

        /// <summary>
        /// xunit builds a new instance for each test, so this reset runs before every one, whatever
        /// order they run in.
        /// </summary>
        public Form1Tests(GameInstall install)
        {
            // 生成 may delete and write its output in the current folder.
            Environment.CurrentDirectory = Current;
            // Overwrite is on so a copy left by an earlier test is replaced, and a plugins.txt
            // deleted by an earlier test comes back.
            File.Copy(Path.Combine(Stubs, "appdata", "skyrim", "plugins.txt"), PluginsTxt, true);
            // Removes outputs such as all.txt from the install root, so the check that nothing was
            // written cannot see an older test's file.
            foreach (string txt in Directory.GetFiles(Game, "*.txt"))
                File.Delete(txt);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = startDirectory;
        }

        [Fact]
        public void StartReadsPluginsTxtAndLoadFillsBothGrids()
        {
            OnUiThread(() =>
            {
                Form1 form = Show();
                Load(form, AllPlugins);
                Assert.Equal(new[] { "SampleArmory.esp", "SampleLibrary.esp", "SampleMagic.esp" }, Cells(form, "dataGridView1"));
                // The order grid is row-aligned with the plugin grid; the middle plugin gets a
                // blank order here.
                Assert.Equal(new[] { "02", "", "03" }, Cells(form, "dataGridView2"));

                // A second load replaces the rows instead of appending to them.
                Load(form, "\"SampleMagic.esp\"");
                Assert.Equal(new[] { "SampleMagic.esp" }, Cells(form, "dataGridView1"));
                Assert.Equal(new[] { "03" }, Cells(form, "dataGridView2"));
                form.Close();
            });
        }

        [Fact]
        public void StartWithoutTheGameKeyStillOpensTheWindow()
        {
            // Deletes the whole key; the finally block puts the value back, and Registry.SetValue
            // creates the key again, so later tests still find Game.
            Registry.LocalMachine.OpenSubKey("SOFTWARE\\Bethesda Softworks", true).DeleteSubKeyTree("skyrim");
            try
            {
                OnUiThread(() =>
                {
                    Form1 form = Show();
                    Assert.True(form.Visible);
                    form.Close();
                });
            }
            finally
            {
                Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Bethesda Softworks\\skyrim", "Installed Path", Game);
            }
        }

        [Fact]
        public void MissingPluginsTxtIsReportedAndEveryOrderStartsBlank()
        {
            File.Delete(PluginsTxt);
            OnUiThread(() =>
            {
                Form1 form = null;
                // The box opens while the window is being built or shown and blocks until closed,
                // so MessageFrom must wrap that call.
                string text = MessageFrom(() => form = Show());
                Assert.Equal("没有找到" + Path.Combine(Root, "appdata") + "\\skyrim\\plugins.txt\n你需要手动输入序号", text);
                Load(form, AllPlugins);
                // Without plugins.txt no order can be read, so every order cell is empty.
                Assert.Equal(new[] { "", "", "" }, Cells(form, "dataGridView2"));
                form.Close();
            });
        }

        [Fact]
        public void SelectingAnOrderCellSelectsTheSameEspRow()
        {
            OnUiThread(() =>
            {
                Form1 form = Show();
                Load(form, AllPlugins);
                DataGridView orders = Get<DataGridView>(form, "dataGridView2");
                // Moving the current cell in the order grid must select the same row index in the
                // plugin grid.
                orders.CurrentCell = orders.Rows[2].Cells[0];
                Assert.True(Get<DataGridView>(form, "dataGridView1").Rows[2].Selected);
                form.Close();
            });
        }

        [Fact]
        public void GenerateWritesEveryTickedKindInTheInstallFolderAndShowsTheResult()
        {
            // Seeded with "old" so the line check below also proves the file is replaced, not
            // appended to.
            string output = Game + "all.txt";
            File.WriteAllText(output, "old\n");
            string result;
            // A plugin that another program holds open for reading is still read.
            using (File.OpenRead(Game + "data/SampleMagic.esp"))
                result = Generate(form =>
                {
                    // The Library plugin's codes then start with 04: its records come out as
                    // 04000820 and 04000821.
                    Get<DataGridView>(form, "dataGridView2").Rows[1].Cells[0].Value = "04";
                    // ARMO and WEAP start ticked, so with these three all five kinds are read.
                    foreach (string kind in new[] { "BOOK", "SHOU", "SPEL" })
                        Get<CheckBox>(form, "checkBox" + kind).Checked = true;
                });
            // Lines follow grid order, then kind order; books and armour use additem with a count
            // of 1, shouts addshout and spells addspell.
            Assert.Equal(new[]
            {
                "player.additem 02000801 1",
                "player.additem 02000802 1",
                "player.additem 02000803 1",
                "player.additem 04000820 1",
                "player.additem 04000821 1",
                "player.addshout 03000810",
                "player.addspell 03000811",
                "player.addspell 03000812",
            }, File.ReadAllLines(output));
            // Three plugins times five kinds gives 15 pairs; five have records, so ten "none
            // found" lines come before the single success line.
            Assert.Equal(
                "SampleArmory.esp中没有可找到的BOOK代码！\n" +
                "SampleArmory.esp中没有可找到的SHOU代码！\n" +
                "SampleArmory.esp中没有可找到的SPEL代码！\n" +
                "SampleLibrary.esp中没有可找到的ARMO代码！\n" +
                "SampleLibrary.esp中没有可找到的WEAP代码！\n" +
                "SampleLibrary.esp中没有可找到的SHOU代码！\n" +
                "SampleLibrary.esp中没有可找到的SPEL代码！\n" +
                "SampleMagic.esp中没有可找到的ARMO代码！\n" +
                "SampleMagic.esp中没有可找到的WEAP代码！\n" +
                "SampleMagic.esp中没有可找到的BOOK代码！\n" +
                "生成" + output + "成功！\n", result);
        }

        [Fact]
        public void GenerateInTheCurrentFolderSkipsAPluginWithABadOrder()
        {
            string result = Generate(form =>
            {
                // Writes to the current folder under the name typed in textBox1, with .txt added.
                Get<RadioButton>(form, "radioButtoncurrent").Checked = true;
                Get<TextBox>(form, "textBox1").Text = "mine";
                // A one-digit order is rejected, and that plugin is skipped whole, so none of its
                // "none found" lines appear.
                Get<DataGridView>(form, "dataGridView2").Rows[1].Cells[0].Value = "4";
                Get<CheckBox>(form, "checkBoxBOOK").Checked = true;
            });
            // The message joins the folder and name with a backslash, while the file itself is
            // read through Path.Combine below.
            string output = Current + "\\mine.txt";
            Assert.Equal(new[] { "player.additem 02000801 1", "player.additem 02000802 1", "player.additem 02000803 1" },
                File.ReadAllLines(Path.Combine(Current, "mine.txt")));
            Assert.Contains("SampleLibrary.esp的序号填写有误！\n", result);
            Assert.DoesNotContain("SampleLibrary.esp中", result);
            Assert.EndsWith("生成" + output + "成功！\n", result);
        }

        [Fact]
        public void GenerateWithoutAKindOrWithoutPluginsOnlyAsks()
        {
            OnUiThread(() =>
            {
                Form1 form = Show();
                // The method group is passed as the Action, so the click runs inside MessageFrom
                // after its timer is armed.
                string text = MessageFrom(Get<Button>(form, "buttonok").PerformClick);
                Assert.Equal("请先点击“载入esp文件”，然后在data目录下\n选择你需要读取装备代码的esp文件", text);

                Load(form, AllPlugins);
                // Unticking the two default kinds leaves nothing selected.
                Get<CheckBox>(form, "checkBoxARMO").Checked = false;
                Get<CheckBox>(form, "checkBoxWEAP").Checked = false;
                text = MessageFrom(Get<Button>(form, "buttonok").PerformClick);
                Assert.Equal("请至少选择一项读取内容！", text);
                Assert.False(File.Exists(Game + "all.txt"));
                // Only asking leaves the window open; a finished 生成 closes it, as Generate checks.
                Assert.False(form.IsDisposed);
                form.Close();
            });
        }

        [Fact]
        public void AboutShowsTheNameAndAuthor()
        {
            OnUiThread(() =>
            {
                Form1 form = Show();
                string text = MessageFrom(Get<ToolStripMenuItem>(form, "作者读罢掩卷ToolStripMenuItem").PerformClick);
                Assert.Equal("skyrim自动获取装备及魔法代码\n\n作者：dradevik\n\n感谢您的使用!", text);
                form.Close();
            });
        }

        [Fact]
        public void ProgramMainStartsTheWindowAndExitEndsIt()
        {
            OnUiThread(() =>
            {
                Form form = null;
                // Main blocks in Application.Run, so the click that ends it must come from a timer
                // armed first.
                When(f => f is Form1, f => Get<Button>((Form1)(form = f), "buttoncancel").PerformClick());
                // Main takes no parameters, so null arguments suffice; Invoke returns only after
                // Form1 has closed.
                typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
                Assert.True(form.IsDisposed);
                Assert.Empty(Application.OpenForms.Cast<Form>());
            });
        }

        /// <summary>
        /// Runs Form1 as Program.Main does, loads all sample plugins, lets setup change the window,
        /// presses 生成 and closes Form2. Returns Form2's text once the program has ended.
        /// </summary>
        static string Generate(Action<Form1> setup)
        {
            string result = null;
            OnUiThread(() =>
            {
                // Built without showing, so Application.Run below shows it just as Main does.
                var form = new Form1();
                When(f => f == form, f =>
                {
                    Load(form, AllPlugins);
                    setup(form);
                    // Armed before the click so it is already ticking when Form2 opens;
                    // Controls[0] is Form2's only control, its rich text box.
                    When(f2 => f2 is Form2, f2 => { result = f2.Controls[0].Text; f2.Close(); });
                    Get<Button>(form, "buttonok").PerformClick();
                });
                Application.Run(form);
                // Run returns once Form1 closes, which 生成 does itself after showing Form2.
                Assert.True(form.IsDisposed);
            });
            // A null result means Form2 never opened, for example when the watchdog closed the
            // windows instead.
            Assert.NotNull(result);
            return result;
        }

        /// <summary>
        /// Runs body on a thread and message queue of its own, as the program has. Any window still
        /// open after 20 seconds is closed, so that a dialog nobody answers fails the test.
        /// </summary>
        static void OnUiThread(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                // A Windows Forms timer ticks only while this thread pumps messages, in
                // Application.Run, a dialog or a message box.
                var watchdog = new Timer { Interval = 20000 };
                watchdog.Tick += delegate
                {
                    watchdog.Stop();
                    // Copied to a list because closing a form removes it from OpenForms while
                    // iterating; closing ends any modal loop or Run, so the body resumes and fails
                    // instead of hanging.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        f.Close();
                };
                watchdog.Start();
                try { body(); }
                catch (Exception e) { error = e; }
                watchdog.Dispose();
            });
            // STA is needed by Windows Forms dialogs and matches Main's STAThread attribute.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw new Exception("UI thread failed", error);
        }

        static Form1 Show()
        {
            var form = new Form1();
            // Non-modal, so this returns at once; pending timers fire during the next dialog or
            // message box.
            form.Show();
            return form;
        }

        /// <summary>Picks files by name in the file dialog that 载入esp文件 opens.</summary>
        static void Load(Form1 form, string names)
        {
            // The dialog is found by title and filled through its child controls, which works only
            // because Mono's file dialog is itself a Form listed in OpenForms.
            When(f => f.Text == "Open", dialog =>
            {
                // The exact-type test skips ComboBox subclasses; the last plain ComboBox is taken
                // as the file name box.
                dialog.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = names;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
            // The click opens the dialog modally and returns only after the timer has pressed
            // Open.
            Get<ToolStripMenuItem>(form, "loadToolStripMenuItem").PerformClick();
        }

        /// <summary>Acts once on the first open window that matches.</summary>
        static void When(Func<Form, bool> match, Action<Form> act)
        {
            // Polls every 100 ms; with no match it keeps polling until the thread ends.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form found = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                if (found == null)
                    return;
                // Stopped before act, because act may start a nested message loop in which this
                // tick would otherwise fire and match again.
                timer.Dispose();
                act(found);
            };
            timer.Start();
        }

        /// <summary>Runs act, closes the message box that it opens and returns the box's text.</summary>
        static string MessageFrom(Action act)
        {
            string text = null;
            // Mono's message box is a Form of a nonpublic type with this name, holding its text in
            // the private field read below.
            When(f => f.GetType().Name == "MessageBoxForm", box =>
            {
                text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
            });
            // act blocks until the box is closed, so text is already set when it returns; with no
            // box it stays null.
            act();
            return text;
        }

        static string[] Cells(Form1 form, string grid)
        {
            // Blank orders come through as empty strings, as the asserts expect; a null cell value
            // would throw here.
            return Get<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToArray();
        }

        static T Get<T>(Form1 form, string field)
        {
            // Reads a designer field by its name; a wrong name makes GetField return null and the
            // call throw.
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
