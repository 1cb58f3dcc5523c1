/*
 * Provides a dialog that samples a colour from a palette image. Touching the image reads the pixel
 * under the finger, tints the accept button with it and centres a reticle on that point. Accept
 * raises OnPickColor with the last sampled colour, and Cancel dismisses the dialog.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace RallaVex.Fragments
{
    public class PickColorDialogFragment : DialogFragment
    {
        //Metodos
        public static PickColorDialogFragment NewInstance()
        {
            return new PickColorDialogFragment();
        }

		public event PickColorEventHandler OnPickColor;

		public class PickColorArgs:EventArgs
		{
			public PickColorArgs(int color)
			{
				Color = color;
			}
			public int Color{get; private set;}
		}

		public delegate void PickColorEventHandler (object sender, PickColorArgs e);

        /// <summary>
        /// Holds the last sampled ARGB pixel. It stays 0 if Accept is pressed before any touch.
        /// </summary>
        int ColorSelected{ get; set; }

        ImageView mColorPickerImage = null;
        ImageView mReticule = null;
        View mView = null;
        Button mAceptar = null;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle saved)
        {
            mView = inflater.Inflate(Resource.Layout.ColorPicker, container, false);

            mColorPickerImage = mView.FindViewById<ImageView>(Resource.Id.Colors);
            mReticule = mView.FindViewById<ImageView>(Resource.Id.Reticula);
			mAceptar = mView.FindViewById<Button> (Resource.Id.pickerAceptarButton);

			Button mCancelar = mView.FindViewById<Button> (Resource.Id.pickerCancelarButton);
			mCancelar.Click += mCancelar_Click;

            return mView;
        }

		void mCancelar_Click (object sender, EventArgs e)
		{
			Dismiss ();
		}

        private void mAceptar_Click(object sender, EventArgs e)
        {
            if (OnPickColor != null)
                OnPickColor(this, new PickColorArgs(ColorSelected));
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            mColorPickerImage.Touch += mColorPickerImage_Touch;
            mAceptar.Click += mAceptar_Click;
        }

        /// <summary>
        /// Fires for every touch event, not only the first one, so dragging keeps updating the
        /// colour. Only bitmap drawables can be sampled.
        /// </summary>
        private void mColorPickerImage_Touch(object sender, View.TouchEventArgs e)
        {
            if (mColorPickerImage.Drawable != null)
            {
				BitmapDrawable bitmapDrawable = mColorPickerImage.Drawable as BitmapDrawable;

				if (bitmapDrawable == null)
					return;

                int x = (int)e.Event.GetX();
                int y = (int)e.Event.GetY();

				// The view coordinates are used directly as bitmap pixel indices. Only points from
				// 1 up to one less than the width or height are accepted, which keeps GetPixel in
				// range.
				if (x < bitmapDrawable.Bitmap.Width && y < bitmapDrawable.Bitmap.Height && x > 0 && y > 0)
				{
					var color = bitmapDrawable.Bitmap.GetPixel(x, y);

					ColorSelected = color;
					mAceptar.SetBackgroundColor(new Android.Graphics.Color(color));

					// Subtracting half the reticle's size centres it on the touch point.
					mReticule.TranslationX = e.Event.GetX() - mReticule.Width / 2;
					mReticule.TranslationY = e.Event.GetY() - mReticule.Height / 2;
				}
            }
        }
    }
}
