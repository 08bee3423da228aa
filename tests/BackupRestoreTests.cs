/*
 * Runs the backup and restore views end to end. The helpers put jobs into the power source through
 * a DeviceNetManager, open a sub-view of view_BackupRestore with one of its buttons, and pick a
 * file in that sub-view's dialog. The tests then check the XML written, the jobs left and the
 * messages shown. Job, Read and Used read results from _hashMemoryChannel, which the
 * GetMemoryChannel call just before them fills.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.Base;
using DRAVEVIO.Robotics.AW.PowerSources.RPC.BackupRestore;
using DRAVEVIO.Robotics.Controllers;
using DRAVEVIO.Robotics.Tps.Windows.Forms;
using Xunit;

namespace RPC.Tests
{
    public class BackupRestoreTests : ViewTest
    {
        private readonly DeviceNetManager _deviceNetManager;

        public BackupRestoreTests()
        {
            _deviceNetManager = new DeviceNetManager();
        }

        /// <summary>
        /// Each call shows a new view_BackupRestore, clicks the named button and pumps so the
        /// click's work runs. It then returns the sub-view stored in the named field, so two
        /// Restore calls in one test open two views.
        /// </summary>
        private T Open<T>(string button, string view) where T : Form
        {
            var backupRestore = Show(new view_BackupRestore());
            Field<DRAVEVIO.Robotics.Tps.Windows.Forms.Button>(backupRestore, button).PerformClick();
            Pump();
            return Field<T>(backupRestore, view);
        }

        /// <summary>Picks a file in the view's save or open dialog and returns the file box.</summary>
        private static DataEditor Browse(Form view, string dialog, string file)
        {
            // The file is typed into the dialog's one TextBox (Single throws on none or several)
            // before OK. de_filename is returned so callers can check how the pick is shown:
            // "/hd0a/b.xml" should come back as "ctrl:/hd0a/b.xml".
            Field<DRAVEVIO.Robotics.Tps.Windows.Forms.Button>(view, "btn_fileBrowse").PerformClick();
            Pump();
            var browser = Field<GTPUFileDialog>(view, dialog);
            browser.Controls.OfType<System.Windows.Forms.TextBox>().Single().Text = file;
            Choose(browser, "OK");
            return Field<DataEditor>(view, "de_filename");
        }

        private void Job(byte number, string key, string value)
        {
            // The job is created, then read into _hashMemoryChannel, so the save sends the job's
            // read parameters with just this key changed; a save answers "true" on success and
            // error text otherwise.
            _deviceNetManager.NewMemoryChannel(number);
            _deviceNetManager.GetMemoryChannel(number);
            Hashtable job = _deviceNetManager._hashMemoryChannel;
            job[key] = value;
            Assert.Equal("true", _deviceNetManager.SaveMemoryChannel(number, job));
        }

        private string Read(byte number, string key)
        {
            _deviceNetManager.GetMemoryChannel(number);
            return _deviceNetManager._hashMemoryChannel[key].ToString();
        }

        private string Used()
        {
            // The answer has one character per job number, with '1' where a job exists; jobs 1 and
            // 2 give "1,2", and no job gives "".
            string used = _deviceNetManager.GetAvailableMemoryChannels();
            return string.Join(",", Enumerable.Range(0, used.Length).Where(i => used[i] == '1'));
        }

        private void Restore(string file, string xml)
        {
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(Disk, "hd0a")).FullName, file), xml);
            var restore = Open<view_Restore>("btnRestore", "_viewRestore");
            Assert.Equal("ctrl:/hd0a/" + file, Browse(restore, "gtpuOpenFileDialog1", "/hd0a/" + file).Text);
            Click(restore, "menu_restore");
            Choose(MessageBox(Text("RPC_MSG_JM_RESTORECONFIRM")), "Yes");
        }

        [Fact]
        public void BackupWritesEveryJobToTheChosenFileOnTheController()
        {
            Job(1, "Dynamic", "-3");
            Job(2, "UserSetVoltage", "15.5");
            var backup = Open<view_backup>("btnBackup", "_viewBackup");
            // The default name uses today's short date in the current culture, with each '/'
            // turned into '_' so the date adds no folders to the path.
            string date = DateTime.Now.ToShortDateString().Replace('/', '_');
            Assert.Equal("ctrl:/hd0a/HOME/Backup_RPC1_" + date + ".xml", Field<DataEditor>(backup, "de_filename").Text);

            Assert.Equal("ctrl:/hd0a/HOME/b.xml", Browse(backup, "gtpuSaveFileDialog1", "/hd0a/HOME/b.xml").Text);
            Click(backup, "menu_b");

            var file = new XmlDocument();
            file.Load(Path.Combine(Disk, "hd0a", "HOME", "b.xml"));
            // The file must list job 2 before job 1, so this pins the order the view writes jobs
            // in, not just which ones.
            Assert.Equal("2,1", string.Join(",", file.SelectNodes("/BackupPRCMemory/MemoryChannel/@JobNumber").Cast<XmlNode>().Select(n => n.Value)));
            Assert.Equal("-3", file.SelectSingleNode("//MemoryChannel[@JobNumber='1']/Dynamic").InnerText);
            Assert.Equal("15.5", file.SelectSingleNode("//MemoryChannel[@JobNumber='2']/UserSetVoltage").InnerText);
            Assert.Empty(Directory.GetFiles(new Controller().FileSystem.LocalDirectory, "aa.xml"));
            Assert.Equal(100, Field<BarGraph>(backup, "bg_backupprogress").Value);
            Assert.Equal(new[] { Text("RPC_MSG_BR_B_BACKUPSUCCESS") }, Messages());
        }

        [Fact]
        public void RestoreSavesTheFilesJobsAndDeletesTheOthers()
        {
            Job(1, "Dynamic", "0");
            Job(3, "Dynamic", "0");
            _deviceNetManager.GetMemoryChannel(1);
            Hashtable job = _deviceNetManager._hashMemoryChannel;
            // Each key of job 1 as read becomes an element holding its value, with Dynamic set to
            // "5", so the file carries a whole job; the same text serves as jobs 1 and 2.
            string channel = string.Concat(job.Keys.Cast<string>().Select(k => "<" + k + ">" + (k == "Dynamic" ? "5" : job[k]) + "</" + k + ">"));

            Restore("r.xml", "<BackupPRCMemory><MemoryChannel JobNumber=\"1\">" + channel + "</MemoryChannel>"
                + "<MemoryChannel JobNumber=\"2\">" + channel + "</MemoryChannel></BackupPRCMemory>");

            // Job 3 is not in the file, so it is deleted, and job 2 is created, leaving "1,2";
            // Contains lets other messages appear beside the success text.
            Assert.Equal("1,2", Used());
            Assert.Equal("5", Read(1, "Dynamic"));
            Assert.Contains(Text("RPC_MSG_BR_R_RESTORESUCCESS"), Messages());
        }

        [Fact]
        public void RestoreRejectsAFileWithoutBackup()
        {
            Job(1, "Dynamic", "0");

            // A file without a BackupPRCMemory root is rejected and job 1 stays; closing the
            // messages lets the next check see only the second restore's message.
            Restore("bad.xml", "<Jobs/>");

            Assert.Equal(new[] { Text("RPC_MSG_ERRINBACKUPFILE") }, Messages());
            Assert.Equal("1", Used());
            CloseMessages();

            Restore("nojob.xml", "<BackupPRCMemory><MemoryChannel><Dynamic>5</Dynamic></MemoryChannel></BackupPRCMemory>");
            Assert.Equal(new[] { Text("RPC_MSG_ERRINLOADPARA") }, Messages());
        }

        [Fact]
        public void BackupReportsAPowerSourceItCannotReach()
        {
            // With a signal table of only this line, the used channels can't be read, and the
            // backup shows the exception text as its one message.
            UseTable("aoRPC1VolTrim AO RpcArcDN1");
            var backup = Open<view_backup>("btnBackup", "_viewBackup");

            Click(backup, "menu_b");

            Assert.Equal(new[] { "Exception : In Getting used memory channels, Check DeviceNet communication." }, Messages());
        }

        [Fact]
        public void RestoreOfABackupWithoutJobsDeletesEveryJob()
        {
            Job(1, "Dynamic", "0");
            Job(4, "Dynamic", "0");

            // A root with no MemoryChannel reports RPC_MSG_NOMCINBACKUPFILE and still deletes jobs
            // 1 and 4.
            Restore("empty.xml", "<BackupPRCMemory/>");

            Assert.Equal(new[] { Text("RPC_MSG_NOMCINBACKUPFILE") }, Messages());
            Assert.Equal("", Used());
        }
    }
}
