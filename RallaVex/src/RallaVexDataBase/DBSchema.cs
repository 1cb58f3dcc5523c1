/*
 * Defines the rows of the app's SQLite tables as classes mapped by the SQLite attributes, one
 * class per table, each keyed by an auto-incremented _id column. Every class except VersionTable
 * also implements Android's IParcelable, so a row can be packed into a Parcel and rebuilt.
 * WriteToParcel writes the fields in a fixed order, and the Parcel constructor reads them back in
 * that same order. A static CREATOR field, exported through ExportField, returns a creator object
 * whose CreateFromParcel calls that constructor. Members inherited from Java.Lang.Object are
 * re-declared with Ignore so the mapper does not treat them as columns.
 */
using System;
using Android.OS;
using Android.Runtime;
using SQLite;

namespace RallaVex.RallaVexDataBase
{
    /// <summary>
    /// Blog row; TheDate is kept as a string rather than a date type.
    /// </summary>
    [Table("Blog")]
    public class BlogTable:Java.Lang.Object, IParcelable
    {
        /// <summary>
        /// Maps Id to the column _id as primary key, with the value assigned by the database on
        /// insert.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("_id")]
        public long Id { get; set; }

        public string Title { get; set; }

        public string TheDate { get; set; }

        public string Description { get; set; }

        public string Link { get; set; }

        /// <summary>
        /// Parameterless constructor used when the mapper creates rows it reads from the table.
        /// </summary>
        public BlogTable()
        {

        }

        /// <summary>
        /// Reads fields in exactly the order WriteToParcel writes them: the long Id, then four
        /// strings; changing one side without the other shifts every later field.
        /// </summary>
        public BlogTable(Parcel source)
        {
            Id = source.ReadLong();
            Title = source.ReadString();
            TheDate = source.ReadString();
            Description = source.ReadString();
            Link = source.ReadString(); 
        }

