/*
 * xUnit tests that drive the form and OffLineIO.Config against the simulated controller. Each test
 * first writes pac.ini with the platform, port, slot count and slot modules. It then shows the
 * form or calls Config directly and checks control texts, status arrays, raised events or log
 * files. Helpers find controls by name across nested containers, and a timer answers the modal
 * dialogs that button clicks open. Handlers added to the static EventCenter events are removed in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The tests share the simulated controller's pac.ini and EventCenter's static events
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LANNOTRA
{
    public class AutoConfigTests
    {
        /// <summary>
        /// This is the same folder that GetAppPath gives TLog, so pac.ini, the configuration files
        /// and Log all sit together.
        /// </summary>
        static readonly string appPath = FileUtil.GetAppPath();
        static readonly string logPath = Path.Combine(appPath, "Log");

        // Writes the simulated controller's pac.ini beside the test assembly
        static void WritePac(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(appPath, "pac.ini"), lines);
        }

        static frm_AutoConfig ShowForm()
        {
            frm_AutoConfig form = new frm_AutoConfig();
            form.Show();
            // Handles queued window messages so the form has finished its start-up work before a
            // test reads the controls.
            Application.DoEvents();
            return form;
        }

        static Control Find(Form form, string name)
        {
            // Single throws when the name is missing or duplicated, so a renamed control fails the
            // test instead of being skipped.
            return form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// PerformClick only clicks a control that can be selected, so the tab holding the button
        /// is made current first.
        /// </summary>
        static void ClickSaveEvent(Form form, params string[] lines)
        {
            ((TabControl)Find(form, "tabAutoConfig")).SelectedTab = (TabPage)Find(form, "tbEvent");
            ((ListBox)Find(form, "lstEvent")).Items.AddRange(lines);
            ((Button)Find(form, "btnSaveEvent")).PerformClick();
        }

        // Clicks the button and answers the dialogs it opens: a file dialog with fileName, any
        // other by closing it. Returns their titles.
        static List<string> ClickAnswering(Form form, string name, string fileName)
        {
            List<string> titles = new List<string>();
            // PerformClick blocks while a modal dialog runs its own message loop, and this timer
            // ticks inside that loop to answer the dialog.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // The newest open form is the dialog; if it is still the main form, the dialog is
                // not open yet and the next tick tries again.
                Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                if (dialog == form)
                    return;
                titles.Add(dialog.Text);
                // A dialog whose focused control is a ComboBox is taken as the file dialog, and
                // its name box is filled before Accept is clicked.
                if (fileName != null && dialog.ActiveControl is ComboBox)
                {
                    dialog.ActiveControl.Text = fileName;
                    dialog.AcceptButton.PerformClick();
                }
                else
                    dialog.Close();
            };
            timer.Start();
            ((Button)Find(form, name)).PerformClick();
            // Disposing stops the timer after the click returns, so no late tick closes a form in
            // the next test.
            timer.Dispose();
            return titles;
        }

        [Fact]
        public void StartScansTheSlotsOnThePlatformsPort()
        {
            WritePac("Platform=2", "Debug=0", "Port=1", "Slots=7", "Slot1=87017", "Slot3=87024");
            frm_AutoConfig form = ShowForm();
            try
            {
                Assert.Equal("87017", Find(form, "ScanIO1").Text);
                // Slot2 has no key in pac.ini, so PAC.Get returns an empty string and the slot is
                // expected to show Empty.
                Assert.Equal("Empty", Find(form, "ScanIO2").Text);
                Assert.Equal("87024", Find(form, "ScanIO3").Text);
                // With Debug=0 the event tab is expected to be absent.
                Assert.Empty(form.Controls.Find("tbEvent", true));
                Assert.Equal(4, ((ListBox)Find(form, "lstAbout")).Items.Count);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void LoadConfigConfiguresTheSlotsModule()
        {
            WritePac("Platform=1", "Debug=1", "Port=0", "Slots=8", "Slot0=87017");
            // The loader ignores the ";" line. "%0001080600" gets the reply "!00" and "$012" gets
            // "!01"; both start with "!", so both statuses are 0.
            File.WriteAllLines(Path.Combine(appPath, "cfg87017.ini"), new[] { "; analog input", "Name=87017", "Cmd=%0001080600", "Cmd=$012" });
            frm_AutoConfig form = ShowForm();
            try
            {
                short cmdCount = 0;
                short[] cmdStatus = new short[128];
                // SlotStatus keeps its default of 0 when no command fails.
                Assert.Equal(0, OffLineIO.Config(0, Find(form, "ScanIO0").Text, appPath, "cfg87017.ini", 0, ref cmdCount, ref cmdStatus));
                Assert.Equal(new short[] { 0, 0 }, cmdStatus.Take(cmdCount));
                Assert.Equal("[00h] OK", Find(form, "SlotStatus0").Text);
                Assert.Equal("cfg87017", Find(form, "Config0").Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void LoadConfigRefusesAnEmptySlotAndShowsAFailedConfiguration()
        {
            WritePac("Platform=1", "Debug=1", "Port=0", "Slots=8", "Slot0=87017");
            // More commands than the form keeps a status for
            File.WriteAllLines(Path.Combine(appPath, "long.ini"), new[] { "Name=87017" }.Concat(Enumerable.Repeat("Cmd=$012", 129)));
            string raised = null;
            EventCenter.ExceptionHandler handler = (source, msg) => raised = msg;
            EventCenter.ExceptionEvent += handler;
            frm_AutoConfig form = ShowForm();
            try
            {
                // Slot 1 has no module, so only an error box is expected, with no file dialog.
                Assert.Equal(new[] { "Configure Error" }, ClickAnswering(form, "Config1", null));

                Assert.Equal(new[] { "Open" }, ClickAnswering(form, "Config0", Path.Combine(appPath, "long.ini")));
                Assert.Equal("Configuration failed", Find(form, "SlotStatus0").Text);
                Assert.Equal("Exception at LoadConfig", raised);
            }
            finally
            {
                form.Close();
                EventCenter.ExceptionEvent -= handler;
            }
        }

        [Fact]
        public void ConfigReportsWrongNameRefusalNoResponseAndMissingFile()
        {
            WritePac("Platform=1", "Port=0", "Slots=8", "Slot0=87017");
            File.WriteAllLines(Path.Combine(appPath, "refused.ini"), new[] { "Name=87017", "Cmd=%0001080600", "Cmd=X01", "Cmd=$012" });
            List<int> grades = new List<int>();
            EventCenter.ConfigEventHandler handler = (grade, title, message) => grades.Add(grade);
            EventCenter.doConfigEvent += handler;
            try
            {
                short cmdCount = 0;
                short[] cmdStatus = new short[128];
                // The name differs from the file's Name=, so 7 is returned before any command is
                // sent.
                Assert.Equal(7, OffLineIO.Config(0, "87024", appPath, "refused.ini", 0, ref cmdCount, ref cmdStatus));

                // "X01" does not start with any of $#%@~, so its reply is "?01", its status is 1,
                // and the slot status becomes 3.
                Assert.Equal(3, OffLineIO.Config(0, "87017", appPath, "refused.ini", 0, ref cmdCount, ref cmdStatus));
                Assert.Equal(new short[] { 0, 1, 0 }, cmdStatus.Take(cmdCount));

                grades.Clear();
                // Slot 1 is empty, so the first command gets no response (2), the other two are
                // not sent (3), and only one grade-3 event is raised.
                Assert.Equal(3, OffLineIO.Config(0, "87017", appPath, "refused.ini", 1, ref cmdCount, ref cmdStatus));
                Assert.Equal(new short[] { 2, 3, 3 }, cmdStatus.Take(cmdCount));
                Assert.Equal(new[] { 3 }, grades);

                Assert.Equal(4, OffLineIO.Config(0, "87017", appPath, "missing.ini", 0, ref cmdCount, ref cmdStatus));
            }
            finally
            {
                EventCenter.doConfigEvent -= handler;
            }
        }

        [Fact]
        public void SaveEventWritesTheLinesToTheDaysLog()
        {
            WritePac("Platform=1", "Debug=1", "Port=0", "Slots=8");
            // Deleting Log first means the day's file holds only this test's two lines.
            if (Directory.Exists(logPath))
                Directory.Delete(logPath, true);
            frm_AutoConfig form = ShowForm();
            try
            {
                ClickSaveEvent(form, "first line", "second line");
                string[] lines = File.ReadAllLines(Path.Combine(logPath, DateTime.Now.ToString("yyyyMMdd") + ".log"));
                Assert.Equal(2, lines.Length);
                // Each entry is "HH:mm:ss " followed by the message, hence EndsWith with a leading
                // space.
                Assert.EndsWith(" first line", lines[0]);
                Assert.EndsWith(" second line", lines[1]);
                Assert.Equal("Save Event Log OK", Find(form, "statusBar").Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void SaveEventRaisesTheExceptionWhenLogIsNoFolder()
        {
            WritePac("Platform=1", "Debug=1", "Port=0", "Slots=8");
            if (Directory.Exists(logPath))
                Directory.Delete(logPath, true);
            // A file named Log blocks the folder from being created, and finally deletes it so
            // later tests can log.
            File.WriteAllText(logPath, "");
            string raised = null;
            EventCenter.ExceptionHandler handler = (source, msg) => raised = msg;
            EventCenter.ExceptionEvent += handler;
            frm_AutoConfig form = ShowForm();
            try
            {
                ClickSaveEvent(form, "a line");
                Assert.Equal("Exception at SaveEventMessage", raised);
            }
            finally
            {
                form.Close();
                EventCenter.ExceptionEvent -= handler;
                File.Delete(logPath);
            }
        }
    }
}
