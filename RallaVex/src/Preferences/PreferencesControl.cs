/*
 * Keeps a default year and six seekbar colours (a main, background and glow colour for each of the
 * position and volume bars) as ints in the app's default shared preferences. Each property reads
 * its own key and supplies a fallback when that key is unset. Each setter writes through its own
 * editor and commits before returning. The colour fallbacks are resolved from resources through
 * the stored Context on every read. DefaultColors works only through the public setters, so a
 * reset goes down the same write path as any single change.
 */
using Android.Content;
using Android.Preferences;
using Android.Support.V4.Content;

namespace RallaVex.Preferences
{
    /// <summary>
    /// Typed accessors over the default shared preferences; each setter commits synchronously.
    /// </summary>
    sealed class PreferencesControl
    {
        ISharedPreferences mSPref;
        /// <summary>
        /// Held because the colour fallbacks are looked up anew on each get rather than cached, so
        /// an unset colour always follows the current resource value.
        /// </summary>
        Context mContext;

        /// <summary>
        /// Saved years are found by this exact string; changing the value would leave existing
        /// entries unread and every read would return 2005.
        /// </summary>
        const string cDefaultYear = "cDeafultYear";

        /// <summary>
        /// Each of these keys is read and written by exactly one property below. The stored values
        /// are packed colour ints as returned by ContextCompat.GetColor.
        /// </summary>
        const string cPositionSeekBarColor = "cPositionSeekBarColor";
        const string cPositionSeekBarBackgroundColor = "cPositionSeekBarBackgroundColor";
        const string cPositionSeekBarGlowColor = "cPositionSeekBarGlowColor";

        const string cVolumeSeekBarColor = "cVolumeSeekBarColor";
        const string cVolumeSeekBarBackgroundColor = "cVolumeSeekBarBackgroundColor";
        const string cVolumeSeekBarGlowColor = "cVolumeSeekBarGlowColor";

        public PreferencesControl(Context context)
        {
            // The default preferences file is shared with any other code that uses it, so these
            // key names must not clash with other settings.
            mSPref = PreferenceManager.GetDefaultSharedPreferences(context);
            mContext = context;
        }

        public int DefaultYear
        {
            get
            {
                // Falls back to 2005 when no year has been stored.
                return mSPref.GetInt(cDefaultYear, 2005);
            }

            set
            {
                // Every setter makes its own editor, so writes are never batched; setting several
                // properties costs one commit each.
                ISharedPreferencesEditor mp = mSPref.Edit();
                mp.PutInt(cDefaultYear, value);
                mp.Commit();
            }
        }

        public int PositionSeekBarColor
        {
            get
            {
                // Colour getters fall back to the resource colours, so an unset preference still
                // yields a usable colour.
                return mSPref.GetInt(cPositionSeekBarColor, ContextCompat.GetColor(mContext, Resource.Color.customOrange1));
            }

            set
            {
                ISharedPreferencesEditor mp = mSPref.Edit();
                mp.PutInt(cPositionSeekBarColor, value);
                mp.Commit();
            }
        }

        public int PositionSeekBarBackgroundColor
        {
            get
            {
                return mSPref.GetInt(cPositionSeekBarBackgroundColor, ContextCompat.GetColor(mContext, Resource.Color.customOrangeLightTransparent));
            }

            set
            {
                ISharedPreferencesEditor mp = mSPref.Edit();
                mp.PutInt(cPositionSeekBarBackgroundColor, value);
                mp.Commit();
            }
        }

        public int PositionSeekBarGlowColor
        {
            get
            {
                return mSPref.GetInt(cPositionSeekBarGlowColor, ContextCompat.GetColor(mContext, Resource.Color.customOrangeDark));
            }

            set
            {
                ISharedPreferencesEditor mp = mSPref.Edit();
                mp.PutInt(cPositionSeekBarGlowColor, value);
                mp.Commit();
            }
        }

        public int VolumeSeekBarColor
        {
            get
            {
                return mSPref.GetInt(cVolumeSeekBarColor, ContextCompat.GetColor(mContext, Resource.Color.ultra_light_gray));
            }

            set
            {
                ISharedPreferencesEditor mp = mSPref.Edit();
                mp.PutInt(cVolumeSeekBarColor, value);
                mp.Commit();
            }
        }

        public int VolumeSeekBarBackgroundColor
        {
            get
            {
                return mSPref.GetInt(cVolumeSeekBarBackgroundColor, ContextCompat.GetColor(mContext, Resource.Color.very_light_white));
            }

            set
            {
                ISharedPreferencesEditor mp = mSPref.Edit();
                mp.PutInt(cVolumeSeekBarBackgroundColor, value);
                mp.Commit();
            }
        }

        public int VolumeSeekBarGlowColor
        {
            get
            {
                return mSPref.GetInt(cVolumeSeekBarGlowColor, ContextCompat.GetColor(mContext, Resource.Color.very_light_gray));
            }

            set
            {
                ISharedPreferencesEditor mp = mSPref.Edit();
                mp.PutInt(cVolumeSeekBarGlowColor, value);
                mp.Commit();
            }
        }

        /// <summary>
        /// Writes the same resource colours the getters use as fallbacks, so a reset matches a
        /// fresh install.
        /// </summary>
        public void DefaultColors()
        {
            // Each assignment commits on its own, so if the reset stops partway, some colours are
            // already reset and the rest keep their old values.
            PositionSeekBarColor = ContextCompat.GetColor(mContext, Resource.Color.customOrange1);
            PositionSeekBarBackgroundColor = ContextCompat.GetColor(mContext, Resource.Color.customOrangeLightTransparent);
            PositionSeekBarGlowColor = ContextCompat.GetColor(mContext, Resource.Color.customOrangeDark);

            VolumeSeekBarColor = ContextCompat.GetColor(mContext, Resource.Color.ultra_light_gray);
            VolumeSeekBarBackgroundColor = ContextCompat.GetColor(mContext, Resource.Color.very_light_white);
            VolumeSeekBarGlowColor = ContextCompat.GetColor(mContext, Resource.Color.very_light_gray);
        }
    }
}
