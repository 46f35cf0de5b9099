// Stand-in for the Android device (the host's part): it loads the app, starts its
// [Activity(MainLauncher = true)] activity on its UI thread, prints the screen and takes commands,
// typed or piped: type ID TEXT, click ID, select ID ITEM, tab LABEL, ok, quit.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                Assembly app = Assembly.LoadFrom(args[0]);
                Run(app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true), Console.In, Console.Out);
                return 0;
            }
            catch (Exception e)
            {
                // What the UI thread does not catch stops the app, as on Android.
                Console.WriteLine(e);
                return 1;
            }
        }

        public static void Run(Type activity, TextReader input, TextWriter output)
        {
            Host.UiThread = Thread.CurrentThread;
            Host.Dialog = null;
            while (Host.Posted.TryTake(out _)) { }
            var commands = new BlockingCollection<string>();
            new Thread(() =>
            {
                for (string line; (line = input.ReadLine()) != null;) commands.Add(line);
                commands.CompleteAdding();
            }) { IsBackground = true }.Start();

            Host.Start(activity);
            Print(activity.Assembly, output);
            while (true)
            {
                // Posted work runs first; a command is taken once the queue has been quiet a moment,
                // and none while a progress dialog blocks the screen.
                if (Host.Posted.TryTake(out Action work, 100))
                {
                    work();
                }
                else if (Host.Dialog is ProgressDialog || !commands.TryTake(out string line, 100))
                {
                    // Input that has ended still waits while a ProgressDialog is up, and no
                    // command reaches the app meanwhile, not even one to cancel it. On Android a
                    // dialog can be cancelled with the back key unless the app turns that off.
                    if (commands.IsCompleted && !(Host.Dialog is ProgressDialog)) return;
                    continue;
                }
                else if (line.Trim() == "quit") return;
                else
                {
                    output.WriteLine("> " + line);
                    Execute(activity.Assembly, line.Trim(), output);
                }
                Print(activity.Assembly, output);
            }
        }

        private static void Execute(Assembly app, string line, TextWriter output)
        {
            string[] words = line.Split(new[] { ' ' }, 3);
            View view = words.Length > 1 ? Host.Top.FindViewById<View>(Host.Id(app, words[1])) : null;
            if (Host.Dialog is AlertDialog dialog)
            {
                if (line == "ok") dialog.ClickPositive();
                else output.WriteLine("a dialog is open: ok closes it");
            }
            else if (words[0] == "tab")
            {
                TabHost tabHost = Host.Top.FindViewById<TabHost>(Android.Resource.Id.Tabhost);
                int index = tabHost?.Tabs.FindIndex(t => t.Indicator == line.Substring(4)) ?? -1;
                if (index < 0) output.WriteLine("no such tab");
                else tabHost.CurrentTab = index;
            }
            else if (view == null) output.WriteLine("no such view on screen; commands: type ID TEXT, click ID, select ID ITEM, tab LABEL, ok, quit");
            else if (words[0] == "type" && view is EditText edit) edit.Text = words.Length > 2 ? words[2] : "";
            else if (words[0] == "click" && view is Button button) button.PerformClick();
            else if (words[0] == "select" && view is Spinner spinner && words.Length > 2)
            {
                int position = Enumerable.Range(0, spinner.Adapter.Count).Where(i => spinner.Adapter.GetItem(i).ToString() == words[2]).DefaultIfEmpty(-1).First();
                if (position < 0) output.WriteLine("no such item");
                else spinner.SetSelection(position);
            }
            else output.WriteLine("cannot " + words[0] + " " + words[1]);
        }

        private static void Print(Assembly app, TextWriter output)
        {
            output.WriteLine("=== " + Host.Top.GetType().GetCustomAttribute<ActivityAttribute>().Label + " ===");
            if (Host.Dialog != null)
                output.WriteLine("dialog: " + Host.Dialog.Title + " - " + Host.Dialog.Message + (Host.Dialog is ProgressDialog ? "" : " [" + ((AlertDialog)Host.Dialog).PositiveButton + "]"));
            Print(app, Host.Top.Content, "", output);
        }

        // A view a line, children indented; a horizontal row without id shows on one line, and each
        // row of a list (a LinearLayout with an id) gets a bullet.
        private static void Print(Assembly app, View view, string indent, TextWriter output, bool listed = false)
        {
            if (view is LinearLayout row && row.Orientation == Orientation.Horizontal && view.Id == -1)
            {
                output.WriteLine(indent + Inline(row));
                return;
            }
            string line = ((listed && view is ViewGroup ? "-" : Host.IdName(app, view.Id)) + " " + Describe(view)).Trim();
            if (line != "") output.WriteLine(indent + line);
            if (view is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++) Print(app, group.GetChildAt(i), line == "" ? indent : indent + "  ", output, view is LinearLayout && view.Id != -1);
        }

        private static string Inline(View view)
        {
            if (!(view is ViewGroup group)) return Describe(view);
            string separator = view is LinearLayout row && row.Orientation == Orientation.Horizontal ? " | " : " ";
            return string.Join(separator, Enumerable.Range(0, group.ChildCount).Select(i => Inline(group.GetChildAt(i))));
        }

        private static string Describe(View view)
        {
            string text =
                view is ToggleButton toggle ? (toggle.Checked ? "[x]" : "[ ]") :
                view is Button button ? "[" + button.Text + "]" :
                view is EditText edit ? "\"" + (edit.IsPassword ? new string('*', edit.Text.Length) : edit.Text) + "\" (" + edit.Hint + ")" :
                view is TextView textView ? "\"" + textView.Text + "\"" :
                view is Spinner spinner ? "<" + spinner.SelectedItem + "> of " + string.Join(" | ", Enumerable.Range(0, spinner.Adapter.Count).Select(spinner.Adapter.GetItem)) :
                view is TabHost tabHost ? string.Join(" ", tabHost.Tabs.Select((t, i) => i == tabHost.CurrentTab ? "[" + t.Indicator + "]" : t.Indicator)) : "";
            if (view is TextView colored && colored.TextColor != null) text += " " + colored.TextColor;
            if (view.BackgroundColor != null) text += " background " + view.BackgroundColor;
            return text.Trim();
        }
    }
}
