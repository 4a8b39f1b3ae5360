// Stand-in for Mono.Android's Android.Views and Android.Widget: views read from the app's layout files, the
// inflater, buttons, text views, progress bars and toasts.
using System;
using Android.Content;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
    }

    public class View : Java.Lang.Object
    {
        public int Id { get; internal set; }

        public ViewStates Visibility { get; set; }

        // Stand-in only: the name of the drawable last set as the background, for the phone to show.
        public string BackgroundResource { get; private set; }

        public event EventHandler Click;

        public void SetBackgroundResource(int resid) => BackgroundResource = Device.ResourceName("Drawable", resid);

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }
    }

    public class ViewGroup : View
    {
    }

    public class LayoutInflater : Java.Lang.Object
    {
        public static LayoutInflater FromContext(Context context) => new LayoutInflater();

        public View Inflate(int resource, ViewGroup root) => Device.Inflate(resource)[0];
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        public string Text { get; set; }
    }

    public class Button : TextView
    {
    }

    public class ProgressBar : View
    {
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast : Java.Lang.Object
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Device.Events.Add("toast: " + text);
    }
}
