/*
 * Lets the user pick six seek-bar colours, covering the main, glow and background colour of both
 * the position bar and the volume bar, stored through PreferencesControl. OnCreate paints each
 * button with its stored colour and routes all six buttons to one click handler; a seventh button
 * restores the defaults and repaints them. The shared handler opens a colour dialog. On a pick, it
 * repaints the button, closes the dialog and writes the colour to the preference chosen by the
 * button's Id. Stored colours are ints that are turned into Color values for display.
 */
using Android.OS;
using Android.App;
using FabricSdk.Bindings;
using Android.Widget;
using Android.Views;
using System;
using RallaVex.Fragments;
using Android.Graphics;
using RallaVex.Preferences;
using CrashlyticsSdk.Bindings;

namespace RallaVex
{
    [Activity(Label = "RallaVex", Icon = "@mipmap/g_ico")]
    public class ConfigActivity : Activity
    {
        private View mView;
        /// <summary>
        /// Created in OnCreate with this activity as context; it is read for the initial button
        /// colours and written on every pick.
        /// </summary>
        private PreferencesControl mPreferences;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Fabric.With(this, new Crashlytics());
            mPreferences = new PreferencesControl(this);
            mView = LayoutInflater.Inflate(Resource.Layout.config_view, null, false);
            SetContentView(mView);
            // All six colour buttons get the same handler, which tells them apart by Id, and each
            // starts out showing its saved colour.
            mView.FindViewById<Button>(Resource.Id.positionbutton).Click += ColorPickButton_Click;
            mView.FindViewById<Button>(Resource.Id.positionbutton).SetBackgroundColor(new Color(mPreferences.PositionSeekBarColor));
            mView.FindViewById<Button>(Resource.Id.positionglowbutton).Click += ColorPickButton_Click;
            mView.FindViewById<Button>(Resource.Id.positionglowbutton).SetBackgroundColor(new Color(mPreferences.PositionSeekBarGlowColor));
            mView.FindViewById<Button>(Resource.Id.positionbackgroundbutton).Click += ColorPickButton_Click;
            mView.FindViewById<Button>(Resource.Id.positionbackgroundbutton).SetBackgroundColor(new Color(mPreferences.PositionSeekBarBackgroundColor));

            mView.FindViewById<Button>(Resource.Id.volbutton).Click += ColorPickButton_Click;
            mView.FindViewById<Button>(Resource.Id.volbutton).SetBackgroundColor(new Color(mPreferences.VolumeSeekBarColor));
            mView.FindViewById<Button>(Resource.Id.volglowbutton).Click += ColorPickButton_Click;
            mView.FindViewById<Button>(Resource.Id.volglowbutton).SetBackgroundColor(new Color(mPreferences.VolumeSeekBarGlowColor));
            mView.FindViewById<Button>(Resource.Id.volbackgroundbutton).Click += ColorPickButton_Click;
            mView.FindViewById<Button>(Resource.Id.volbackgroundbutton).SetBackgroundColor(new Color(mPreferences.VolumeSeekBarBackgroundColor));
            mView.FindViewById<Button>(Resource.Id.defaultbutton).Click += DefaultColors_Click;
        }

        /// <summary>
        /// Resets the stored colours first, then rereads every property, so the buttons show
        /// whatever values DefaultColors left behind.
        /// </summary>
        private void DefaultColors_Click(object sender, EventArgs e)
        {
            mPreferences.DefaultColors();
            mView.FindViewById<Button>(Resource.Id.positionbutton).SetBackgroundColor(new Color(mPreferences.PositionSeekBarColor));
            mView.FindViewById<Button>(Resource.Id.positionbackgroundbutton).SetBackgroundColor(new Color(mPreferences.PositionSeekBarBackgroundColor));
            mView.FindViewById<Button>(Resource.Id.positionglowbutton).SetBackgroundColor(new Color(mPreferences.PositionSeekBarGlowColor));
            mView.FindViewById<Button>(Resource.Id.volbutton).SetBackgroundColor(new Color(mPreferences.VolumeSeekBarColor));
            mView.FindViewById<Button>(Resource.Id.volbackgroundbutton).SetBackgroundColor(new Color(mPreferences.VolumeSeekBarBackgroundColor));
            mView.FindViewById<Button>(Resource.Id.volglowbutton).SetBackgroundColor(new Color(mPreferences.VolumeSeekBarGlowColor));
        }

        private void ColorPickButton_Click(object sender, EventArgs e)
        {
            // The handler needs the button itself, both to repaint it and to map its Id to a
            // preference; any other sender returns without effect.
            Button button = sender as Button;
            if(button == null)
            {
                return;
            }
            // Creates a new dialog per tap. The lambda below captures this button and this dialog,
            // so each pick applies only to the tapped button.
            PickColorDialogFragment pickcolor = PickColorDialogFragment.NewInstance();
            pickcolor.OnPickColor += (s, e1) =>
            {
                // The button is repainted before the switch, so an Id without a case would change
                // the display but store nothing.
                button.SetBackgroundColor(new Color(e1.Color));
                pickcolor.Dismiss();
                switch(button.Id)
                {
                    case Resource.Id.positionbutton:
                        mPreferences.PositionSeekBarColor = e1.Color;
                        break;
                    case Resource.Id.positionglowbutton:
                        mPreferences.PositionSeekBarGlowColor = e1.Color;
                        break;
                    case Resource.Id.positionbackgroundbutton:
                        mPreferences.PositionSeekBarBackgroundColor = e1.Color;
                        break;
                    case Resource.Id.volbutton:
                        mPreferences.VolumeSeekBarColor = e1.Color;
                        break;
                    case Resource.Id.volglowbutton:
                        mPreferences.VolumeSeekBarGlowColor = e1.Color;
                        break;
                    case Resource.Id.volbackgroundbutton:
                        mPreferences.VolumeSeekBarBackgroundColor = e1.Color;
                        break;
                }
            };
            // Shown with the activity's FragmentManager under the tag PickColor. Nothing is saved
            // until OnPickColor fires, so closing the dialog any other way leaves the colour
            // unchanged.
            pickcolor.Show(FragmentManager, "PickColor");
        }
    }
}
