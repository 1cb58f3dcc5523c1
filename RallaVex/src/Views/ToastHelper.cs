/*
 * Builds a Toast whose view is the view_toast layout, filled with the given text and icon, from
 * either a string or a string resource id. The caller still has to show it.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace RallaVex.Views
{
    internal static class ToastHelper
    {
        public static Toast Make(Context context, int textid, int iconid, ToastLength length)
        {
            // Resolves the resource string, then delegates to the string overload.
            var text = context.GetString(textid);
            return Make(context, text, iconid, length);
        }

        public static Toast Make(Context context, string text, int iconid, ToastLength length)
        {
            var toast = Toast.MakeText(context, text, length);
            var newView = LayoutInflater.From(context).Inflate(Resource.Layout.view_toast, null);
            newView.FindViewById<TextView>(Resource.Id.txvToastMessage).Text = text;
            newView.FindViewById<ImageView>(Resource.Id.imvToastIcon).SetImageResource(iconid);
            toast.View = newView;
            return toast;
        }
    }
}
