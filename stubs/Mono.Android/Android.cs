// Stand-in for the Android platform (Xamarin's Mono.Android), which these machines lack: only the
// types and members that Resume.Droid calls, under Xamarin's names. Views are plain objects.
using System;
using System.Collections.Generic;

namespace Java.Lang
{
    public class Object
    {
    }
}

namespace Android.App
{
    using Android.OS;
    using Android.Views;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Content.Context
    {
        private View content;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// The host's way in: runs OnCreate as the platform does when it starts the activity.
        /// </summary>
        public void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        public void SetContentView(int layoutResID)
        {
            // The layout id is ignored. The content is an empty view that makes a child of the
            // asked type on the first lookup of each id, whereas Android inflates the layout and
            // gives null for an id outside it.
            content = new View();
        }

        public T FindViewById<T>(int id) where T : View
        {
            return content.FindViewById<T>(id);
        }
    }
}

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
    }
}

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            return name == LayoutInflaterService ? new Views.LayoutInflater() : null;
        }
    }
}

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        private readonly Dictionary<int, View> views = new Dictionary<int, View>();

        /// <summary>
        /// The view of that id within this one, made on first use.
        /// </summary>
        public T FindViewById<T>(int id) where T : View
        {
            if (!views.TryGetValue(id, out var view))
                views[id] = view = Activator.CreateInstance<T>();
            return (T)view;
        }
    }

    public class ViewGroup : View
    {
    }

    public class LayoutInflater : Java.Lang.Object
    {
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            // Gives an empty view whatever the resource and root, whereas Android inflates that
            // layout.
            return new View();
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public class TextView : View
    {
        public string Text { get; set; }
    }

    public class EditText : TextView
    {
    }

    public class Button : TextView
    {
        public event EventHandler Click;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }

    public class ListView : ViewGroup
    {
        public BaseAdapter Adapter { get; set; }
    }

    public enum ToastLength
    {
        Short,
        Long
    }

    /// <summary>
    /// Shows its text by printing it.
    /// </summary>
    public class Toast : Java.Lang.Object
    {
        private string text;

        public static Toast MakeText(Content.Context context, string text, ToastLength duration)
        {
            return new Toast { text = text };
        }

        public void Show()
        {
            Console.WriteLine("Toast: " + text);
        }
    }
}
