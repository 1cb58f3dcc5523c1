// Part of the stand-in for the Android platform (Mono.Android and the support library): widgets, adapters and toasts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidDevice;

namespace Android.Widget
{
    public class TextView : View
    {
        int? fixedWidth, fixedHeight;
        public TextView(Context context) : base(context) { }
        public string Text { get; set; } = "";
        public void SetWidth(int pixels) { fixedWidth = pixels; Device.Current?.RequestLayout(); }
        public void SetHeight(int pixels) { fixedHeight = pixels; Device.Current?.RequestLayout(); }
        internal override int WrapWidth => fixedWidth ?? base.WrapWidth;
        internal override int WrapHeight => fixedHeight ?? base.WrapHeight;
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        internal string Source;
        public ImageView(Context context) : base(context) { }
        public Drawable Drawable { get; private set; }

        public void SetImageResource(int resId)
        {
            Drawable = Context.Resources.LoadDrawable(resId);
            Source = Context.Resources.Describe(resId);
            Device.Current?.RequestLayout();
        }

        internal override int WrapWidth => (Drawable as BitmapDrawable)?.Bitmap.Width ?? base.WrapWidth;
        internal override int WrapHeight => (Drawable as BitmapDrawable)?.Bitmap.Height ?? base.WrapHeight;
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public enum LayoutRules { CenterInParent = 13 }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            internal readonly List<LayoutRules> Rules = new();
            public LayoutParams(int w, int h) : base(w, h) { }
            public void AddRule(LayoutRules verb) => Rules.Add(verb);
        }
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        internal event Action Changed;
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public class ArrayAdapter : BaseAdapter
    {
        readonly Context context;
        readonly int resource;
        readonly IList objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList objects)
        {
            this.context = context;
            resource = textViewResourceId;
            this.objects = objects;
        }

        public override int Count => objects.Count;
        public override Java.Lang.Object GetItem(int position) => objects[position] as Java.Lang.Object ?? objects[position]?.ToString();
        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(context).Inflate(resource, parent, false);
            // Unlike Android's ArrayAdapter, which throws when the inflated layout is not a
            // TextView, this stub returns such a view unchanged and without text.
            if (view is TextView text) text.Text = objects[position]?.ToString();
            return view;
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        BaseAdapter adapter;
        protected AdapterView(Context context) : base(context) { }

        public BaseAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null) adapter.Changed -= Refresh;
                adapter = value;
                if (adapter != null) adapter.Changed += Refresh;
                Refresh();
            }
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        internal abstract void Refresh();

        internal void RaiseClick(int position) => ItemClick?.Invoke(this, new ItemClickEventArgs(position));
        internal void RaiseLongClick(int position) => ItemLongClick?.Invoke(this, new ItemLongClickEventArgs(position));
        internal void RaiseSelected(int position) => ItemSelected?.Invoke(this, new ItemSelectedEventArgs(position));

        /// <summary>
        /// Carries only Position, whereas Xamarin's item event arguments also carry the parent, the
        /// clicked view and the row id.
        /// </summary>
        public class ItemClickEventArgs : EventArgs
        {
            internal ItemClickEventArgs(int position) => Position = position;
            public int Position { get; }
        }

        public class ItemLongClickEventArgs : EventArgs
        {
            internal ItemLongClickEventArgs(int position) => Position = position;
            public int Position { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            internal ItemSelectedEventArgs(int position) => Position = position;
            public int Position { get; }
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context) { }

        internal override void Refresh()
        {
            var old = Kids.ToList();
            RemoveAll();
            // Unlike Android's ListView, which creates rows only for the visible part of the list,
            // this stub builds a child for every item, handing row i the old child at the same
            // index as its convertView.
            for (int i = 0; i < (Adapter?.Count ?? 0); i++) AddView(Adapter.GetView(i, i < old.Count ? old[i] : null, this));
        }
    }

    public class Spinner : AdapterView
    {
        public Spinner(Context context) : base(context) { }
        public int SelectedItemPosition { get; private set; } = -1;

        internal override void Refresh()
        {
            SelectedItemPosition = Adapter?.Count > 0 ? 0 : -1;
            Show();
            if (SelectedItemPosition == 0) Device.Need.Post(() => { if (SelectedItemPosition == 0) RaiseSelected(0); });
        }

        internal void Select(int position)
        {
            if (position < 0 || position >= (Adapter?.Count ?? 0)) throw new ArgumentOutOfRangeException(nameof(position));
            SelectedItemPosition = position;
            Show();
            RaiseSelected(position);
        }

        void Show()
        {
            var old = Kids.FirstOrDefault();
            RemoveAll();
            if (SelectedItemPosition >= 0) AddView(Adapter.GetView(SelectedItemPosition, old, this));
        }
    }

    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        readonly string text;
        readonly ToastLength duration;
        Toast(string text, ToastLength duration) { this.text = text; this.duration = duration; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text, duration);
        public View View { get; set; }

        public void Show()
        {
            var texts = new List<string>();
            View?.Each(v => { if (v is TextView t && !string.IsNullOrEmpty(t.Text)) texts.Add(t.Text); });
            // Nothing is drawn: the device gets the custom view's nonempty TextView texts joined
            // by spaces, or else the MakeText text, with 2000 or 3500 ms, the lengths Android uses
            // for short and long.
            Device.Need.ShowToast(View, texts.Count > 0 ? string.Join(" ", texts) : text, duration == ToastLength.Long ? 3500 : 2000);
        }
    }
}
