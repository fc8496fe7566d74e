using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("WELDEFEN.Tests.ProgramEndLast", "WELDEFEN.Tests")]

namespace WELDEFEN.Tests
{
    /// <summary>
    /// Drives the forms as a user would: their private controls and handlers, a pumped UI
    /// thread, and modal dialogs answered while they are shown.
    /// </summary>
    public abstract class UiTest : IDisposable
    {
        /// <summary>
        /// Windows that live for the whole run; the others are closed after each test.
        /// </summary>
        protected static readonly List<Form> Kept = new List<Form>();

        protected UiTest()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        public virtual void Dispose()
        {
            LotusAPI.DialogUtils.Answer = null;
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.TopLevel && !Kept.Contains(f)).ToList()) form.Dispose();
        }

        protected static T Get<T>(object obj, string name)
        {
            for (var t = obj.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(obj);
            }
            throw new MissingFieldException(obj.GetType().Name, name);
        }

        protected static object Call(object obj, string name, params object[] args)
        {
            var m = obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            var result = m.Invoke(obj, args);
            if (result is Task task) Run(task);
            return result;
        }

        /// <summary>
        /// Clicks the button with the text among the control's children.
        /// </summary>
        protected static void Click(Control root, string text)
        {
            var button = Find<Button>(root, b => b.Text == text);
            Assert.True(button != null, "no button " + text);
            button.PerformClick();
        }

        protected static T Find<T>(Control root, Func<T, bool> match) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t && match(t)) return t;
                var found = Find(c, match);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Raises a control's event as the control itself does, e.g. "OnDoubleClick".
        /// </summary>
        protected static void Raise(Control control, string onEvent, EventArgs args) =>
            typeof(Control).GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });

        protected static void Wait(Func<bool> done, int timeoutMs = 15000)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.ElapsedMilliseconds > timeoutMs) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        protected static void Run(Task task)
        {
            Wait(() => task.IsCompleted);
            task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Once a form of type T (with the title, when given) is open, e.g. a modal dialog, act on it.
        /// </summary>
        protected static void WhenShown<T>(Action<T> act, string title = null) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && (title == null || f.Text == title));
                if (form == null) return;
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }
    }
}

namespace WELDEFEN.Tests
{
    /// <summary>
    /// Runs the "Program end" collection after all others: ending the program ends the test
    /// thread's message loop.
    /// </summary>
    public class ProgramEndLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections) =>
            testCollections.OrderBy(c => c.DisplayName == "Program end");
    }

    /// <summary>
    /// Runs a class's tests in the order of their names.
    /// </summary>
    public class ByName : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase =>
            testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
    }
}
