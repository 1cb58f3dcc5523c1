// Part of the stand-in for the Android platform (Mono.Android and the support library): views, layout inflation, touch, windows, view animations.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;
using Android.Widget;
using AndroidDevice;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }
    public enum WindowManagerTypes { Phone = 2002 }
    [Flags] public enum WindowManagerFlags { NotFocusable = 8 }
    [Flags] public enum GravityFlags { Left = 3, Top = 48 }

    public class View : Java.Lang.Object
    {
        static readonly Canvas canvas = new();
        internal ViewGroup Parent;
        internal Win RootOf;
        internal string Background;
        internal int Animating;
        int width, height;
        bool enabled = true, drawPending;
        ViewStates visibility;
        ViewGroup.LayoutParams layoutParams;
        IOnClickListener clickListener;

        public View(Context context) => Context = context;
        public View(Context context, IAttributeSet attrs) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context) { }

        public Context Context { get; }
        public virtual int Id { get; set; } = -1;
        public Java.Lang.Object Tag { get; set; }
        public int Width => width;
        public int Height => height;
        public int Left { get; set; }
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public bool IsInEditMode => false;
        public virtual bool Enabled { get => enabled; set => enabled = value; }

        public virtual ViewStates Visibility
        {
            get => visibility;
            set
            {
                if (visibility == value) return;
                visibility = value;
                Device.Current?.RequestLayout();
                Each(v => v.OnVisibilityChanged(this, value));
                if (value == ViewStates.Visible) Invalidate();
            }
        }

        public ViewGroup.LayoutParams LayoutParameters
        {
            get => layoutParams;
            set { layoutParams = value; Device.Current?.RequestLayout(); }
        }

        public event EventHandler Click;
        public event EventHandler<TouchEventArgs> Touch;

        public void SetOnClickListener(IOnClickListener l) => clickListener = l;

        public void SetBackgroundResource(int resid)
        {
            Context.Resources.LoadDrawable(resid);
            Background = Context.Resources.Describe(resid);
        }

        public void SetBackgroundColor(Color color) => Background = "#" + color.ToArgb().ToString("X8");
        public void StartAnimation(Animations.Animation animation) => animation.Run(this);
        public T FindViewById<T>(int id) where T : View => (T)Find(id);
        public bool Post(Action action) => PostDelayed(action, 0);

        public bool PostDelayed(Action action, long delayMillis)
        {
            Device.Need.Post(action, delayMillis);
            return true;
        }

        public void Invalidate()
        {
            var device = Device.Current;
            if (drawPending || device == null || Window == null) return;
            drawPending = true;
            device.Post(() =>
            {
                drawPending = false;
                if (Shown) OnDraw(canvas);
            });
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // Any Up inside the bounds clicks, and every event counts as handled. Android's View
            // does so only when the view is clickable and returns false otherwise.
            if (e.Action == MotionEventActions.Up && e.GetX() >= 0 && e.GetY() >= 0 && e.GetX() < width && e.GetY() < height) PerformClick();
            return true;
        }

        protected internal virtual void OnDraw(Canvas canvas) { }
        protected internal virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected internal virtual void OnVisibilityChanged(View changedView, [GeneratedEnum] ViewStates visibility) { }

        internal void PerformClick()
        {
            if (clickListener != null) clickListener.OnClick(this);
            else Click?.Invoke(this, EventArgs.Empty);
        }

        internal bool Dispatch(MotionEvent e)
        {
            // A disabled view gets no touch and returns false here. On Android, a disabled view
            // that is clickable still consumes the touch without acting on it.
            if (!Shown || !Enabled) return false;
            if (Touch != null)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                if (args.Handled) return true;
            }
            return OnTouchEvent(e);
        }

        internal Win Window
        {
            get
            {
                var v = this;
                while (v.Parent != null) v = v.Parent;
                return v.RootOf is { Live: true } w ? w : null;
            }
        }

        internal bool Shown
        {
            get
            {
                for (var v = this; v != null; v = v.Parent) if (v.visibility != ViewStates.Visible) return false;
                return Window != null;
            }
        }

        internal (float x, float y) ScreenPosition
        {
            get
            {
                float x = 0, y = 0;
                for (var v = this; v != null; v = v.Parent) { x += v.Left + v.TranslationX; y += v.TranslationY; }
                var p = Window?.Params;
                return p == null ? (x, y) : (x + p.X, y + p.Y);
            }
        }

        internal virtual View Find(int id) => Id == id ? this : null;
        internal virtual IEnumerable<View> Children => Enumerable.Empty<View>();
        /// <summary>
        /// Wrap-content views get a fixed 100 pixels here whatever their content, whereas Android
        /// measures the content.
        /// </summary>
        internal virtual int WrapWidth => 100;
        internal virtual int WrapHeight => 100;

        internal void Each(Action<View> action)
        {
            action(this);
            foreach (var c in Children.ToList()) c.Each(action);
        }

        internal void Attached() => Each(v => { v.OnVisibilityChanged(v, v.visibility); v.Invalidate(); });

        internal void Measure(int parentWidth, int parentHeight)
        {
            if (visibility == ViewStates.Gone) return;
            int w = layoutParams == null ? (Parent == null ? parentWidth : WrapWidth) : Dim(layoutParams.Width, parentWidth, WrapWidth);
            int h = layoutParams == null ? (Parent == null ? parentHeight : WrapHeight) : Dim(layoutParams.Height, parentHeight, WrapHeight);
            if (w != width || h != height)
            {
                int oldw = width, oldh = height;
                width = w;
                height = h;
                OnSizeChanged(w, h, oldw, oldh);
                Invalidate();
            }
            foreach (var c in Children.ToList()) c.Measure(w, h);
        }

        static int Dim(int spec, int parent, int wrap) => spec == ViewGroup.LayoutParams.MatchParent ? parent : spec == ViewGroup.LayoutParams.WrapContent ? wrap : spec;

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
    }

    public abstract class ViewGroup : View
    {
        internal readonly List<View> Kids = new();
        protected ViewGroup(Context context) : base(context) { }

        public virtual void AddView(View child)
        {
            if (child.Parent != null) throw new InvalidOperationException("The specified child already has a parent.");
            Kids.Add(child);
            child.Parent = this;
            Device.Current?.RequestLayout();
            if (Window != null) child.Attached();
        }

        internal void RemoveView(View child)
        {
            if (!Kids.Remove(child)) return;
            child.Parent = null;
            Device.Current?.RequestLayout();
        }

        internal void RemoveAll()
        {
            foreach (var c in Kids.ToList()) RemoveView(c);
        }

        internal override IEnumerable<View> Children => Kids;
        internal override View Find(int id) => Id == id ? this : Kids.Select(c => c.Find(id)).FirstOrDefault(v => v != null);

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;
        internal MotionEvent(MotionEventActions action, float x, float y, float rawX, float rawY)
        {
            Action = action;
            this.x = x;
            this.y = y;
            RawX = rawX;
            RawY = rawY;
        }

        public MotionEventActions Action { get; }
        public float RawX { get; }
        public float RawY { get; }
        public float GetX() => x;
        public float GetY() => y;
    }

    public class LayoutInflater : Java.Lang.Object
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        readonly Context context;
        LayoutInflater(Context context) => this.context = context;

        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public static LayoutInflater FromContext(Context context) => From(context);
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = resource == Android.Resource.Layout.SelectDialogItem
                ? new TextView(context) { LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent) }
                : Create(context.Resources.Layout(resource), context.Resources);
            if (root == null || !attachToRoot) return view;
            root.AddView(view);
            return root;
        }

        /// <summary>
        /// Only id, the two layout sizes, text, src, background and visibility are read, and the
        /// constructor gets a null attribute set. Android hands all the XML attributes to the
        /// view's constructor.
        /// </summary>
        View Create(XElement e, Resources res)
        {
            var tag = e.Name.LocalName;
            var type = (tag.Contains('.')
                ? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(tag, false, true)).FirstOrDefault(t => t != null)
                : typeof(View).Assembly.GetType("Android.Widget." + tag) ?? typeof(View).Assembly.GetType("Android.Views." + tag))
                ?? throw new InvalidOperationException("Binary XML file: Error inflating class " + tag);
            var withAttrs = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            var view = (View)(withAttrs != null ? withAttrs.Invoke(new object[] { context, null }) : Activator.CreateInstance(type, context));
            string A(string name) => (string)e.Attribute(android + name);
            if (A("id") is string id && res.TryId(id.Substring(id.IndexOf('/') + 1), out var value)) view.Id = value;
            view.LayoutParameters = new ViewGroup.LayoutParams(Size(A("layout_width"), res), Size(A("layout_height"), res));
            if (A("text") is string text && view is TextView tv) tv.Text = res.Resolve(text);
            if (A("src") is string src && view is ImageView iv) iv.SetImageResource(res.Ref(src));
            if (A("background") is string bg)
            {
                if (bg.StartsWith("#") || bg.StartsWith("@color/")) view.SetBackgroundColor(new Color(res.ParseColor(bg)));
                else view.SetBackgroundResource(res.Ref(bg));
            }
            if (A("visibility") is string vis) view.Visibility = vis == "gone" ? ViewStates.Gone : vis == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (view is ViewGroup group) foreach (var child in e.Elements()) group.AddView(Create(child, res));
            return view;
        }

        /// <summary>
        /// A missing size becomes WrapContent here, whereas Android's inflater throws. The unit
        /// after the number is dropped, so 16dp and 16px both give 16, whereas Android scales dp by
        /// the screen density.
        /// </summary>
        static int Size(string spec, Resources res)
        {
            if (spec == null || spec == "wrap_content") return ViewGroup.LayoutParams.WrapContent;
            if (spec is "match_parent" or "fill_parent") return ViewGroup.LayoutParams.MatchParent;
            if (spec.StartsWith("@dimen/")) spec = res.Value("dimen", spec.Substring(7)).Value.Trim();
            return (int)float.Parse(new string(spec.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray()), System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
        void AddView(View view, ViewGroup.LayoutParams @params);
        void UpdateViewLayout(View view, ViewGroup.LayoutParams @params);
        void RemoveView(View view);
    }

    sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
        public void AddView(View view, ViewGroup.LayoutParams @params) => Device.Need.AddOverlay(view, @params);
        public void UpdateViewLayout(View view, ViewGroup.LayoutParams @params) => view.LayoutParameters = @params;
        public void RemoveView(View view) => Device.Need.Close(view.RootOf);
    }

    public class Display : Java.Lang.Object
    {
        internal Display() { }

        public void GetSize(Point outSize)
        {
            outSize.X = Device.Need.Width;
            outSize.Y = Device.Need.Height;
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams(int w, int h, WindowManagerTypes type, WindowManagerFlags flags, Format format) : base(w, h)
        {
            Type = type;
            Flags = flags;
            Format = format;
        }

        internal readonly WindowManagerTypes Type;
        internal readonly WindowManagerFlags Flags;
        internal readonly Format Format;
        public int X { get; set; }
        public int Y { get; set; }
        public GravityFlags Gravity { get; set; }
    }
}

namespace Android.Views.Animations
{
    public interface IInterpolator { }

    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator { }

    public abstract class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }
        public IInterpolator Interpolator { get; set; }
        public event EventHandler AnimationEnd;

        /// <summary>
        /// No frames are run and the interpolator is not used. The view's Animating count rises,
        /// and after Duration it falls and AnimationEnd fires if the view is still in a live
        /// window. Android draws the animation frame by frame.
        /// </summary>
        internal void Run(View view)
        {
            view.Animating++;
            Device.Need.Post(() => { view.Animating--; if (view.Window != null) AnimationEnd?.Invoke(this, EventArgs.Empty); }, Duration);
        }
    }

    public class AlphaAnimation : Animation
    {
        internal readonly float From, To;
        public AlphaAnimation(float fromAlpha, float toAlpha) { From = fromAlpha; To = toAlpha; }
    }

    public class RotateAnimation : Animation
    {
        internal readonly float From, To, PivotX, PivotY;
        public RotateAnimation(float fromDegrees, float toDegrees, float pivotX, float pivotY) { From = fromDegrees; To = toDegrees; PivotX = pivotX; PivotY = pivotY; }
    }
}
