// Part of the stand-in for the Android platform (Mono.Android and the support library): property animators driven by the main looper.
using System;
using AndroidDevice;

namespace Android.Animation
{
    public enum ValueAnimatorRepeatMode { Restart = 1 }

    public abstract class Animator : Java.Lang.Object
    {
        const int FrameMs = 16;
        int run;
        long startedAt, lastFrame;
        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;

        public virtual void Start()
        {
            var device = Device.Need;
            int current = ++run;
            startedAt = lastFrame = device.Now;
            AnimationStart?.Invoke(this, EventArgs.Empty);
            void Frame()
            {
                if (current != run || Device.Current != device) return;
                long now = device.Now, delta = now - lastFrame;
                lastFrame = now;
                if (OnFrame(now - startedAt, delta)) device.Post(Frame, FrameMs);
                else AnimationEnd?.Invoke(this, EventArgs.Empty);
            }
            device.Post(Frame, FrameMs);
        }

        internal abstract bool OnFrame(long elapsed, long delta);
    }

    public class ValueAnimator : Animator
    {
        int[] values = { 0, 0 };
        long duration = 300;
        internal ValueAnimator() { }

        public static ValueAnimator OfInt(params int[] values) => new ValueAnimator { values = values, AnimatedValue = new Java.Lang.Integer(values[0]) };
        public ValueAnimator SetDuration(long duration) { this.duration = duration; return this; }
        public Java.Lang.Object AnimatedValue { get; private set; }
        public ValueAnimatorRepeatMode RepeatMode { get; set; }
        public event EventHandler<AnimatorUpdateEventArgs> Update;

        internal override bool OnFrame(long elapsed, long delta)
        {
            double t = duration <= 0 ? 1 : Math.Min(1.0, (double)elapsed / duration);
            double f = (Math.Cos((t + 1) * Math.PI) / 2 + 0.5) * (values.Length - 1);
            int i = Math.Min((int)f, values.Length - 2);
            AnimatedValue = new Java.Lang.Integer(values.Length == 1 ? values[0] : (int)(values[i] + (f - i) * (values[i + 1] - values[i])));
            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
            return t < 1;
        }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            internal AnimatorUpdateEventArgs(ValueAnimator animation) => Animation = animation;
            public ValueAnimator Animation { get; }
        }
    }

    public class TimeAnimator : ValueAnimator
    {
        public event EventHandler<TimeEventArgs> Time;

        internal override bool OnFrame(long elapsed, long delta)
        {
            Time?.Invoke(this, new TimeEventArgs(delta));
            return true;
        }

        public class TimeEventArgs : EventArgs
        {
            internal TimeEventArgs(long deltaTime) => DeltaTime = deltaTime;
            public long DeltaTime { get; }
        }
    }
}
