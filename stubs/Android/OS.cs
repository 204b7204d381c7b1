// Stand-in for Android.OS, Android.Net and Android.Locations of Mono.Android.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal void Put(string key, object value) => values[key] = value;
        internal object Get(string key) => values.TryGetValue(key, out var v) ? v : null;
        public ICollection<string> KeySet() => values.Keys;
        public bool ContainsKey(string key) => values.ContainsKey(key);
        public void PutString(string key, string value) => Put(key, value);
        public void PutInt(string key, int value) => Put(key, value);
        public string GetString(string key) => Get(key) as string;
        public int GetInt(string key) => Get(key) is int v ? v : 0;
    }

    public interface IBinder : IJavaObject { }

    public interface IParcelable : IJavaObject
    {
        int DescribeContents();
        void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags);
    }

    public interface IParcelableCreator : IJavaObject
    {
        Java.Lang.Object CreateFromParcel(Parcel source);
        Java.Lang.Object[] NewArray(int size);
    }

    [Flags]
    public enum ParcelableWriteFlags { None = 0, ReturnValue = 1 }

    [Register("android/os/Parcel", DoNotGenerateAcw = true)]
    public sealed class Parcel : Java.Lang.Object
    {
        Parcel(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/os/Handler", DoNotGenerateAcw = true)]
    public class Handler : Java.Lang.Object
    {
        public Handler() { }
    }

    [Register("android/os/ResultReceiver", DoNotGenerateAcw = true)]
    public class ResultReceiver : Java.Lang.Object, IParcelable
    {
        public ResultReceiver(Handler handler) { }
        protected ResultReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int DescribeContents() => 0;
        /// <summary>
        /// Writes nothing; the real ResultReceiver writes its binder into the parcel.
        /// </summary>
        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags) { }
    }
}

namespace Android.Net
{
    [Register("android/net/Uri", DoNotGenerateAcw = true)]
    public abstract class Uri : Java.Lang.Object
    {
        public abstract string Scheme { get; }
        public abstract string Host { get; }
        public abstract string Path { get; }

        /// <summary>
        /// A null string gives null here; Android's Uri.parse throws NullPointerException.
        /// </summary>
        public static Uri Parse(string uriString) => uriString == null ? null : new StringUri(uriString);
        public static Uri FromFile(Java.IO.File file) => new StringUri("file://" + file.AbsolutePath);

        sealed class StringUri : Uri
        {
            readonly string text;
            readonly System.Uri parsed;
            public StringUri(string text)
            {
                this.text = text;
                System.Uri.TryCreate(text, UriKind.Absolute, out parsed);
            }
            public override string Scheme => parsed?.Scheme;
            public override string Host => parsed == null || parsed.Host == "" ? null : parsed.Host;
            public override string Path => parsed?.AbsolutePath;
            public override string ToString() => text;
        }
    }
}

namespace Android.Locations
{
    [Register("android/location/Location", DoNotGenerateAcw = true)]
    public class Location : Java.Lang.Object
    {
        public Location(string provider) { }
    }
}

namespace Android.Media
{
    [Register("android/media/AudioAttributes", DoNotGenerateAcw = true)]
    public sealed class AudioAttributes : Java.Lang.Object { }
}
