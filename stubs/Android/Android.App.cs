// Stand-in for Mono.Android's Android.App: the activity attribute, activities, the application and dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Application : Context
    {
        static Application context;

        public static Context Context => context ??= new Application();
    }

    public class Activity : Context
    {
        internal List<View> Views = new List<View>();
        bool resumed;

        public Intent Intent { get; set; }

        public Application Application => (Application)Android.App.Application.Context;

        internal void Create() => OnCreate(null);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnResume()
        {
        }

        // The activity in front is resumed once the main loop is idle, and paused when it is covered or finished.
        internal void Settle(bool inFront)
        {
            if (inFront == resumed)
                return;
            resumed = inFront;
            if (inFront)
                OnResume();
            else
                OnPause();
        }

        public void SetContentView(int layoutResID) => Views = Device.Inflate(layoutResID);

        public T FindViewById<T>(int id) where T : View => Views.FirstOrDefault(v => v.Id == id) as T;

        public void Finish()
        {
            if (!Device.Activities.Contains(this))
                return;
            Settle(false);
            Device.Activities.Remove(this);
        }

        public void FinishAffinity()
        {
            foreach (var activity in Device.Activities.Take(Device.Activities.IndexOf(this) + 1).Reverse().ToList())
                activity.Finish();
        }
    }

    public class Dialog : Java.Lang.Object
    {
        /// <summary>
        /// Show only records this as the device's open dialog; a Dialog that is not an AlertDialog
        /// throws on the cast here, unlike Android, which shows any dialog.
        /// </summary>
        public void Show() => Device.Dialog = (AlertDialog)this;
    }

    public class AlertDialog : Dialog
    {
        public string Title { get; private set; }
        public string Message { get; private set; }
        public List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>> Buttons { get; } = new List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>>();

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog = new AlertDialog();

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

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(text, handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(text, handler);

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(text, handler);

            /// <summary>
            /// All three kinds of button go into one list in call order, so setting the same kind
            /// twice keeps both buttons, while Android keeps one button per kind.
            /// </summary>
            Builder SetButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Buttons.Add(new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler));
                return this;
            }

            public AlertDialog Create() => dialog;
        }
    }
}