        /// <summary>
        /// Ignore keeps these inherited members out of the table mapping; the overrides only return
        /// the base values.
        /// </summary>
        [Ignore]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return base.ThresholdClass;
            }
        }

        [Ignore]
        protected override Type ThresholdType
        {
            get
            {
                return base.ThresholdType;
            }
        }

        /// <summary>
        /// new hides the inherited Handle so the Ignore attribute can be placed on it.
        /// </summary>
        [Ignore]
        public new IntPtr Handle
        {
            get
            {
                return base.Handle;
            }
        }

        [Ignore]
        public new Java.Lang.Class Class
        {
            get
            {
                return base.Class;
            }
        }

        /// <summary>
        /// 0 means the parcel carries no file descriptors.
        /// </summary>
        public int DescribeContents()
        {
            return 0;
        }

        public void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
        {
            dest.WriteLong(Id);
            dest.WriteString(Title);
            dest.WriteString(TheDate);
            dest.WriteString(Description);
            dest.WriteString(Link);
        }
		/// <summary>
		/// Hides the base Dispose and only forwards to it.
		/// </summary>
		public new void Dispose()
		{
			base.Dispose();
		}

		/// <summary>
		/// Android looks up a static CREATOR field to rebuild a parcelable; ExportField publishes
		/// this method's result under that name.
		/// </summary>
		[Java.Interop.ExportField("CREATOR")]
		public static BlogParcelableCreator InitializeCreator()
		{
			return new BlogParcelableCreator();
		}
    }

    /// <summary>
    /// Creator returned through CREATOR: it builds a BlogTable from a parcel and allocates typed
    /// arrays.
    /// </summary>
    public sealed class BlogParcelableCreator : Java.Lang.Object, IParcelableCreator 
    {
		public new IntPtr Handle
        {
			get
                {
				return base.Handle;
                }
		}
		public new void Dispose()
        {
			base.Dispose();
		}

		Java.Lang.Object IParcelableCreator.CreateFromParcel(Parcel source)
        {
			return new BlogTable(source);
		}

		/// <summary>
		/// Returns an array of the requested size with every slot null; the caller fills it.
		/// </summary>
		Java.Lang.Object[] IParcelableCreator.NewArray(int size) {
			return new BlogTable[size];
		}
	}

    /// <summary>
    /// Config row with one string column; it is parcelled as the long Id, then TwitterSaved.
    /// </summary>
    [Table("Config")]
    public class ConfigTable:Java.Lang.Object, IParcelable
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public long Id { get; set; }

        public string TwitterSaved { get; set; }

        public ConfigTable()
        {

        }

        /// <summary>
        /// Same read order as WriteToParcel below: the long, then the string.
        /// </summary>
        public ConfigTable(Parcel source)
        {
            Id = source.ReadLong();
            TwitterSaved = source.ReadString();
        }

        [Ignore]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return base.ThresholdClass;
            }
        }

        [Ignore]
        protected override Type ThresholdType
        {
            get
            {
                return base.ThresholdType;
            }
        }

        [Ignore]
        public new IntPtr Handle
        {
            get
            {
                return base.Handle;
            }
        }

        [Ignore]
        public new Java.Lang.Class Class
        {
            get
            {
                return base.Class;
            }
        }

        public int DescribeContents()
        {
            return 0;
        }

        public void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
        {
            dest.WriteLong(Id);
            dest.WriteString(TwitterSaved);
        }
		public new void Dispose()
		{
			base.Dispose();
		}

		[Java.Interop.ExportField("CREATOR")]
		public static ConfigParcelableCreator InitializeCreator()
		{
			return new ConfigParcelableCreator();
		}
    }

    /// <summary>
    /// Creator for ConfigTable, exposed through its CREATOR field.
    /// </summary>
    public sealed class ConfigParcelableCreator : Java.Lang.Object, IParcelableCreator 
    {
		public new IntPtr Handle
        {
			get
                {
				return base.Handle;
                }
		}
		public new void Dispose()
        {
			base.Dispose();
		}

		Java.Lang.Object IParcelableCreator.CreateFromParcel(Parcel source)
        {
			return new ConfigTable(source);
		}

		Java.Lang.Object[] IParcelableCreator.NewArray(int size) {
			return new ConfigTable[size];
		}
	}

    /// <summary>
    /// Row of two longs, Id and PodcastId, parcelled in that order with WriteLong and ReadLong.
    /// </summary>
    [Table("History")]
    public class HistoryTable:Java.Lang.Object, IParcelable
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public long Id { get; set; }

        public long PodcastId { get; set; }

        public HistoryTable()
        {

        }

        public HistoryTable(Parcel source)
        {
            Id = source.ReadLong();
            PodcastId = source.ReadLong();
        }

        [Ignore]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return base.ThresholdClass;
            }
        }

        [Ignore]
        protected override Type ThresholdType
        {
            get
            {
                return base.ThresholdType;
            }
        }

        [Ignore]
        public new IntPtr Handle
        {
            get
            {
                return base.Handle;
            }
        }

        [Ignore]
        public new Java.Lang.Class Class
        {
            get
            {
                return base.Class;
            }
        }

        public int DescribeContents()
        {
            return 0;
        }

        public void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
        {
            dest.WriteLong(Id);
            dest.WriteLong(PodcastId);
        }
		public new void Dispose()
		{
			base.Dispose();
		}

		[Java.Interop.ExportField("CREATOR")]
		public static HistoryParcelableCreator InitializeCreator()
		{
			return new HistoryParcelableCreator();
		}
    }

    /// <summary>
    /// Creator for HistoryTable, exposed through its CREATOR field.
    /// </summary>
    public sealed class HistoryParcelableCreator : Java.Lang.Object, IParcelableCreator 
    {
		public new IntPtr Handle
        {
			get
                {
				return base.Handle;
                }
		}
		public new void Dispose()
        {
			base.Dispose();
		}

		Java.Lang.Object IParcelableCreator.CreateFromParcel(Parcel source)
        {
			return new HistoryTable(source);
		}

		Java.Lang.Object[] IParcelableCreator.NewArray(int size) {
			return new HistoryTable[size];
		}
	}

    /// <summary>
    /// Row shown by the podcast list: Year is compared with the saved default year, and IsFavorite
    /// counts as favorite when it is above 0.
    /// </summary>
    [Table("Podcast")]
    public class PodcastTable:Java.Lang.Object, IParcelable
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public long Id { get; set; }

        public string Title { get; set; }

        public string AudioUrl { get; set; }

        public int Year { get; set; }

        public string Description { get; set; }

        public string ImageUrl { get; set; }

        public int Stars { get; set; }

        public int IsFavorite { get; set; }

        public int Meat { get; set; }

        public int Saw { get; set; }

        public PodcastTable()
        {

        }

        /// <summary>
        /// Order is Id, Title, AudioUrl, Year, Description, ImageUrl, then the four ints Stars,
        /// IsFavorite, Meat and Saw; each field needs the matching Read and Write call, or the
        /// parcel position drifts.
        /// </summary>
        public PodcastTable(Parcel source)
        {
            Id = source.ReadLong();
            Title = source.ReadString();
            AudioUrl = source.ReadString();
            Year = source.ReadInt();
            Description = source.ReadString();
            ImageUrl = source.ReadString();
            Stars = source.ReadInt();
            IsFavorite = source.ReadInt();
            Meat = source.ReadInt();
            Saw = source.ReadInt();
        }

        [Ignore]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return base.ThresholdClass;
            }
        }

        [Ignore]
        protected override Type ThresholdType
        {
            get
            {
                return base.ThresholdType;
            }
        }

        [Ignore]
        public new IntPtr Handle
        {
            get
            {
                return base.Handle;
            }
        }

        [Ignore]
        public new Java.Lang.Class Class
        {
            get
            {
                return base.Class;
            }
        }

        public int DescribeContents()
        {
            return 0;
        }

        /// <summary>
        /// Must stay in step with the Parcel constructor; adding a column here means adding the
        /// matching read there at the same position.
        /// </summary>
        public void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
        {
            dest.WriteLong(Id);
            dest.WriteString(Title);
            dest.WriteString(AudioUrl);
            dest.WriteInt(Year);
            dest.WriteString(Description);
            dest.WriteString(ImageUrl);
            dest.WriteInt(Stars);
            dest.WriteInt(IsFavorite);
            dest.WriteInt(Meat);
            dest.WriteInt(Saw);
        }
		public new void Dispose()
		{
			base.Dispose();
		}

		[Java.Interop.ExportField("CREATOR")]
		public static PodcastParcelableCreator InitializeCreator()
		{
			return new PodcastParcelableCreator();
		}
    }

    /// <summary>
    /// Creator for PodcastTable, exposed through its CREATOR field.
    /// </summary>
    public sealed class PodcastParcelableCreator : Java.Lang.Object, IParcelableCreator 
    {
		public new IntPtr Handle
        {
			get
                {
				return base.Handle;
                }
		}
		public new void Dispose()
        {
			base.Dispose();
		}

		Java.Lang.Object IParcelableCreator.CreateFromParcel(Parcel source)
        {
			return new PodcastTable(source);
		}

		Java.Lang.Object[] IParcelableCreator.NewArray(int size) {
			return new PodcastTable[size];
		}
	}

    /// <summary>
    /// Row parcelled as the long Id, then Title and ScreenName.
    /// </summary>
    [Table("Twitter")]
    public class TwitterTable:Java.Lang.Object, IParcelable
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public long Id { get; set; }

        public string Title { get; set; }

        public string ScreenName { get; set; }

        public TwitterTable()
        {

        }

        public TwitterTable(Parcel source)
        {
            Id = source.ReadLong();
            Title = source.ReadString();
            ScreenName = source.ReadString();
        }

        [Ignore]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return base.ThresholdClass;
            }
        }

        [Ignore]
        protected override Type ThresholdType
        {
            get
            {
                return base.ThresholdType;
            }
        }

        [Ignore]
        public new IntPtr Handle
        {
            get
            {
                return base.Handle;
            }
        }

        [Ignore]
        public new Java.Lang.Class Class
        {
            get
            {
                return base.Class;
            }
        }

        public int DescribeContents()
        {
            return 0;
        }

        public void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
        {
            dest.WriteLong(Id);
            dest.WriteString(Title);
            dest.WriteString(ScreenName);
        }
		public new void Dispose()
		{
			base.Dispose();
		}

		[Java.Interop.ExportField("CREATOR")]
		public static TwitterParcelableCreator InitializeCreator()
		{
			return new TwitterParcelableCreator();
		}
    }

    /// <summary>
    /// Creator for TwitterTable, exposed through its CREATOR field.
    /// </summary>
    public sealed class TwitterParcelableCreator : Java.Lang.Object, IParcelableCreator 
    {
		public new IntPtr Handle
        {
			get
                {
				return base.Handle;
                }
		}
		public new void Dispose()
        {
			base.Dispose();
		}

		Java.Lang.Object IParcelableCreator.CreateFromParcel(Parcel source)
        {
			return new TwitterTable(source);
		}

		Java.Lang.Object[] IParcelableCreator.NewArray(int size) {
			return new TwitterTable[size];
		}
	}

    /// <summary>
    /// Plain mapped row that is neither a Java object nor parcelable, holding one int,
    /// VersionDataBase.
    /// </summary>
    [Table("Version")]
    public class VersionTable
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public long Id { get; set; }

        public int VersionDataBase { get; set; }
    }
}
