// Stand-in for the Android device, which these machines lack: it launches the app's main activity
// as the launcher would, types into its fields, taps, and prints each row that the list shows.
// Its UI thread is a message loop: it runs what the app posts back to it until the app has no
// work in flight, or for 30 seconds at the most.
// Usage: Resume.AndroidHost [email password]
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Widget;
using Resume.Droid;

namespace Resume.AndroidHost
{
    public class Device : SynchronizationContext
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private int operations;

        public override void Post(SendOrPostCallback callback, object state) => queue.Add(() => callback(state));

        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref operations);
            queue.Add(() => { });
        }

        /// <summary>
        /// Runs the action on the UI thread, then the work that it set going.
        /// </summary>
        public void Run(Action action)
        {
            var previous = Current;
            SetSynchronizationContext(this);
            try
            {
                action();
                var end = DateTime.UtcNow.AddSeconds(30);
                while (Volatile.Read(ref operations) > 0
                    && queue.TryTake(out var work, TimeSpan.FromTicks(Math.Max(0, (end - DateTime.UtcNow).Ticks))))
                    work();
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }

        /// <summary>
        /// Starts the activity that the app marks as its main launcher.
        /// </summary>
        public Activity Launch()
        {
            // Android gives every app its personal folder, where this one keeps its database.
            Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
            var type = typeof(Resource).Assembly.GetTypes()
                .Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (Activity)Activator.CreateInstance(type);
            Run(() => activity.PerformCreate(null));
            return activity;
        }

        public void LogIn(Activity activity, string email, string password)
        {
            activity.FindViewById<EditText>(Resource.Id.txtEmail).Text = email;
            activity.FindViewById<EditText>(Resource.Id.txtPassword).Text = password;
            Run(() => activity.FindViewById<Button>(Resource.Id.btnLogin).PerformClick());
        }

        public static IEnumerable<string> Rows(Activity activity)
        {
            var list = activity.FindViewById<ListView>(Resource.Id.lstItems);
            for (var position = 0; position < (list.Adapter?.Count ?? 0); position++)
                yield return list.Adapter.GetView(position, null, list).FindViewById<TextView>(Resource.Id.lblDisplay).Text;
        }

        public static void Main(string[] args)
        {
            var device = new Device();
            var activity = device.Launch();
            if (args.Length == 2)
                device.LogIn(activity, args[0], args[1]);
            foreach (var row in Rows(activity))
                Console.WriteLine(row);
        }
    }
}
