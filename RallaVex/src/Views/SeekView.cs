/*
 * Draws two arc-shaped seek bars on a custom view: a volume arc across the lower part and a
 * playback-position arc across the upper half, each with a glow, plus glyph labels and podcast
 * text that circle the center. Both bar values are kept in pixels from 0 to the view width and
 * turned into sweep angles, 120 degrees for volume and 180 for position. A TimeAnimator started on
 * the first real draw moves the text and, while no drag is under way, pulls duration, position and
 * volume from the bound player. A horizontal drag changes one bar, and lifting the finger raises
 * OnVolumeChanged. Arcs are built only once the view has a size and is visible.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Timers;
using Android.Graphics.Drawables;
using RallaVex.RallaVexDataBase;
using RallaVex.Preferences;
using Android.Animation;

namespace RallaVex.Views
{
    internal class SeekView : View
    {
        /// <summary>
        /// UpdateFrame returns early while this is null, so until it is set the bars move only by
        /// touch.
        /// </summary>
        public RallaVex.Services.IxtarexBinder IxtarexBinder { private get;set; }

        private const int CHANGED_VOLUME=0;
        private const int CHANGED_DURATION=1;
        private const int CHANGED_NONE=2;
        Typeface mFont=null;
        Paint mPaintglow = new Android.Graphics.Paint();
        Paint mPaint = new Android.Graphics.Paint();
        /// <summary>
        /// CHANGED_VOLUME while the volume arc is being dragged, CHANGED_DURATION the position arc,
        /// and CHANGED_NONE with no drag, when UpdateFrame overwrites both bars from the player.
        /// </summary>
        private int action_touch = CHANGED_NONE;
        /// <summary>
        /// Pixel value of the dragged bar at Down. Each Move offsets from this value, not from the
        /// current one.
        /// </summary>
        float start_position = 0.0f;
        /// <summary>
        /// Touch X at Down. It is reset to 0 on Up and on Cancel.
        /// </summary>
        float start_x = 0.0f;
        /// <summary>
        /// Placeholder until InitializeRectangle builds the real rectangle, inset 9% horizontally
        /// and 8% vertically. The volume track, the glyph labels and the podcast text all use it.
        /// </summary>
        RectF mRectangle_9x8 = new RectF(10, 10, 10, 10);
        /// <summary>
        /// Rectangle for the position arc, inset 7% on each side once the view is sized.
        /// </summary>
        RectF mRectangle_7x7 = new RectF(10, 10, 10, 10);
        private PreferencesControl mPreferences = null;
        Android.Graphics.Path mPath_Volume_Track = new Android.Graphics.Path();
        Android.Graphics.Path mPath_Duration_Track = new Android.Graphics.Path();
        Android.Graphics.Path mPath_Volume_SeekBar = new Android.Graphics.Path();
        Android.Graphics.Path mPath_Podcast_TEXT = new Android.Graphics.Path();
        Android.Graphics.Path mPath_BufferDownload = new Android.Graphics.Path();
        Android.Graphics.Path mPath_DurationPosition = new Android.Graphics.Path();

        /// <summary>
        /// Pixel value from 0 to Width, and the matching sweep in degrees.
        /// </summary>
        private float mVolumePosition=0.0f;private float mTick_Volume=0.0f;
        private PodcastTable mPodcast = null;
        private float mDurationPosition = 0.0f;private float mTick_DurationPosition=0.0f;
        /// <summary>
        /// Created on the first draw after the arcs exist, so UpdateFrame never ticks glyph arrays
        /// that are still null.
        /// </summary>
        Android.Animation.TimeAnimator mAnimationLoop = null;
        /// <summary>
        /// Milliseconds since the last text step and since the last refresh. Each is cleared once
        /// it passes 30.
        /// </summary>
        long mLastFrameUpdate_Text = 0;
        long mLastFrameUpdate_Invalidate = 0;
        Android.Graphics.Color color_buffer_current_glow;
        Android.Graphics.Color color_buffer_current;
        Android.Graphics.Color color_volume_glow;
        Android.Graphics.Color color_volume;
        Android.Graphics.Color color_volume_current_glow;
        Android.Graphics.Color color_volume_current;
        Android.Graphics.Color color_duration_glow;
        Android.Graphics.Color color_duration;
        Android.Graphics.Color color_duration_current_glow;
        /// <summary>
        /// The tick and draw loops use these sizes, and they match the glyph counts built in
        /// InitializeRectangle: 9 volume glyphs and 10 position glyphs.
        /// </summary>
        const int mTextVolTick = 20; const int mTextVolTick_SIZE = 9;
        TextRotationHelper[] mTextRVolume = null;
        const int mTextPosTick = 170; const int mTextPosTick_SIZE = 10;
        TextRotationHelper[] mTextRPosition = null;

        String mPodcastText = null;
        public enum BarChangeType { Volumen = 0, Duration = 1 }
        /// <summary>
        /// One glyph of a label that slides along mRectangle_9x8. It moves by 1 degree per tick and
        /// jumps back to ResetTick once it passes EndDegree.
        /// </summary>
        private class TextRotationHelper
        {
            private int InitialTick { get; set; }
            private int Tick;
            private int Width { get; set; }
            private int Height{ get; set; }
            private Android.Graphics.Path Arc { get; set; }
            private Android.Graphics.RectF Rectangle { get; set; }
            public int ResetTick { get; set; }
            public int EndDegree { get; set; }
            public int VerticalOff { get; set; }
            public string Character = string.Empty;
            private Android.Graphics.Matrix mMatrix;
            /// <summary>
            /// The matrix turns by 1 degree about (W/2, H/2), the view center, around which the
            /// inset rectangles are centered. Each transform therefore slides the arc one degree
            /// clockwise along the rectangle's oval.
            /// </summary>
            public TextRotationHelper(int initialtick, int W, int H, Android.Graphics.RectF rect)
            {
                Tick= this.InitialTick=initialtick;
                this.Width = W; this.Height = H; Rectangle = rect;
                mMatrix = new Android.Graphics.Matrix(); mMatrix.SetRotate(1.0f, W / 2, H / 2);
                Arc = CreateArc();
            }
            private Android.Graphics.Path CreateArc()
            {
                Android.Graphics.Path path = new Android.Graphics.Path();
                // The arc starts at InitialTick degrees and also sweeps InitialTick degrees.
                path.AddArc(Rectangle, InitialTick, InitialTick);
                return path;
            }
            public void DrawMe(ref Android.Graphics.Canvas can, ref Android.Graphics.Paint paint)
            {
                // With a horizontal offset of 0, the glyph sits at the arc's start, shifted across
                // the arc by VerticalOff.
                can.DrawTextOnPath(Character, Arc, 0, VerticalOff, paint);
            }
            public void AddTick(ref TextRotationHelper[] list, int index)
            {
                // Tick tracks the arc's current start angle. It begins at InitialTick and rises by
                // one per call, matching the 1-degree transform.
                Tick++;
                if (Tick > EndDegree)
                {
                    // Once past EndDegree, the rotated arc is replaced by a new helper at
                    // ResetTick rather than being rotated back. In the position label, '!' starts
                    // at 190 and resets after 171 ticks, and 'N' starts at 188 and resets after
                    // 173 ticks. By then '!' is at 172, so the 2-degree spacing and the letter
                    // order survive the wrap.
                    TextRotationHelper h = new TextRotationHelper(ResetTick, Width, Height, Rectangle)
                    {
                        Character = this.Character,
                        ResetTick = this.ResetTick, EndDegree = this.EndDegree,
                        VerticalOff = this.VerticalOff};
                    list[index] = h;
                    return;
                }
                // Rotates the stored path in place by the constructor's 1-degree matrix.
                Arc.Transform(mMatrix);
            }
        }
        public event VolumeChangedEventHandler OnVolumeChanged;
        public delegate void VolumeChangedEventHandler(object sender, VolumeEventArgs what);
        /// <summary>
        /// Volumen is a 0..1 fraction of the width, and PositionPercentage is a whole percent of
        /// the width.
        /// </summary>
        public class VolumeEventArgs:System.EventArgs
        {
            public SeekView.BarChangeType ChangeType { get; private set; }
            public float Volumen { get; private set; }
            public int PositionPercentage { get; private set; }
            public VolumeEventArgs(BarChangeType type, float vol, int pos)
            {
                this.ChangeType = type;this.Volumen = vol;this.PositionPercentage = pos;
            }
        }

        /// <summary>
        /// Every constructor calls InitializeVariables, so the preferences and the font exist
        /// however the view is created.
        /// </summary>
        public SeekView(Context context) : base(context)
        {
            InitializeVariables(context);
        }

        public SeekView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InitializeVariables(context);
        }

        public SeekView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            InitializeVariables(context);
        }

        public SeekView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            InitializeVariables(context);
        }
        private void InitializeVariables(Context context)
        {
            //====Needed to read preferences;
            mPreferences = new PreferencesControl(context);
            // The font is loaded from the app's assets and used for all of the circling text.
            mFont = Android.Graphics.Typeface.CreateFromAsset(context.Assets, "Font.ttf");
        }

        /// <summary>
        /// Colors are read again each time the view becomes visible, so preference changes made
        /// while it was hidden appear on the next showing.
        /// </summary>
        protected override void OnVisibilityChanged(View changedView, [GeneratedEnum] ViewStates visibility)
        {
            base.OnVisibilityChanged(changedView, visibility);
            if (IsInEditMode || visibility != ViewStates.Visible)
            { return; }
            this.color_buffer_current_glow = new Android.Graphics.Color(ContextCompat.GetColor(this.Context, Resource.Color.colorUnialPrimary_A50));
            this.color_buffer_current = new Android.Graphics.Color(ContextCompat.GetColor(this.Context, Resource.Color.colorPrimary));
            this.color_volume_glow = new Android.Graphics.Color(mPreferences.VolumeSeekBarGlowColor);
            this.color_volume = new Android.Graphics.Color(mPreferences.VolumeSeekBarBackgroundColor);
            this.color_volume_current_glow = new Android.Graphics.Color(ContextCompat.GetColor(this.Context, Resource.Color.colorAccent));
            this.color_volume_current = new Android.Graphics.Color(mPreferences.VolumeSeekBarColor);
            this.color_duration_glow = new Android.Graphics.Color(mPreferences.PositionSeekBarGlowColor);
            this.color_duration = new Android.Graphics.Color(mPreferences.PositionSeekBarBackgroundColor);
            this.color_duration_current_glow = new Android.Graphics.Color(mPreferences.PositionSeekBarColor);
            // An outer blur draws only the halo outside each stroke, so the glow paint adds a soft
            // edge under the solid stroke.
            mPaintglow.SetMaskFilter(new Android.Graphics.BlurMaskFilter(50.0f, Android.Graphics.BlurMaskFilter.Blur.Outer));
            // A size that came while the view was hidden built nothing, so it is built now.
            if (!IsRectangleInitialized) InitializeRectangle();
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            InitializeRectangle();
        }

        private bool IsRectangleInitialized { get; set; }
        private void InitializeRectangle()
        {
            int W = this.Width, H = this.Height;
            // Zero or negative sizes happen before layout. Building arcs then would give
            // degenerate rectangles, so the method waits for the next size change or showing.
            if(IsInEditMode||W<=0||H<=0 || this.Visibility != ViewStates.Visible)
            {
                return;
            }
            // Set before the arcs are built, because OnDraw and OnVisibilityChanged test it.
            this.IsRectangleInitialized = true;
            float offLeft=0, offTop = 0;
            // The insets are integer percentages of the size. For W=1000 and H=800 they are 90 and
            // 64, giving RectF(90, 64, 910, 736).
            offLeft = W * 9 / 100; offTop = H * 8 / 100;
            mRectangle_9x8 = new RectF(offLeft, offTop, W - offLeft, H - offTop);
            // The volume track starts at -210 degrees, which is 150 degrees clockwise from three
            // o'clock, at the lower left. It sweeps 120 degrees counter-clockwise through the
            // bottom to 30 degrees.
            mPath_Volume_Track.Reset(); mPath_Volume_Track.AddArc(mRectangle_9x8, -210.0f, -120); 
            offLeft = W * 7 / 100; offTop = H * 7 / 100;
            mRectangle_7x7 = new RectF(offLeft, offTop, W - offLeft, H - offTop);
            // The position track is the top half of the 7% oval, from 180 degrees at the left,
            // clockwise through 270 at the top, to 360.
            mPath_Duration_Track.Reset(); mPath_Duration_Track.AddArc(mRectangle_7x7, 180.0f, 180.0f);
            // Glyphs are placed 2 degrees apart. With EndDegree 360 and ResetTick 170, they circle
            // over the position arc.
            mTextRPosition = new TextRotationHelper[] {
                new TextRotationHelper(172, W, H, mRectangle_9x8)
                { Character = "¡", ResetTick = mTextPosTick, EndDegree = 360, VerticalOff = 70},
                new TextRotationHelper(174, W, H, mRectangle_9x8)
                { Character = "P", ResetTick = mTextPosTick, EndDegree = 360, VerticalOff = 70},
                new TextRotationHelper(176, W, H, mRectangle_9x8)
                { Character = "O", ResetTick = mTextPosTick, EndDegree = 360, VerticalOff = 70},
                new TextRotationHelper(178, W, H, mRectangle_9x8)
                { Character = "S", ResetTick = mTextPosTick, EndDegree = 360, VerticalOff = 70},
                new TextRotationHelper(180, W, H, mRectangle_9x8)
                { Character = "I", ResetTick = mTextPosTick, EndDegree = 360, VerticalOff = 70},
                new TextRotationHelper(182, W, H, mRectangle_9x8)
                { Character = "C", ResetTick = mTextPosTick, EndDegree = 360, VerticalOff = 70},
                new TextRotationHelper(184, W, H, mRectangle_9x8)
                { Character = "I", ResetTick = mTextPosTick, EndDegree = 360, VerticalOff = 70},
                new TextRotationHelper(186, W, H, mRectangle_9x8)
                { Character = "O", ResetTick = mTextPosTick, EndDegree = 360, VerticalOff = 70},
                new TextRotationHelper(188, W, H, mRectangle_9x8)
                { Character = "N", ResetTick = mTextPosTick, EndDegree = 360, VerticalOff = 70},
                new TextRotationHelper(190, W, H, mRectangle_9x8)
                { Character = "!", ResetTick = mTextPosTick, EndDegree = 360, VerticalOff = 70}
            };
            // Volume glyphs start at 22 degrees and run to 160 before jumping back to 20, which
            // keeps them along the lower part of the oval where the volume arc lies.
            mTextRVolume = new TextRotationHelper[] {
                new TextRotationHelper(22, W, H, mRectangle_9x8)
                { Character = "¡", ResetTick = mTextVolTick, EndDegree = 160, VerticalOff = 80},
                new TextRotationHelper(24, W, H, mRectangle_9x8)
                { Character = "V", ResetTick = mTextVolTick, EndDegree = 160, VerticalOff = 80},
                new TextRotationHelper(26, W, H, mRectangle_9x8)
                { Character = "O", ResetTick = mTextVolTick, EndDegree = 160, VerticalOff = 80},
                new TextRotationHelper(28, W, H, mRectangle_9x8)
                { Character = "L", ResetTick = mTextVolTick, EndDegree = 160, VerticalOff = 80},
                new TextRotationHelper(30, W, H, mRectangle_9x8)
                { Character = "U", ResetTick = mTextVolTick, EndDegree = 160, VerticalOff = 80},
                new TextRotationHelper(32, W, H, mRectangle_9x8)
                { Character = "M", ResetTick = mTextVolTick, EndDegree = 160, VerticalOff = 80},
                new TextRotationHelper(34, W, H, mRectangle_9x8)
                { Character = "E", ResetTick = mTextVolTick, EndDegree = 160, VerticalOff = 80},
                new TextRotationHelper(36, W, H, mRectangle_9x8)
                { Character = "N", ResetTick = mTextVolTick, EndDegree = 160, VerticalOff = 80},
                new TextRotationHelper(38, W, H, mRectangle_9x8)
                { Character = "!", ResetTick = mTextVolTick, EndDegree = 160, VerticalOff = 80}
            };

            // A podcast set before the view had a size built its text path on the placeholder
            // rectangle, so the path is rebuilt here on the real one.
            if (mPodcast != null)
            {
                mPodcastText = string.Format("{0} {1}",Podcast.Title,Podcast.Description);
                mPath_Podcast_TEXT = new Path();
                mPath_Podcast_TEXT.AddArc(mRectangle_9x8, 0.0f, 360.0f);
            }
        }

        /// <summary>
        /// Converts between the 0..1 player volume and pixels: the getter divides VolumePosition by
        /// Width and the setter multiplies by Width. With Width 1000, a volume of 0.55 becomes 550
        /// pixels, which reads back as 0.55.
        /// </summary>
        public float Volume{ 
            get{
                float percent = 0.0f;
                if (VolumePosition > 0)
                {percent = (VolumePosition * 100) / this.Width;
                    return percent / 100; }
                return percent; }
                set{
                    VolumePosition = value * 100 * this.Width / 100;
                }
            }

        private float VolumePosition{
            get{
                return mVolumePosition;
            }

            set{
                // The arc path is rebuilt only when the value changes.
                if (!value.Equals(mVolumePosition))
                {
                    mPath_Volume_SeekBar = new Path();
                    mVolumePosition = value;
                    // The sweep is the width fraction times 120 degrees. For example, 550 of 1000
                    // pixels gives 66 degrees, drawn counter-clockwise from -210 like the track.
                    mTick_Volume = value * 100 / this.Width * 120 / 100;
                    mPath_Volume_SeekBar.AddArc(mRectangle_9x8, -210.0f, -mTick_Volume);
                }
            }
        }
        public PodcastTable Podcast {
            get{return mPodcast;}
            set
            {
                this.mPodcast = value;
                // Cleared first so that a null podcast hides the text, which DrawPodcastText
                // checks.
                mPodcastText=null;
                if (value != null) { 
                    mPodcastText = string.Format("{0} {1}", Podcast.Title, Podcast.Description);
                    // Resetting the path also undoes the rotation UpdateFrame has applied, so the
                    // text starts again at 0 degrees.
                    mPath_Podcast_TEXT.Reset(); mPath_Podcast_TEXT.AddArc(mRectangle_9x8, 0.0f, 360.0f);
                }
            }
        }
        /// <summary>
        /// Position as a percent of the width, from 0 to 100, not a fraction as Volume returns.
        /// </summary>
        private float DurationPercentage()
        {
            float percent = 0.0f;
            if (DurationPosition > 0)
            {
                percent = (DurationPosition * 100) / this.Width;
            }
            return percent;
        }
        private void SetDurationAndPosition(int duration, int position)
        {
            // A zero or negative duration or position leaves the bar where it was.
            if (duration <=0 || position <= 0)
            { return; }
            // Integer math first truncates to a whole percent. For example, duration 200000 and
            // position 50000 give 25, and 25 * 1080 / 100 = 270 pixels on a 1080-wide view.
            DurationPosition = (position * 100 / duration) * this.Width / 100;
        }

        private float DurationPosition {
            get{
                return mDurationPosition;
            }
            set{
                if (!value.Equals(mDurationPosition))
                {
                    mDurationPosition = value;
                    // The sweep is the width fraction times 180 degrees. For example, 270 of 1080
                    // pixels gives 45 degrees along the top arc.
                    mTick_DurationPosition = value * 100 / this.Width * 180 / 100;
                    mPath_DurationPosition = new Path();
                    mPath_DurationPosition.AddArc(mRectangle_7x7, 180.0f, mTick_DurationPosition);
                }
            }
        }


        public override bool OnTouchEvent(MotionEvent e)
        {
            // Returning false lets a disabled view pass the touch on.
            if (Enabled == false)
            {
                return false;
            }
            if (e.Action == MotionEventActions.Down)
            {
                // A touch in the lower half picks the volume arc and a touch in the upper half
                // picks the position arc, matching where each arc is drawn.
                action_touch = e.GetY() > this.Height / 2 ? CHANGED_VOLUME : CHANGED_DURATION;
                start_position = action_touch == CHANGED_VOLUME ? VolumePosition : DurationPosition;
                start_x = e.GetX();
            }
            else if (e.Action == MotionEventActions.Up)
            {
                // Both bars report through the single OnVolumeChanged event, with ChangeType
                // naming the dragged bar and both values sent either way. An Up with no prior Down
                // leaves action_touch at CHANGED_NONE and raises nothing.
                if (action_touch == CHANGED_VOLUME)
                {OnVolumeChanged?.Invoke(this,new VolumeEventArgs(BarChangeType.Volumen, Volume, (int)DurationPercentage()));}
                else if (action_touch == CHANGED_DURATION)
                {OnVolumeChanged?.Invoke(this, new VolumeEventArgs(BarChangeType.Duration, Volume, (int)DurationPercentage()));}
                action_touch = CHANGED_NONE; start_x = 0.0f;
            }
            else if (e.Action == MotionEventActions.Cancel)
            {
                // A gesture that a parent took ends without a change, and the bars follow the
                // player again.
                action_touch = CHANGED_NONE; start_x = 0.0f;
            }
            else if (e.Action == MotionEventActions.Move)
            {
                // factor is the absolute horizontal distance from the Down point. Which side of
                // start_x the finger is on decides whether factor is added or subtracted.
                float factor = 0.0f;
                if (e.GetX() < start_x)
                {factor = start_x - e.GetX();}
                else if (e.GetX() > start_x)
                {factor = e.GetX() - start_x;}
                // Movements under one pixel are ignored, which also skips the Move where X equals
                // start_x.
                if (factor < 1)
                {return true;}
                // The offsets apply only while the Down X differs from the bar's pixel value at
                // Down. When the two are equal, the value is only clamped.
                bool checkchange = (start_x > start_position || start_x < start_position);
                if (action_touch == CHANGED_VOLUME)
                {
                    if (checkchange && start_x> e.GetX())
                    {
                        VolumePosition = start_position - factor;
                    }
                    else if (checkchange && start_x < e.GetX())
                    {
                        // With Width 1000, a bar at 400, a Down at X 200 and the finger now at
                        // 350, factor is 150 and the new value is 550.
                        VolumePosition = start_position + factor;
                    }
                    // Clamped to 0..Width so that the sweep stays within the 120-degree track.
                    VolumePosition = VolumePosition < 0.0f ? 0.0f : VolumePosition > this.Width ? this.Width : VolumePosition;
                }
                else if (action_touch == CHANGED_DURATION)
                {
                    if (checkchange && start_x > e.GetX())
                    {
                        DurationPosition = start_position - factor;
                    }
                    else if (checkchange && start_x < e.GetX())
                    {
                        DurationPosition = start_position + factor;
                    }
                    // The same clamp for position keeps its sweep within 180 degrees.
                    DurationPosition = DurationPosition < 0.0f ? 0.0f : DurationPosition > this.Width ? this.Width : DurationPosition;
                }
                // Redraws at once, because the animator skips its own refresh while a drag is
                // active.
                this.Invalidate();
            }
            // Returning true for every event type keeps this view receiving the rest of the
            // gesture.
            return true;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // Nothing is drawn or animated until InitializeRectangle has built the arcs.
            if(this.Visibility!=ViewStates.Visible||IsInEditMode||!IsRectangleInitialized)
            {
                return;
            }
            // The animator starts only once, on the first real draw, and keeps calling UpdateFrame
            // after that.
            if (mAnimationLoop == null)
            {
                mAnimationLoop = new TimeAnimator();
                mAnimationLoop.RepeatMode=ValueAnimatorRepeatMode.Restart;
                mAnimationLoop.Time += UpdateFrame;
                mAnimationLoop.Start();
            }
            // The call order sets the layering: bars first, then the two labels and the podcast
            // text on top. Each draw method sets up the shared mPaint for itself.
            DrawSeekBars(ref canvas);
            DrawVolText(ref canvas);
            DrawPosText(ref canvas);
            DrawPodcastText(ref canvas);
        }

        private void UpdateFrame(object sender, TimeAnimator.TimeEventArgs e)
        {
            if(this.IxtarexBinder==null||this.Visibility==ViewStates.Gone||IsInEditMode)
            { return; }
            // DeltaTime is the number of milliseconds since the previous frame, and both counters
            // add it up.
            this.mLastFrameUpdate_Invalidate += e.DeltaTime;
            this.mLastFrameUpdate_Text += e.DeltaTime;
            // Each step needs more than 30 ms. Every glyph moves one degree and the podcast path
            // turns one degree about the center, so the text circles at under about 33 degrees a
            // second.
            if (this.mLastFrameUpdate_Text > 30)
            {
                this.mLastFrameUpdate_Text = 0;
                for (int i = 0; i < mTextVolTick_SIZE; i++)
                {
                    // AddTick may replace the element at index i, so the array is passed by ref
                    // and read again on the next pass.
                    mTextRVolume[i].AddTick(ref mTextRVolume, i);
                }
                for(int i=0;i< mTextPosTick_SIZE; i++)
                {
                    mTextRPosition[i].AddTick(ref mTextRPosition,i);
                }
                Android.Graphics.Matrix matrix = new Android.Graphics.Matrix();
                matrix.SetRotate(1.0f, this.Width /2, this.Height / 2);
                mPath_Podcast_TEXT.Transform(matrix);
            }
            if (this.mLastFrameUpdate_Invalidate > 30)
            {
                this.mLastFrameUpdate_Invalidate = 0;
                // During a drag the player values are not read, so they cannot override the
                // finger. Invalidate runs before the fetch, so the fetched values show on the next
                // refresh.
                if (action_touch == CHANGED_NONE)
                {
                    this.Invalidate();
                    SetDurationAndPosition(IxtarexBinder.Player.Duration, IxtarexBinder.Player.CurrentPosition);
                    this.Volume = this.IxtarexBinder.Player.Volume;
                }
            }
        }
        private void DrawSeekBars(ref Android.Graphics.Canvas can)
        {
            // Each layer draws the blurred glow paint under the solid paint on the same path.
            mPaintglow.AntiAlias = true;
            mPaintglow.StrokeCap = Android.Graphics.Paint.Cap.Round;
            mPaintglow.SetStyle(Android.Graphics.Paint.Style.Stroke);
            mPaintglow.StrokeWidth = 30.0f;
            mPaintglow.StrokeCap = Android.Graphics.Paint.Cap.Square;
            mPaintglow.StrokeWidth = 130;
            mPaintglow.Color = color_volume_glow;
            mPaint.AntiAlias = true;
            mPaint.StrokeCap = Android.Graphics.Paint.Cap.Square;
            mPaint.SetStyle(Android.Graphics.Paint.Style.Stroke);
            mPaint.StrokeWidth = 100.0f;
            mPaint.Color = color_volume;
            can.DrawPath(mPath_Volume_Track, mPaintglow);
            can.DrawPath(mPath_Volume_Track, mPaint);
            mPaintglow.StrokeCap = Android.Graphics.Paint.Cap.Square;
            mPaintglow.StrokeWidth = 100.0f;
            mPaintglow.Color = color_volume_current_glow;
            mPaint.Color = color_volume_current;
            can.DrawPath(mPath_Volume_SeekBar, mPaintglow);
            can.DrawPath(mPath_Volume_SeekBar, mPaint);
            mPaintglow.StrokeCap = Android.Graphics.Paint.Cap.Square;
            mPaintglow.StrokeWidth = 130.0f;
            mPaintglow.Color = color_duration_glow;
            mPaint.Color = color_duration;
            can.DrawPath(mPath_Duration_Track, mPaintglow);
            can.DrawPath(mPath_Duration_Track, mPaint);
            mPaintglow.StrokeCap = Android.Graphics.Paint.Cap.Square;
            mPaintglow.StrokeWidth = 130.0f;
            mPaintglow.Color = color_duration_current_glow;
            mPaint.Color = color_duration_current_glow;
            // The current position arc is drawn with the solid paint only, with no glow beneath
            // it.
            can.DrawPath(mPath_DurationPosition, mPaint);
            mPaintglow.StrokeCap = Android.Graphics.Paint.Cap.Round;
            mPaintglow.StrokeWidth = 20.0f;
            mPaint.StrokeWidth = 9.0f;
        }
        private void DrawVolText(ref Android.Graphics.Canvas can)
        {
            mPaint.AntiAlias = true;
            mPaint.StrokeCap = Android.Graphics.Paint.Cap.Round;
            mPaint.SetStyle(Android.Graphics.Paint.Style.Fill);
            mPaint.StrokeWidth = 0.0f; mPaint.TextSize = 20.0f;
            mPaint.SetTypeface(mFont);
            mPaint.Color=color_volume;
            for(int i=0;i< mTextVolTick_SIZE; i++)
            {
                mTextRVolume[i].DrawMe(ref can, ref mPaint);
            }
        }
        private void DrawPosText(ref Android.Graphics.Canvas can)
        {
            mPaint.AntiAlias = true;
            mPaint.StrokeCap = Android.Graphics.Paint.Cap.Round;
            mPaint.SetStyle(Android.Graphics.Paint.Style.Fill);
            mPaint.StrokeWidth = 0.0f; mPaint.TextSize = 20.0f;
            mPaint.SetTypeface(mFont);
            // The position label also uses the volume background color.
            mPaint.Color = color_volume;
            for (int i = 0; i < mTextPosTick_SIZE; i++)
            {
                mTextRPosition[i].DrawMe(ref can, ref mPaint);
            }
        }
        /// <summary>
        /// Skipped when no podcast is set. Otherwise the text follows mPath_Podcast_TEXT, which
        /// UpdateFrame keeps turning, at a vertical offset of 100.
        /// </summary>
        private void DrawPodcastText(ref Android.Graphics.Canvas can)
        {
            if (mPodcastText == null)
            { return; }
            mPaint.AntiAlias = true;
            mPaint.StrokeCap = Android.Graphics.Paint.Cap.Round;
            mPaint.SetStyle(Android.Graphics.Paint.Style.Fill);
            mPaint.StrokeWidth = 0.0f; mPaint.TextSize = 20.0f;
            mPaint.SetTypeface(mFont);
            mPaint.Color = color_volume;
            can.DrawTextOnPath(mPodcastText, mPath_Podcast_TEXT, 0, 100, mPaint);
        }
    }
}
