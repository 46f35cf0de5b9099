// Stand-in for Android as Xamarin exposes it (assembly Mono.Android). It holds only the types and
// members that the app calls, each doing what Android does for that call, and Host: the device's
// side of it (the UI thread's queue, the activity and dialog on screen).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android
{
    public class Resource
    {
        public class Id
        {
            public const int Tabcontent = 16908305, Tabhost = 16908306, Tabs = 16908307;
        }

        public class Layout
        {
            public const int SimpleListItem1 = 17367043;
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // An app's ids are final here: no library resources are merged into it.
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Util
{
    // The app names this namespace and calls nothing in it.
    internal class Log
    {
    }
}

namespace Android.OS
{
    /// <summary>
    /// Holds no values, unlike Android's Bundle, which is a key-value map; Activity.Create here
    /// always passes null for it.
    /// </summary>
    public class Bundle
    {
    }
}

namespace Android.Content
{
    public abstract class Context
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000
    }

    public class Intent
    {
        public Intent(Context packageContext, Type type)
        {
            ActivityType = type;
        }

        public Type ActivityType { get; }
        public ActivityFlags Flags { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public static Color Red => new Color(255, 0, 0);
        public static Color Green => new Color(0, 255, 0);
        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);
        public override string ToString() => $"#{R:X2}{G:X2}{B:X2}";
    }
}

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        CenterHorizontal = 1
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public class Display
    {
        /// <summary>
        /// Gives Host.ScreenWidth, which is 480 unless set, rather than the device's measured width
        /// in pixels.
        /// </summary>
        public int Width => Host.ScreenWidth;
    }

    public class View
    {
        public View(Context context)
        {
        }

        public int Id { get; set; } = -1;
        public int MinimumWidth { get; private set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public Color? BackgroundColor { get; private set; }

        public void SetMinimumWidth(int minWidth) => MinimumWidth = minWidth;
        public void SetBackgroundColor(Color color) => BackgroundColor = color;

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        /// <summary>
        /// Android returns null for the no-id value -1, but here FindViewById(-1) returns the first
        /// view that has no id.
        /// </summary>
        public virtual View FindViewById(int id) => Id == id ? this : null;
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => children.Count;
        public View GetChildAt(int index) => children[index];
        public void AddView(View child) => children.Add(child);
        public void RemoveAllViews() => children.Clear();

        public override View FindViewById(int id) =>
            base.FindViewById(id) ?? children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
    }
}

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; } = "";
        public string Hint { get; set; }
        public float TextSize { get; set; } = 14;
        public GravityFlags Gravity { get; set; }
        public Color? TextColor { get; private set; }

        public void SetTextColor(Color color) => TextColor = color;
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        // android:inputType="textPassword": the screen shows a dot for each character.
        public bool IsPassword { get; set; }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public event EventHandler Click;

        /// <summary>
        /// Always returns true here, while Android returns true only if a click listener was called
        /// and false when none is set.
        /// </summary>
        public virtual bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }

    public class ToggleButton : Button
    {
        public ToggleButton(Context context) : base(context)
        {
        }

        public bool Checked { get; set; }

        public override bool PerformClick()
        {
            Checked = !Checked;
            return base.PerformClick();
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public Orientation Orientation { get; set; }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }
    }

    public class TabWidget : LinearLayout
    {
        public TabWidget(Context context) : base(context)
        {
        }
    }

    public class ArrayAdapter
    {
        // Android copies the items into a list of its own, which Insert then changes.
        private readonly List<object> items;

        public ArrayAdapter(Context context, int textViewResourceId, IList objects)
        {
            items = objects.Cast<object>().ToList();
        }

        public int Count => items.Count;
        public object GetItem(int position) => items[position];
        public void Insert(object @object, int index) => items.Insert(index, @object);
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context)
        {
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            /// <summary>
            /// The arguments are dropped, unlike Xamarin's class, which exposes them as Parent,
            /// View, Position and Id.
            /// </summary>
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
            }
        }
    }

    public class Spinner : AdapterView
    {
        private ArrayAdapter adapter;

        public Spinner(Context context) : base(context)
        {
        }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public int SelectedItemPosition { get; private set; } = -1;
        /// <summary>
        /// This throws with no adapter or at position -1, where Android's SelectedItem gives null.
        /// </summary>
        public object SelectedItem => adapter.GetItem(SelectedItemPosition);

        // A new adapter selects its first item, and that selection is reported.
        public ArrayAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                SelectedItemPosition = -1;
                // Selects item 0 and raises ItemSelected at once, inside the setter, even for an
                // empty adapter. Android selects no position for an empty adapter and reports a
                // selection later, not from within the setter.
                SetSelection(0);
            }
        }

        public void SetSelection(int position)
        {
            if (position == SelectedItemPosition) return;
            SelectedItemPosition = position;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, position, position));
        }
    }

    public class TabHost : FrameLayout
    {
        private int currentTab = -1;

        public TabHost(Context context) : base(context)
        {
        }

        public List<TabSpec> Tabs { get; } = new List<TabSpec>();

        // A tab's activity is created when the tab is first shown; its views then fill tabcontent.
        public int CurrentTab
        {
            get => currentTab;
            set
            {
                // An index out of range throws here, and the current index is loaded again.
                // Android returns without doing anything in both cases.
                TabSpec spec = Tabs[value];
                spec.Activity = spec.Activity ?? Host.Create(spec.Intent.ActivityType);
                FrameLayout content = FindViewById<FrameLayout>(Resource.Id.Tabcontent);
                content.RemoveAllViews();
                content.AddView(spec.Activity.Content);
                currentTab = value;
            }
        }

        public TabSpec NewTabSpec(string tag) => new TabSpec(tag);

        /// <summary>
        /// Android's AddTab throws if no indicator or content was set; no such check is made here.
        /// </summary>
        public void AddTab(TabSpec tabSpec)
        {
            Tabs.Add(tabSpec);
            if (currentTab < 0) CurrentTab = 0;
        }

        public class TabSpec
        {
            internal TabSpec(string tag)
            {
                Tag = tag;
            }

            public string Tag { get; }
            public string Indicator { get; private set; }
            internal Intent Intent { get; private set; }
            internal Activity Activity { get; set; }

            public TabSpec SetIndicator(string label)
            {
                Indicator = label;
                return this;
            }

            public TabSpec SetContent(Intent intent)
            {
                Intent = intent;
                return this;
            }
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
    }

    public class Activity : Context
    {
        // The activity's inflated content view: what the device shows of it.
        public View Content { get; private set; }
        public IWindowManager WindowManager { get; } = new Window();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// Only OnCreate runs. Android follows it with OnStart and OnResume, and throws if a
        /// subclass skips base.OnCreate, which is not checked here.
        /// </summary>
        internal void Create() => OnCreate(null);

        public void SetContentView(int layoutResID) => Content = Inflater.Inflate(this, layoutResID);
        public T FindViewById<T>(int id) where T : View => Content?.FindViewById<T>(id);
        /// <summary>
        /// The new activity is built and its OnCreate run before this returns, and it replaces the
        /// old one with no back stack. Android starts it asynchronously, after the current callback
        /// ends.
        /// </summary>
        public void StartActivity(Type type) => Host.Start(type);

        public void RunOnUiThread(Action action)
        {
            if (Thread.CurrentThread == Host.UiThread) action();
            else Host.Posted.Add(action);
        }

        private class Window : IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();
        }
    }

    public class TabActivity : Activity
    {
        public TabHost TabHost => FindViewById<TabHost>(Android.Resource.Id.Tabhost);
    }

    public class Dialog
    {
        public string Title { get; protected set; }
        public string Message { get; protected set; }

        public void Show() => Host.Dialog = this;

        public void Hide()
        {
            if (Host.Dialog == this) Host.Dialog = null;
        }

        // The device keeps no window, so closing for good looks as hiding does.
        public void Dismiss() => Hide();
    }

    public class AlertDialog : Dialog
    {
        private EventHandler<DialogClickEventArgs> positiveListener;

        public string PositiveButton { get; private set; }

        // The positive button closes the dialog, then calls its listener.
        public void ClickPositive()
        {
            Hide();
            positiveListener?.Invoke(this, new DialogClickEventArgs(-1));
        }

        public class Builder
        {
            private readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context)
            {
            }

            public Builder SetTitle(string title)
            {
                dialog.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                dialog.Message = message;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.PositiveButton = text;
                dialog.positiveListener = handler;
                return this;
            }

            public AlertDialog Show()
            {
                dialog.Show();
                return dialog;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            ProgressDialog dialog = new ProgressDialog { Title = title, Message = message };
            dialog.Show();
            return dialog;
        }
    }

    /// <summary>
    /// The device's side: the UI thread and its queue of posted work, the activity on screen and
    /// its dialog, and the app's resources by name.
    /// </summary>
    public static class Host
    {
        public static readonly BlockingCollection<Action> Posted = new BlockingCollection<Action>();
        public static Thread UiThread;
        public static Activity Top;
        public static Dialog Dialog;
        public static int ScreenWidth = 480;

        public static Activity Create(Type type)
        {
            Activity activity = (Activity)Activator.CreateInstance(type);
            activity.Create();
            return activity;
        }

        public static void Start(Type type) => Top = Create(type);

        // The constants of one kind (Id, Layout, Array) in the app's Resource class and Android's.
        public static IEnumerable<FieldInfo> Resources(Assembly app, string kind) =>
            app.GetTypes().Concat(typeof(Host).Assembly.GetTypes())
                .Where(t => t.Name == kind && t.DeclaringType?.Name == "Resource")
                .SelectMany(t => t.GetFields());

        public static int Id(Assembly app, string name) =>
            (int?)Resources(app, "Id").FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase))?.GetValue(null) ?? 0;

        public static string IdName(Assembly app, int id) =>
            Resources(app, "Id").FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name;
    }

    /// <summary>
    /// Builds an activity's views from the app's layout resource, as Android's LayoutInflater does.
    /// </summary>
    internal static class Inflater
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        public static View Inflate(Activity activity, int layoutResID)
        {
            Assembly app = activity.GetType().Assembly;
            string name = Host.Resources(app, "Layout").First(f => (int)f.GetValue(null) == layoutResID).Name;
            return Build(activity, app, Load(app, "layout/" + name + ".axml").Root);
        }

        private static XDocument Load(Assembly app, string resource)
        {
            using (var stream = app.GetManifestResourceStream(resource))
                return XDocument.Load(stream);
        }

        private static View Build(Activity activity, Assembly app, XElement element)
        {
            string Attribute(string name) => (string)element.Attribute(android + name);
            // A tag that names no View class here throws InvalidOperationException, where
            // Android's LayoutInflater throws InflateException.
            Type type = typeof(View).Assembly.GetTypes().First(t => t.Name == element.Name.LocalName && typeof(View).IsAssignableFrom(t));
            View view = (View)Activator.CreateInstance(type, activity);
            // Only id, text, hint, inputType, orientation and entries are read; sizes, colors,
            // gravity and layout attributes, which Android applies, are dropped.
            string id = Attribute("id");
            if (id != null) view.Id = Host.Id(app, id.Substring(id.IndexOf('/') + 1));
            if (view is TextView text)
            {
                // An @string/ reference is kept as literal text, where Android resolves it to the
                // string resource.
                text.Text = Attribute("text") ?? "";
                text.Hint = Attribute("hint");
            }
            // Only the exact value textPassword counts, while Android also accepts it combined
            // with other flags by |.
            if (view is EditText edit) edit.IsPassword = Attribute("inputType") == "textPassword";
            if (view is LinearLayout linear) linear.Orientation = Attribute("orientation") == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
            string entries = Attribute("entries");
            if (view is Spinner spinner && entries != null)
            {
                string array = entries.Substring(entries.IndexOf('/') + 1);
                spinner.Adapter = new ArrayAdapter(activity, Android.Resource.Layout.SimpleListItem1, Load(app, "values/arrays.xml").Root
                    .Elements("string-array").First(a => (string)a.Attribute("name") == array).Elements("item").Select(i => i.Value).ToList());
            }
            if (view is ViewGroup group)
                foreach (XElement child in element.Elements()) group.AddView(Build(activity, app, child));
            return view;
        }
    }
}
