/*
 * Drives TinyEngine.ActionParse directly with hand-built step lists and checks what the steps
 * leave behind: files written by command steps, adb lines under ADB_STUB_DIR, keys typed into a
 * NoteTiny, elapsed time, and lines raised through the static Engine.LogChanged event. xUnit
 * builds a new instance for each test, so the constructor subscribes a fresh handler each time.
 * Dispose clears that handler through Ui.CloseAll and resets Engine.end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MouseKeyTiny;
using Tools;
using Xunit;
using Engine = TinyEngine.TinyEngine;
using TinyAction = TinyEngine.TinyAction;

namespace AutoTinyTests
{
    public class EngineTests : IDisposable
    {
        /// <summary>
        /// Filled by the LogChanged handler. The handler can run on the worker threads some tests
        /// start, which is why it takes a lock.
        /// </summary>
        readonly List<string> log = new List<string>();

        public EngineTests()
        {
            Engine.LogChanged += (sender, e) => { lock (log) log.Add(sender.ToString()); };
        }

        public void Dispose()
        {
            // End_StopsAWaitAndTheStepsAfterIt sets this static flag, so it is cleared here before
            // the next test's run.
            Engine.end = false;
            Ui.CloseAll();
        }

        /// <summary>
        /// Sets Loop, the number of passes the engine makes over the step. Loop_RepeatsAStep uses
        /// 3.
        /// </summary>
        static TinyAction Step(string operation, string type, string content, int loop = 1)
        {
            TinyAction step = Ui.Step(operation, type, content);
            step.Loop = loop;
            return step;
        }

        [Fact]
        public void APictureNotOnScreen_IsTriedErrorLoopTimes_ThenTheRunStops()
        {
            File.Delete("after.txt");
            TinyAction click = Step("鼠标", "单击", "NULL");
            click.Pic = Ui.Noise(40, 30, 7);
            // The noise picture is never shown, so every match fails. ErrorLoop 2 sets the number
            // of tries; the lower bound on elapsed time checked below shows those tries took time.
            // The engine then logs 步骤0：未找到图片，执行中止 and drops the remaining steps, so after.txt is
            // never written.
            click.ErrorLoop = 2;
            var watch = Stopwatch.StartNew();
            Engine.ActionParse(new List<TinyAction> { click, Step("命令", "新建文件", "echo x> after.txt") });
            Assert.True(watch.ElapsedMilliseconds >= 1000);
            Assert.Contains("步骤0：未找到图片，执行中止", log);
            Assert.False(File.Exists("after.txt"));
        }

        [Fact]
        public void Loop_RepeatsAStep()
        {
            File.Delete("loop.txt");
            // The >> redirection appends one line per pass, so three passes leave exactly three
            // lines.
            Engine.ActionParse(new List<TinyAction> { Step("命令", "追加", "echo x>> loop.txt", loop: 3) });
            Assert.Equal(3, File.ReadAllLines("loop.txt").Length);
        }

        [Fact]
        public void PhoneSteps_ReachAdb()
        {
            string adbLog = Ui.FreshAdbLog();
            Engine.ActionParse(new List<TinyAction>
            {
                Step("手机", "返回", "shell input keyevent 4"), Step("手机", "字符", "hi"),
                Step("手机", "点击", "100/200"), Step("手机", "滑动", "1/2/3/4")
            });
            // 返回 content passes through unchanged, and 字符 text becomes an ADB_INPUT_TEXT
            // broadcast. Slash-separated numbers become space-separated: 100/200 becomes tap 100
            // 200, and 1/2/3/4 becomes swipe 1 2 3 4.
            Assert.Equal(new[]
            {
                "shell input keyevent 4", "shell am broadcast -a ADB_INPUT_TEXT --es msg hi",
                "shell input tap 100 200", "shell input swipe 1 2 3 4"
            }, File.ReadAllLines(adbLog));
        }

        [Fact]
        public void KeyCombinations_PressTheNamedKeys()
        {
            var note = Ui.Show(new NoteTiny(), new Point(100, 100));
            Ui.ClickAt(note.PointToScreen(new Point(60, 60)));
            Ui.Settle();
            // The engine blocks, so it runs on its own thread while this thread pumps messages for
            // the note. Shift+A types A and the plain B types b, which gives Ab.
            var run = new Thread(() => Engine.ActionParse(new List<TinyAction> { Step("键盘", "模拟", "Shift+A"), Step("键盘", "模拟", "B") }));
            run.Start();
            Ui.Pump(() => !run.IsAlive && note.Controls[0].Text == "Ab");
        }

        [Fact]
        public void End_StopsAWaitAndTheStepsAfterIt()
        {
            File.Delete("after.txt");
            var run = new Thread(() => Engine.ActionParse(new List<TinyAction> { Step("系统", "延迟", "30"), Step("命令", "新建文件", "echo x> after.txt") }));
            run.Start();
            // The 30 delay outlasts this 300 ms sleep, so end is raised mid-wait. The Join within
            // 2 s shows the wait stopped, and the absent after.txt shows the later step never ran.
            Thread.Sleep(300);
            Engine.end = true;
            Assert.True(run.Join(2000));
            Assert.False(File.Exists("after.txt"));
        }

        [Fact]
        public void Timer_WaitsForTheNextTimeOfDay()
        {
            DateTime start = DateTime.Now;
            // Only HH:mm:ss is given, so the target is whole seconds. That is why any wait from 1
            // to 3 s passes.
            Engine.ActionParse(new List<TinyAction> { Step("系统", "定时", start.AddSeconds(2).ToString("HH:mm:ss")) });
            double waited = (DateTime.Now - start).TotalSeconds;
            Assert.InRange(waited, 1, 3);
        }

        [Fact]
        public void AStepThatCannotRun_IsLoggedAndEndsTheRun()
        {
            File.Delete("after.txt");
            // The text abc cannot serve as a delay. The failure is logged with the prefix 步骤0执行失败
            // and ends the whole list.
            Engine.ActionParse(new List<TinyAction> { Step("系统", "延迟", "abc"), Step("命令", "新建文件", "echo x> after.txt") });
            Assert.Contains(log, line => line.StartsWith("步骤0执行失败"));
            Assert.False(File.Exists("after.txt"));
        }
    }
}
