using galtaVia.Contracts;
using galtaVia.Features.Controls;
using galtaVia.Features.PredictDisease;
using galtaVia.Models;
using galtaVia.Services;
using galtaVia.UIHandler;
using pelnodexModCommon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace galtaVia.Tests
{
    /// <summary>
    /// The jobs as the host calls them, on the services' stand-in and the sample rows.
    /// </summary>
    public class RecommandTests
    {
        /// <summary>
        /// 처방등록 is one of the three screens where Use is true, and 한방 is off, so these calls reach
        /// the service.
        /// </summary>
        static DiseaseRecommander NewRecommander() => new DiseaseRecommander(() => "처방등록", () => false);

        /// <summary>
        /// Single also asserts that only one popup exists, which holds because the recommender
        /// reuses its popup.
        /// </summary>
        static PredictDiseaseView Popup() => Application.OpenForms.OfType<PredictDiseaseView>().Single();

        static IEnumerable<Control> Rows(Form popup) => popup.Controls.Find("flpRows", true)[0].Controls.Cast<Control>();

        /// <summary>
        /// Headers have no Tag, so the as cast gives null and they never match a code.
        /// </summary>
        static IEnumerable<Control> Rows(Form popup, string code) => Rows(popup).Where(x => (x.Tag as UpDownData)?.Text == code);

        // A drug's name for each group, then "code name probability" for each of its rows.
        static List<string> Lines(Form popup) =>
            Rows(popup).Select(x => x.Tag is UpDownData data ? $"{data.Text} {data.Description} {data.Hint}" : x.Text).ToList();

        static void Click(Control parent, string name) => ((Button)parent.Controls.Find(name, true)[0]).PerformClick();

        [Fact]
        public async Task Use_IsOnOnlyForTheThreeScreens_WithoutHanbang_AndWhenNotSwitchedOff()
        {
            foreach (var screen in new[] { "수납등록", "진료실", "처방등록" })
            {
                Assert.True(new DiseaseRecommander(() => screen, () => false).Use);
            }
            Assert.False(new DiseaseRecommander(() => "접수", () => false).Use);
            // With 한방 checked, Recommand returns NotUse even on a screen where it is otherwise
            // used.
            Assert.Equal(RecommandResult.NotUse, await new DiseaseRecommander(() => "처방등록", () => true).Recommand(["641900140"], null));

            // This static host switch turns the feature off everywhere, so it is reset to false in
            // finally to keep later tests from being switched off.
            modCommon.BaseListR.Ai.사용안함 = true;
            try
            {
                Assert.False(NewRecommander().Use);
            }
            finally
            {
                modCommon.BaseListR.Ai.사용안함 = false;
            }
        }

        [Fact]
        public Task Recommand_ShowsAGroupPerDrug_WithTheProbabilitiesAndNames() => Ui.Run(async () =>
        {
            using (var recommander = NewRecommander())
            {
                Assert.Equal(RecommandResult.Success, await recommander.Recommand(["641900140", "670400030"], null));

                Assert.True(Popup().Visible);
                Assert.Equal(new[]
                {
                    "가스모틴정5밀리그램", "K297 상세불명의 위염 50%", "K219 식도염을 동반하지 않은 위-식도역류병 30%", "K30 기능성 소화불량 20%",
                    "무코스타정100밀리그램", "K297 상세불명의 위염 67%", "K259 위궤양 33%",
                }, Lines(Popup()));
            }
        });

        [Fact]
        public Task Recommand_KeepsTenDiseasesForOneDrug_AndFiveForEachOfSeveral() => Ui.Run(async () =>
        {
            using (var recommander = NewRecommander())
            {
                await recommander.Recommand(["645700440"], null);
                Assert.Equal(10, Rows(Popup()).Count(x => x.Tag != null));

                await recommander.Recommand(["645700440", "644900310"], null);
                // With two drugs, each keeps at most five rows; 644900310 has only three diseases
                // in the counts, hence 5 + 3.
                Assert.Equal(5 + 3, Rows(Popup()).Count(x => x.Tag != null));
            }
        });

        [Fact]
        public Task Recommand_WithNothingPredicted_GivesNoResult_AndNoPopup() => Ui.Run(async () =>
        {
            using (var recommander = NewRecommander())
            {
                // An unknown code and an empty list both give NoResult, and no popup is created at
                // all.
                Assert.Equal(RecommandResult.NoResult, await recommander.Recommand(["000000000"], null));
                Assert.Equal(RecommandResult.NoResult, await recommander.Recommand([], null));
                Assert.Empty(Application.OpenForms.OfType<PredictDiseaseView>());
            }
        });

        [Fact]
        public async Task Recommand_WhenTheServiceFails_GivesFailAndLogs_OrTlsFail()
        {
            var baseUrl = Environment.GetEnvironmentVariable("RESTAPI_BASE_URL");
            var stderr = Console.Error;
            var log = new StringWriter();
            Console.SetError(log);
            try
            {
                // Nothing listens on port 1, so the request fails, the result is Fail and the
                // exception is logged to the captured Console.Error.
                Environment.SetEnvironmentVariable("RESTAPI_BASE_URL", "http://127.0.0.1:1");
                Assert.Equal(RecommandResult.Fail, await NewRecommander().Recommand(["641900140"], null));
                Assert.Contains("HttpRequestException", log.ToString());

                Environment.SetEnvironmentVariable("RESTAPI_BASE_URL", baseUrl.Replace("http:", "https:"));
                Assert.Equal(RecommandResult.TLSFail, await NewRecommander().Recommand(["641900140"], null));
            }
            finally
            {
                // Restored whatever the outcome, since every later test posts through this
                // variable.
                Environment.SetEnvironmentVariable("RESTAPI_BASE_URL", baseUrl);
                Console.SetError(stderr);
            }
        }

        [Fact]
        public async Task GetPredictDiseaseCounts_GivesEachDiseaseWithItsCountAndName()
        {
            var counts = await Bootstrapper.GetRequiredService<IPredictService>().GetPredictDiseaseCounts("641900140");

            Assert.Equal(new[] { "K297 상세불명의 위염 5", "K219 식도염을 동반하지 않은 위-식도역류병 3", "K30 기능성 소화불량 2" },
                counts.Select(x => $"{x.Disease} {x.DiseaseName} {x.Count}"));
        }

        [Fact]
        public Task Send_GivesTheCheckedRows_OncePerDiseaseCode() => Ui.Run(async () =>
        {
            List<SendItem> sent = null;
            using (var recommander = NewRecommander())
            {
                await recommander.Recommand(["644900310", "645700440"], items => sent = items);
                var popup = Popup();
                // J00 and J029 may appear in both drugs' groups; every matching row is checked,
                // yet each code is sent only once.
                foreach (var row in Rows(popup, "J00").Concat(Rows(popup, "J029")))
                {
                    ((CheckBox)row.Controls[0]).Checked = true;
                }
                Click(popup, "btnSend");

                Assert.Equal(new[] { "J00 급성 비인두염[감기]", "J029 상세불명의 급성 인두염" }, sent.Select(x => $"{x.Code} {x.Name}"));
                Assert.False(popup.Visible);
            }
        });

        [Fact]
        public Task Hiding_StoresSentRowsAndVotes_UnlessClickUtil_ThenRunsOnClose() => Ui.Run(async () =>
        {
            var service = Bootstrapper.GetRequiredService<IPredictService>();
            async Task<Dictionary<string, int>> Counts() => (await service.GetPredictDiseaseCounts("644900310")).ToDictionary(x => x.Disease, x => x.Count);
            var handler = Bootstrapper.GetRequiredService<IFormHandler>();
            var closed = new TaskCompletionSource<bool>();
            var args = new PredictDiseaseArgs { YCodes = ["644900310"], OnClose = () => closed.SetResult(true) };
            var before = await Counts();
            try
            {
                // OnClose is awaited before the counts are read, since the test relies on it
                // running after the sent rows and votes are stored.
                await handler.PopupPredictDisease(args, CancellationToken.None);
                ((CheckBox)Rows(Popup(), "J00").Single().Controls[0]).Checked = true;
                ((Button)Rows(Popup(), "R509").Single().Controls[2]).PerformClick();
                ((Button)Rows(Popup(), "J029").Single().Controls[3]).PerformClick();
                Click(Popup(), "btnSend");
                await closed.Task;

                var after = await Counts();
                // J00 was checked and sent, so it gains one; R509 was voted up with Controls[2],
                // so it gains one; J029 was voted down with Controls[3], so it loses one.
                Assert.Equal(new[] { before["J00"] + 1, before["J029"] - 1, before["R509"] + 1 }, new[] { after["J00"], after["J029"], after["R509"] });

                // With another clinic code in WKSREC[1], an up vote followed by Close leaves the
                // counts as they were.
                modCommon.WKSREC[1].Yoyangno = "99999999";
                closed = new TaskCompletionSource<bool>();
                await handler.PopupPredictDisease(args, CancellationToken.None);
                ((Button)Rows(Popup(), "R509").Single().Controls[2]).PerformClick();
                Click(Popup(), "btnClose");
                await closed.Task;
                Assert.Equal(after, await Counts());
            }
            finally
            {
                modCommon.WKSREC[1].Yoyangno = "12345678";
                handler.Dispose();
            }
        });

        [Fact]
        public Task Popup_FadesIn_WaitsWhileTheMouseIsOver_ClosesAfterTheCountdown_AndIsReused() => Ui.Run(async () =>
        {
            using (var recommander = NewRecommander())
            {
                await recommander.Recommand(["641900140"], null);
                var popup = Popup();
                // Opacity is below 1 right after showing because the popup fades in.
                Assert.True(popup.Opacity < 1);

                // The test moves the real cursor, so it needs an interactive desktop; while the
                // cursor is over the popup, the countdown stays paused for the whole 8 seconds.
                Cursor.Position = new Point(popup.Left + 50, popup.Top + 50);
                await Task.Delay(8000);
                Assert.True(popup.Visible);
                Assert.Equal(1, popup.Opacity);

                Cursor.Position = new Point(popup.Left - 50, popup.Top - 50);
                await Task.Delay(8000);
                // Once the cursor is off the popup, the countdown resumes and hides it within 8
                // seconds.
                Assert.False(popup.Visible);

                await recommander.Recommand(["641900140", "670400030"], null);
                // The next call shows the same form instance again.
                Assert.Same(popup, Popup());
                Assert.True(popup.Visible);
                recommander.HideForm();
                Assert.False(popup.Visible);

                recommander.Dispose();
                Assert.True(popup.IsDisposed);
                // HideForm after Dispose must not throw.
                recommander.HideForm();
            }
        });

        [Fact]
        public Task Recommand_CancelsThePendingCall() => Ui.Run(async () =>
        {
            using (var recommander = NewRecommander())
            {
                var first = recommander.Recommand(["641900140"], null);
                // A second call made before the first ends cancels the first, and the popup shows
                // the second call's drug.
                var second = recommander.Recommand(["670400030"], null);

                Assert.Equal(RecommandResult.Cancel, await first);
                Assert.Equal(RecommandResult.Success, await second);
                Assert.Equal("무코스타정100밀리그램", Lines(Popup())[0]);

                // Hiding runs an earlier call's close callback, which leaves the pending call cancellable.
                var third = recommander.Recommand(["641900140"], null);
                recommander.HideForm();
                var fourth = recommander.Recommand(["670400030"], null);
                Assert.Equal(RecommandResult.Cancel, await third);
                Assert.Equal(RecommandResult.Success, await fourth);
            }
        });

        [Fact]
        public Task Layout_IsSaved_Restored_BroughtBackOnScreen_AndCleared() => Ui.Run(async () =>
        {
            var area = Screen.PrimaryScreen.WorkingArea;
            using (var recommander = NewRecommander())
            {
                async Task<PredictDiseaseView> ShowAgain()
                {
                    // The popup is hidden first so that Recommand shows it anew and applies the
                    // stored layout.
                    recommander.HideForm();
                    await recommander.Recommand(["641900140"], null);
                    return Popup();
                }

                var popup = await ShowAgain();
                popup.Bounds = new Rectangle(100, 150, 400, 300);
                Click(popup, "btnSaveLayout");
                // Moved after saving, so the next showing proves that the bounds come from the
                // setting.
                popup.Location = Point.Empty;
                Assert.Equal(new Rectangle(100, 150, 400, 300), (await ShowAgain()).Bounds);

                popup.Location = new Point(area.Right - 50, area.Bottom - 50);
                Click(popup, "btnSaveLayout");
                // Saved partly off the working area, the popup comes back shifted so its right and
                // bottom edges meet the area's: right − 50 becomes right − 400 for a width of 400.
                Assert.Equal(new Rectangle(area.Right - 400, area.Bottom - 300, 400, 300), (await ShowAgain()).Bounds);

                Click(popup, "btnClearLayout");
                // With the setting cleared, the popup takes a default of 530 by 220 at the working
                // area's bottom-right corner.
                Assert.Equal(new Rectangle(area.Right - 530, area.Bottom - 220, 530, 220), (await ShowAgain()).Bounds);
            }
        });

        [Fact]
        public Task NoAutoPopupCheckBox_StoresTheSetting_AndShowsTheMessage() => Ui.Run(async () =>
        {
            using (var settings = new SettingControl())
            {
                var shown = false;
                // Setting Checked runs synchronously, so this timer can only tick while the
                // message is up, inside its message loop; it closes every open form other than a
                // popup and records that one appeared.
                var timer = new System.Windows.Forms.Timer { Interval = 500, Enabled = true };
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(x => !(x is PredictDiseaseView)).ToList())
                    {
                        shown = true;
                        box.Close();
                    }
                };
                var check = (CheckBox)settings.Controls.Find("chkNoAutoPopup상병추천", true)[0];

                check.Checked = true;
                timer.Dispose();
                Assert.True(SettingsBool.AI_NoAutoPopup_상병추천);
                Assert.True(shown);

                check.Checked = false;
                // The timer is already disposed, so unchecking is expected to show no message that
                // waits.
                Assert.False(SettingsBool.AI_NoAutoPopup_상병추천);
            }
            await Task.Yield();
        });

        [Fact]
        public Task CreatePredictDiseaseView_GivesAHiddenPopupJoinedToItsPresenter() => Ui.Run(async () =>
        {
            List<SendItem> sent = null;
            var closed = false;
            // Empty YCodes give a view with no rows, so sending passes an empty list.
            var args = new PredictDiseaseArgs { YCodes = [], OnSend = x => sent = x, OnClose = () => closed = true };
            using (var view = (PredictDiseaseView)Bootstrapper.GetRequiredService<IFormHandler>().CreatePredictDiseaseView(args))
            {
                Assert.False(view.Visible);
                // The view starts hidden; Show(1) marks it shown, so the hide that follows the
                // send goes through and OnClose runs.
                view.Show(1);
                Click(view, "btnSend");
                Assert.Empty(sent);
                Assert.True(closed);
            }
            await Task.Yield();
        });
    }
}
