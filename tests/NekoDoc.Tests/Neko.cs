using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

// The forms share Config.INSTANCE and one UI thread, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NekoDoc.Tests
{
    /// <summary>
    /// Helpers that drive NekoDoc as a user does: settings, workbooks made in code, the main
    /// window, and answers to the dialogs it opens.
    /// </summary>
    static class Neko
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Config.load opens the config beside the running exe, which under the test runner is
        /// the SDK's test host; this runs the same steps on a config in a new folder of its own
        /// and makes that folder the export folder. Returns the folder.
        /// </summary>
        public static string UseConfig()
        {
            string dir = Path.Combine(Path.GetTempPath(), "nekodoc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            System.Configuration.Configuration file = OpenConfig(dir);
            Config config = new Config();
            Set(config, "configuration", file);
            typeof(Config).GetField("instance", Any).SetValue(null, config);
            config.init(file.AppSettings);
            config.ExportFolder = dir;
            return dir;
        }

        /// <summary>
        /// The saved setting, read back from the config file; null when it is absent.
        /// </summary>
        public static string Saved(string dir, string key)
        {
            return OpenConfig(dir).AppSettings.Settings[key]?.Value;
        }

        private static System.Configuration.Configuration OpenConfig(string dir)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(dir, "NekoDoc.exe.config") };
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Writes a workbook (.xls or .xlsx by the name) whose sheets hold these rows; a null
        /// cell is left blank, and "#" is the number 1.
        /// </summary>
        public static string Book(string dir, string name, params (string Name, string[][] Rows)[] sheets)
        {
            IWorkbook book = name.EndsWith(".xls") ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            foreach (var sheet in sheets)
            {
                ISheet s = book.CreateSheet(sheet.Name);
                for (int r = 0; r < sheet.Rows.Length; r++)
                {
                    if (sheet.Rows[r] == null)
                    {
                        continue;
                    }
                    IRow row = s.CreateRow(r);
                    for (int c = 0; c < sheet.Rows[r].Length; c++)
                    {
                        if (sheet.Rows[r][c] == "#")
                        {
                            row.CreateCell(c).SetCellValue(1);
                        }
                        else if (sheet.Rows[r][c] != null)
                        {
                            row.CreateCell(c).SetCellValue(sheet.Rows[r][c]);
                        }
                    }
                }
            }
            string path = Path.Combine(dir, name);
            using (FileStream file = File.Create(path))
            {
                book.Write(file);
            }
            return path;
        }

        public static string[][] Read(string path, int sheet)
        {
            using (FileStream file = File.OpenRead(path))
            {
                ISheet s = WorkbookFactory.Create(file).GetSheetAt(sheet);
                return Enumerable.Range(0, s.LastRowNum + 1).Select(r => s.GetRow(r))
                    .Select(row => Enumerable.Range(0, row.LastCellNum).Select(c => row.GetCell(c)?.ToString()).ToArray()).ToArray();
            }
        }

        /// <summary>
        /// Opens the main window as the program does at start, answering the dialogs it opens,
        /// and waits until the data file (Config.DefaultFile) is read into the grid.
        /// </summary>
        public static MainForm Start(params Action<Form>[] answers)
        {
            MainForm form = new MainForm();
            bool shown = false;
            form.Shown += delegate { shown = true; };
            Answer(() => { form.Show(); Pump(() => shown); }, answers);
            Wait(form);
            return form;
        }

        /// <summary>
        /// Waits for the worker thread that reads the data, handling the rows it hands to the
        /// UI thread.
        /// </summary>
        public static void Wait(MainForm form)
        {
            Thread thread = (Thread)Get(form, "thread");
            Pump(() => thread == null || !thread.IsAlive);
            Application.DoEvents();
        }

        /// <summary>
        /// Handles the window's messages until done.
        /// </summary>
        public static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs body, handing each dialog it opens to the next answer; a dialog with no answer
        /// left is closed. Returns each dialog's caption and message.
        /// </summary>
        public static List<string> Answer(Action body, params Action<Form>[] answers)
        {
            List<string> seen = new List<string>();
            HashSet<Form> handled = new HashSet<Form>();
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !handled.Contains(f));
                    if (dialog == null)
                    {
                        return;
                    }
                    handled.Add(dialog);
                    // Mono's message box keeps its message in this field.
                    FieldInfo message = dialog.GetType().GetField("msgbox_text", Any);
                    seen.Add(dialog.Text + (message == null ? "" : ": " + message.GetValue(dialog)));
                    (queue.Count > 0 ? queue.Dequeue() : f => f.Close())(dialog);
                };
                timer.Start();
                body();
            }
            return seen;
        }

        /// <summary>
        /// Answers Mono's file dialog with this path.
        /// </summary>
        public static Action<Form> Choose(string path)
        {
            return dialog =>
            {
                ComboBox name = All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
                name.Text = path;
                ((Button)dialog.AcceptButton).PerformClick();
            };
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Clicks a button of a dialog, found by its name.
        /// </summary>
        public static void Click(Form form, string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        public static DataGridView Grid(MainForm form)
        {
            TabControl tabs = (TabControl)Get(form, "tabControl");
            return (DataGridView)tabs.SelectedTab.Controls[0];
        }

        /// <summary>
        /// The grid's rows as text.
        /// </summary>
        public static string[][] Rows(MainForm form)
        {
            return Grid(form).Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow)
                .Select(row => row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value?.ToString()).ToArray()).ToArray();
        }

        public static void Select(MainForm form, int row)
        {
            DataGridView grid = Grid(form);
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
        }

        public static object Get(object o, string field)
        {
            return o.GetType().GetField(field, Any).GetValue(o);
        }

        public static void Set(object o, string field, object value)
        {
            o.GetType().GetField(field, Any).SetValue(o, value);
        }

        public static object Call(object o, string method, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(method, Any).Invoke(o, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// What the code writes to standard output while body runs.
        /// </summary>
        public static string Output(Action body)
        {
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                body();
            }
            finally
            {
                Console.SetOut(console);
            }
            return writer.ToString();
        }
    }
}
