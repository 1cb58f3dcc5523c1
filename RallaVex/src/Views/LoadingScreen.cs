/*
 * Builds and shows a non-cancelable dialog with one centred image, then starts the image rocking
 * between -10 and +10 degrees. Each 50 ms swing starts the next from its end handler. The dialog
 * is returned already shown, and no code here dismisses it.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views.Animations;
using Android.Widget;

namespace RallaVex.Views
{
    static class LoadingScreen
    {
        public static AlertDialog GetLoadingScreen(Context context)
        {
            var alert = new AlertDialog.Builder(context);

            var layout = new RelativeLayout(context);
            layout.SetBackgroundResource(global::Android.Resource.Color.Transparent);
            var image = new ImageView(context);
            image.SetBackgroundResource(Resource.Drawable.geek_loading);
            var layoutParams = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
            layoutParams.AddRule(LayoutRules.CenterInParent);
            image.LayoutParameters = layoutParams;
            layout.AddView(image);
            alert.SetView(layout);
            // Back presses and touches outside the dialog do not close it.
            alert.SetCancelable(false);

            var dialog = alert.Show();

            // Captured by the lambda, these locals keep the swing direction and the last angle
            // from one swing to the next.
            var mPositive = false;
            var fromRotation = 0f;
            // Declared as null first so that the lambda below can refer to itself when it re-arms.
            Action mAnimation= null;
            mAnimation = () =>
            {
                var toRotation = mPositive ? 10 : -10;
                mPositive = !mPositive;
                RotateAnimation anim = new RotateAnimation(
                    fromRotation, toRotation,
                    image.Width / 2, image.Height / 2);
                anim.Duration = 50;
                image.StartAnimation(anim);
                fromRotation = toRotation;
                anim.AnimationEnd += (s, e) => mAnimation();
            };
            mAnimation();

            return dialog;
        }
    }
}
