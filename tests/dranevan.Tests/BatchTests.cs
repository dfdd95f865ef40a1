/*
 * Drives the batch buttons of the main window against seeded verify rows and a platform reachable
 * over HTTP. Each test resets the database, seeds cards under a batch name unique to the run, and
 * can set the cards' platform state first through PlatformState. It then opens the window through
 * OpenFromMain and runs its worker with RunWorker. Finally it checks the stored status codes, the
 * result text and the last platform log line that names the batch. WithPlatformAnsweringFalse
 * points the program's service address setting at a local listener that always answers false, and
 * restores the setting afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace dranevan.Tests
{
    /// <summary>Card batches from the main window's batch part: activate, close pickup, details.</summary>
    public class BatchTests
    {
        // The platform keeps each card's state between runs: every run uses new card numbers.
        static readonly string Run1 = DateTime.Now.ToString("MMddHHmmss");

        /// <summary>
        /// Inserts one verify row per card with company '1001', dealer 'jxs01', the given batch and
        /// action status, and returns the same array so callers can index the cards; an empty card
        /// list inserts nothing.
        /// </summary>
        static string[] Seed(string pici, int status, params string[] cards)
        {
            foreach (string c in cards)
            {
                // The row is stamped with the current time; the details export reads it back as
                // its fifth column, which the CSV check treats as a wildcard.
                Db.Exec("insert into verify(verify_barcode,recin_companyid,verify_date,verify_jxs_id,verify_type,verify_pici,verify_action_status) values(@p0,'1001',@p1,'jxs01','中秋礼券',@p2,@p3)",
                    c, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), pici, status);
            }
            return cards;
        }

        /// <summary>
        /// Card("A1") is "A1" followed by the ten-digit run stamp, so names from different runs
        /// differ.
        /// </summary>
        static string Card(string name) { return name + Run1; }

        /// <summary>Puts a card in a state at the platform (action "1" activated, "0" closed), as an earlier run would have.</summary>
        static void PlatformState(string action, params string[] cards)
        {
            // Builds fourteen fields joined by col_seprater. The cards share the ninth field, each
            // one followed by sms_col_seprater, and the fourth field carries the requested action.
            string s = ForSetting.col_seprater, outParam = "";
            string p = "abcd" + s + "jordan" + s + "lee" + s + action + s + "jxs01" + s + "中秋礼券" + s + "earlier" + s + "1001" + s
                + string.Concat(cards.Select(c => c + ForSetting.sms_col_seprater)) + s + "0" + s + "2030-1-1" + s + "0" + s + "" + s + "";
            // The payload goes through the same EncodeString the program uses, and the Assert
            // makes seeding fail at once when the call returns false.
            Assert.True(new zentelix.mfc().J85X(ForSetting.EncodeString("*=xU", p), ref outParam));
        }

        /// <summary>
        /// Returns the platform's whole log as text; callers split it on newlines and filter by
        /// batch name, so the last matching line is the latest call for that batch.
        /// </summary>
        static string PlatformLog()
        {
            // UTF-8 decoding keeps the Chinese card type in the log lines comparable with the
            // seeded values.
            using (var wc = new WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                return wc.DownloadString("http://127.0.0.1:18081/control/log");
            }
        }

        /// <summary>Opens the main window, picks the batch and clicks one of its batch buttons; returns the window opened.</summary>
        static T OpenFromMain<T>(string button, string pici, Action<MainForm> options = null) where T : Form
        {
            // A new main window is shown on every call; each test's Ui.CloseAll closes it again.
            var main = new MainForm();
            main.Show();
            // The batch is picked before options run, so options can set checkboxes and dates on
            // the main window that the batch window reads when it opens.
            Ui.Field<ComboBox>(main, "cbPici").SelectedItem = pici;
            if (options != null) options(main);
            // Single() requires the main window to hold exactly one GroupBox, the one with the
            // batch buttons.
            GroupBox gb = main.Controls.OfType<GroupBox>().Single();
            Ui.Run(() => gb.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick());
            // Last() takes the most recently opened window of type T, which is the one this click
            // opened.
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>Clicks the shown window's run button, answers OK and waits for its worker thread.</summary>
        static System.Collections.Generic.List<string> RunWorker(Form f, string handler)
        {
            // Every message box is answered OK, and the texts it returns are asserted as the
            // confirmation question followed by the completion message.
            return Ui.Run(() =>
            {
                Ui.Click(f, handler);
                // The thread field is read only after the click because the handler starts it.
                // Messages are pumped every 50 ms so the worker's UI updates can run, until the
                // thread ends.
                var t = Ui.Field<Thread>(f, "action_thread");
                while (t.IsAlive) Ui.Pump(50);
            }, DialogResult.OK);
        }

        /// <summary>Runs act while the program's platform address answers every call with false.</summary>
        static T WithPlatformAnsweringFalse<T>(Func<T> act)
        {
            // Settings.Default is reached by reflection from the program's assembly by type name.
            var settings = (System.Configuration.SettingsBase)typeof(Program).Assembly.GetType("dranevan.Properties.Settings").GetProperty("Default").GetValue(null);
            // The current address is kept so the finally block can restore it.
            object url = settings["dranevan_zentelix_mfc"];
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18099/");
            // The listener is running before the setting is switched, so the first call already
            // finds it.
            listener.Start();
            // A background thread answers requests one by one and does not keep the process alive
            // after the test.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var ctx = listener.GetContext();
                        // The request body is read and discarded; the answer is the same whatever
                        // was asked.
                        new StreamReader(ctx.Request.InputStream).ReadToEnd();
                        // A SOAP envelope whose J85XResult is false.
                        byte[] b = System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                            + "<soap:Body><J85XResponse xmlns=\"http://tempuri.org/\"><J85XResult>false</J85XResult><s2 /></J85XResponse></soap:Body></soap:Envelope>");
                        ctx.Response.ContentType = "text/xml; charset=utf-8";
                        ctx.Response.OutputStream.Write(b, 0, b.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { }   // the listener is closed
            }) { IsBackground = true }.Start();
            // From here on, every platform call the program makes goes to the local listener.
            settings["dranevan_zentelix_mfc"] = "http://127.0.0.1:18099/mfc.asmx";
            try
            {
                return act();
            }
            finally
            {
                // Restored even when act throws. Closing the listener makes GetContext throw, and
                // the catch then ends the thread.
                settings["dranevan_zentelix_mfc"] = url;
                listener.Close();
            }
        }

        static int Status(string card)
        {
            return Convert.ToInt32(Db.Scalar("select verify_action_status from verify where verify_barcode=@p0", card));
        }

        /// <summary>
        /// Three cards start unactivated; cards 1 and 2 are already activated at the platform, so
        /// the run must mark them refused (-1) while card 0 becomes 1, and it stores the validity
        /// options on the rows.
        /// </summary>
        [Fact]
        public void Activate_sets_status_1_and_refused_cards_minus_1_with_the_validity_options()
        {
            Db.Reset();
            string pici = "P-A" + Run1;
            var cards = Seed(pici, 0, Card("A1"), Card("A2"), Card("A3"));
            PlatformState("1", cards[1], cards[2]);

            // The validity end date and month range are set on the main window before the click;
            // the asserts below find them on the stored row.
            var f = OpenFromMain<actionForm>("批量激活", pici, m =>
            {
                Ui.Field<CheckBox>(m, "cbYxq").Checked = true;
                Ui.Field<DateTimePicker>(m, "dtpEndDate").Value = new DateTime(2030, 10, 31);
                Ui.Field<CheckBox>(m, "cbDateZone").Checked = true;
                Ui.Field<DateTimePicker>(m, "dtpFromMonth").Value = new DateTime(2030, 9, 1);
                Ui.Field<DateTimePicker>(m, "dtpToMonth").Value = new DateTime(2030, 10, 1);
            });
            // The batch window lists the batch's cards as soon as it opens, before any run.
            Assert.Contains(cards[2], Ui.Field<TextBox>(f, "txtResult").Text);
            var texts = RunWorker(f, "btnRun_Click_1");

            Assert.Equal(new[] { "是否要批量激活？", "您好，本次批量激活完成！" }, texts);
            Assert.Equal(new[] { 1, -1, -1 }, cards.Select(Status).ToArray());
            var row = Db.Query("select * from verify where verify_barcode=@p0", cards[0]).Rows[0];
            Assert.Equal(1, Convert.ToInt32(row["verify_is_define_end_date"]));
            Assert.Equal(new DateTime(2030, 10, 31), Convert.ToDateTime(row["verify_define_end_date"]));
            Assert.Equal(1, Convert.ToInt32(row["verify_is_define_datezone"]));
            // Months are stored as year-month strings, so 2030-09-01 becomes "2030-09".
            Assert.Equal("2030-09", row["verify_is_from_month"]);
            Assert.Equal("2030-10", row["verify_is_to_month"]);
            // The activated list names all three cards, and the failed list that follows names the
            // two refused ones.
            Assert.Equal("激活的卡号：\r\n" + string.Concat(cards.Select(c => c + "\r\n")) + "\r\n激活失败的卡号：\r\n" + cards[1] + "\r\n" + cards[2] + "\r\n",
                Ui.Field<TextBox>(f, "txt_action_result").Text);
            string call = PlatformLog().Split('\n').Last(l => l.Contains(pici));
            Assert.Contains("\"action\":\"activated\"", call);
            Assert.Contains("\"refused\":[\"" + cards[1] + "\",\"" + cards[2] + "\"]", call);
            // The end date is sent in the current culture's short date format.
            Assert.Contains("\"end_date\":\"" + new DateTime(2030, 10, 31).ToShortDateString() + "\"", call);
            Ui.CloseAll();
        }

        /// <summary>
        /// Both cards start activated (1); card 0 is already closed at the platform, so it ends
        /// refused at -2 while card 1 ends closed at 2.
        /// </summary>
        [Fact]
        public void Close_pickup_sets_status_2_and_refused_cards_minus_2()
        {
            Db.Reset();
            string pici = "P-C" + Run1;
            var cards = Seed(pici, 1, Card("C1"), Card("C2"));
            PlatformState("0", cards[0]);

            var f = OpenFromMain<ReAction>("批量关闭提货", pici);
            var texts = RunWorker(f, "btnRun_Click");

            Assert.Equal(new[] { "是否要批量关闭提货？", "您好，本次批量关闭提货完成！" }, texts);
            Assert.Equal(new[] { -2, 2 }, cards.Select(Status).ToArray());
            Assert.Contains("关闭提货失败的卡号：\r\n" + cards[0], Ui.Field<TextBox>(f, "txt_action_result").Text);
            string call = PlatformLog().Split('\n').Last(l => l.Contains(pici));
            Assert.Contains("\"action\":\"closed\"", call);
            Assert.Contains("\"refused\":[\"" + cards[0] + "\"]", call);
            Ui.CloseAll();
        }

        /// <summary>
        /// 51 cards go out in two calls. Counting "_()_" separators per logged call gives 50 and 1,
        /// and since the platform refuses every card, the one card in the second call is marked -1
        /// as well.
        /// </summary>
        [Fact]
        public void Activate_sends_cards_in_chunks_of_50_and_marks_the_refused_cards_of_every_chunk()
        {
            Db.Reset();
            string pici = "P-M" + Run1;
            // The D2 format gives names M00- to M50-, so no card name contains another as a
            // prefix.
            var cards = Seed(pici, 0, Enumerable.Range(0, 51).Select(i => Card("M" + i.ToString("D2") + "-")).ToArray());
            PlatformState("1", cards);

            var f = OpenFromMain<actionForm>("批量激活", pici);
            RunWorker(f, "btnRun_Click_1");

            var calls = PlatformLog().Split('\n').Where(l => l.Contains(pici)).ToList();
            Assert.Equal(new[] { 50, 1 }, calls.Select(l => l.Split(new[] { "_()_" }, StringSplitOptions.None).Length - 1).ToArray());
            Assert.All(cards, c => Assert.Equal(-1, Status(c)));
            Ui.CloseAll();
        }

        /// <summary>
        /// Only card 0, in the first chunk of 50, is refused, and the second call refuses none. The
        /// result text must still end with card 0, so the failed list is collected across chunks
        /// rather than replaced by the last one.
        /// </summary>
        [Fact]
        public void Close_pickup_keeps_showing_the_refused_cards_of_an_earlier_chunk()
        {
            Db.Reset();
            string pici = "P-K" + Run1;
            var cards = Seed(pici, 1, Enumerable.Range(0, 51).Select(i => Card("K" + i.ToString("D2") + "-")).ToArray());
            PlatformState("0", cards[0]);

            var f = OpenFromMain<ReAction>("批量关闭提货", pici);
            RunWorker(f, "btnRun_Click");

            var calls = PlatformLog().Split('\n').Where(l => l.Contains(pici)).ToList();
            Assert.Contains("\"refused\":[\"" + cards[0] + "\"]", calls[0]);
            Assert.Contains("\"refused\":[]", calls[1]);
            Assert.EndsWith("\r\n关闭提货失败的卡号：\r\n" + cards[0] + "\r\n", Ui.Field<TextBox>(f, "txt_action_result").Text);
            Ui.CloseAll();
        }

        /// <summary>
        /// A false answer leaves every status where it was. The completion message still shows, and
        /// all cards are listed as failed, first for activation and then for close pickup.
        /// </summary>
        [Fact]
        public void Activate_and_close_pickup_keep_the_cards_and_list_them_as_failed_when_the_platform_answers_false()
        {
            Db.Reset();
            string pici = "P-F" + Run1;
            var cards = Seed(pici, 0, Card("F1"), Card("F2"));

            var f = OpenFromMain<actionForm>("批量激活", pici);
            var texts = WithPlatformAnsweringFalse(() => RunWorker(f, "btnRun_Click_1"));
            Assert.Equal(new[] { "是否要批量激活？", "您好，本次批量激活完成！" }, texts);
            Assert.Equal(new[] { 0, 0 }, cards.Select(Status).ToArray());
            Assert.EndsWith("\r\n激活失败的卡号：\r\n" + cards[0] + "\r\n" + cards[1] + "\r\n", Ui.Field<TextBox>(f, "txt_action_result").Text);
            Ui.CloseAll();

            // All rows are moved to activated so that close pickup has cards to act on.
            Db.Exec("update verify set verify_action_status=1");
            var g = OpenFromMain<ReAction>("批量关闭提货", pici);
            texts = WithPlatformAnsweringFalse(() => RunWorker(g, "btnRun_Click"));
            Assert.Equal(new[] { "是否要批量关闭提货？", "您好，本次批量关闭提货完成！" }, texts);
            Assert.Equal(new[] { 1, 1 }, cards.Select(Status).ToArray());
            Assert.EndsWith("\r\n关闭提货失败的卡号：\r\n" + cards[0] + "\r\n" + cards[1] + "\r\n", Ui.Field<TextBox>(g, "txt_action_result").Text);
            Ui.CloseAll();
        }

        [Fact]
        public void Details_list_the_batch_cards_with_states_export_csv_and_delete_unactivated_cards()
        {
            Db.Reset();
            string pici = "P-D" + Run1;
            // Fixed card names are enough here because details never calls the platform; X0
            // belongs to another batch and must not appear.
            Seed(pici, 0, "D0");
            Seed(pici, 1, "D1");
            Seed(pici, -1, "D2");
            Seed("other", 0, "X0");

            var f = OpenFromMain<ShowDetails>("批次详情", pici);
            var lv = Ui.Field<ListView>(f, "lvLq");
            // Sub-item 1 holds the card and sub-item 2 its state text, so 0, 1 and -1 are shown as
            // three different labels.
            var shown = lv.Items.Cast<ListViewItem>().ToDictionary(i => i.SubItems[1].Text, i => i.SubItems[2].Text);
            Assert.Equal(3, shown.Count);
            Assert.Equal("未激活", shown["D0"]);
            Assert.Equal("已激活", shown["D1"]);
            Assert.Equal("激活失败", shown["D2"]);

            // A unique temporary file name keeps parallel or repeated runs apart.
            string csv = Path.Combine(Path.GetTempPath(), "details-" + Guid.NewGuid().ToString("N") + ".csv");
            // Ui.FileDialog(csv) answers the save dialog with this path.
            var texts = Ui.Run(() => Ui.Click(f, "btnExport_Click"), null, Ui.FileDialog(csv));
            Assert.Equal(new[] { "结果保存成功！" }, texts);
            // The export is read in the system default code page; with three cards it has no
            // header line.
            var lines = File.ReadAllLines(csv, System.Text.Encoding.Default);
            Assert.Equal(3, lines.Length);
            // Exported again to the same file, replacing it when the dialog asks: the file holds this export only.
            texts = Ui.Run(() => Ui.Click(f, "btnExport_Click"), null, Ui.FileDialog(csv));
            // Only the last text is checked because the replace prompt can add its own entry
            // before it.
            Assert.Equal("结果保存成功！", texts.Last());
            Assert.Equal(lines, File.ReadAllLines(csv, System.Text.Encoding.Default));
            // The expected row ends with card, state, dealer, stamp, batch and type; the stamp is
            // copied from the line itself.
            Assert.Contains(lines, l => l.EndsWith(",D1,已激活,jxs01," + l.Split(',')[4] + "," + pici + ",中秋礼券"));
            File.Delete(csv);

            // Only the unactivated card D0 is selected, so the delete is allowed.
            lv.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "D0").Selected = true;
            texts = Ui.Run(() => Ui.Click(f, "delSelCardToolStripMenuItem_Click"), DialogResult.Yes);
            // The confirmation lists the selected cards, each followed by a line break, and Yes
            // answers it.
            Assert.Equal(new[] { "您要删除的礼券号如下：\r\nD0\r\n" }, texts);
            Assert.Null(Db.Scalar("select verify_barcode from verify where verify_barcode='D0'"));
            // The list drops the deleted row, leaving two.
            Assert.Equal(2, lv.Items.Count);
            Ui.CloseAll();
        }

        /// <summary>
        /// Selecting both rows includes E1 with status 1. The delete is refused with a message, and
        /// both rows stay in the table.
        /// </summary>
        [Fact]
        public void Details_delete_is_refused_when_the_selection_holds_an_activated_card()
        {
            Db.Reset();
            string pici = "P-E" + Run1;
            Seed(pici, 0, "E0");
            Seed(pici, 1, "E1");

            var f = OpenFromMain<ShowDetails>("批次详情", pici);
            foreach (ListViewItem i in Ui.Field<ListView>(f, "lvLq").Items) i.Selected = true;
            var texts = Ui.Run(() => Ui.Click(f, "delSelCardToolStripMenuItem_Click"), DialogResult.Yes);

            Assert.Equal(new[] { "您好，本删除功能只对未激活的礼券有效，您选择的记录中有非未激活状态的！请重新选择！" }, texts);
            Assert.Equal(2L, Convert.ToInt64(Db.Scalar("select count(*) from verify")));
            Ui.CloseAll();
        }
    }
}
