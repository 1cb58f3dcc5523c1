// Part of the stand-in for the Android platform (Mono.Android and the support library): property animators driven by the main looper.
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidDevice;

namespace Android.Animation
{
    public enum ValueAnimatorRepeatMode { Restart = 1 }

    public abstract class Animator : Java.Lang.Object
    {
        const int FrameMs = 16;
        // Every running animator steps in one frame message, as the Choreographer does, so no
        // input comes between animators that end in the same frame.
        static readonly List<Animator> running = new();
        static Device frameOf;
        static bool framePending;
        long startedAt, lastFrame;
        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;

        public virtual void Start()
        {
            var device = Device.Need;
            if (frameOf != device) { running.Clear(); frameOf = device; framePending = false; }
            startedAt = lastFrame = device.Now;
            running.Remove(this);
            AnimationStart?.Invoke(this, EventArgs.Empty);
            running.Add(this);
            PostFrame(device);
        }

        static void PostFrame(Device device)
        {
            if (framePending) return;
            framePending = true;
            device.Post(Frame, FrameMs);
        }

        static void Frame()
        {
            framePending = false;
            var device = Device.Current;
            if (device != frameOf) return;
            long now = device.Now;
            foreach (var a in running.ToList())
            {
                if (!running.Contains(a)) continue;
                long delta = now - a.lastFrame;
                a.lastFrame = now;
                if (a.OnFrame(now - a.startedAt, delta)) continue;
                running.Remove(a);
                a.AnimationEnd?.Invoke(a, EventArgs.Empty);
            }
            if (running.Count > 0) PostFrame(device);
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
        /// <summary>
        /// The mode is stored, but nothing reads it, and there is no repeat count. An animator here
        /// therefore always runs once.
        /// </summary>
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
            // The first call gets the time since Start, which is about one 16 ms frame. Android's
            // TimeAnimator passes 0 as the delta on its first frame.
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
