// Stand-in for Java.Lang, Java.IO and Java.Util of Mono.Android: managed peers with a fresh handle and no Java VM behind them.
using System;
using System.Threading;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static long lastHandle;
        static readonly JniPeerMembers members = new XAPeerMembers("java/lang/Object", typeof(Object));

        public Object() { Handle = NewHandle(); }
        public Object(IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }

        internal static IntPtr NewHandle() => new IntPtr(Interlocked.Increment(ref lastHandle));

        public IntPtr Handle { get; private set; }
        public virtual JniPeerMembers JniPeerMembers => members;
        public JniObjectReference PeerReference => new JniObjectReference(Handle);
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual System.Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { Handle = value; }

        /// <summary>
        /// Always gives null, even for a nonzero handle; the real GetObject returns the managed
        /// peer for that handle.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class =>
            handle == IntPtr.Zero ? null : null;

        public static Object GetObject(IntPtr handle, JniHandleOwnership transfer) => null;

        public Class Class => new Class(GetType());
        /// <summary>
        /// Compares references only; the real Equals calls the Java object's equals().
        /// </summary>
        public virtual bool Equals(Object obj) => ReferenceEquals(this, obj);

        public void Dispose() { Dispose(true); }
        /// <summary>
        /// Empty, so disposing keeps the handle and releases nothing; the real Dispose frees the
        /// JNI reference and clears Handle.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }

        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static explicit operator string(Object value) => value?.ToString();
    }

    [Register("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        public Class(System.Type type) { Type = type; }
        public System.Type Type { get; }
        /// <summary>
        /// Gives the .NET full type name; the real Class.Name gives the Java class name.
        /// </summary>
        public string Name => Type.FullName;
        public static Class FromType(System.Type type) => new Class(type);
    }

    public interface ICharSequence : IJavaObject, IDisposable
    {
    }

    [Register("java/lang/String", DoNotGenerateAcw = true)]
    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value ?? ""; }
        public override string ToString() => value;
    }

    [Register("java/lang/Number", DoNotGenerateAcw = true)]
    public abstract class Number : Object
    {
        protected Number() { }
        protected Number(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public abstract float FloatValue();
    }

    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        readonly IntPtr handle = Object.NewHandle();
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(IntPtr handle, JniHandleOwnership transfer) { this.handle = handle; }
        public IntPtr Handle => handle;
        public JniObjectReference PeerReference => new JniObjectReference(handle);
        public void Dispose() { }
    }

    [Register("java/lang/Exception", DoNotGenerateAcw = true)]
    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public interface IRunnable : IJavaObject, IDisposable
    {
        void Run();
    }
}

namespace Java.Lang
{
    [Register("java/lang/RuntimeException", DoNotGenerateAcw = true)]
    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
    }

    [Register("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }
}

namespace Java.IO
{
    [Register("java/io/File", DoNotGenerateAcw = true)]
    public class File : Java.Lang.Object
    {
        public File(string pathname) { Path = pathname; }
        public File(string parent, string child) { Path = System.IO.Path.Combine(parent, child); }
        public File(File parent, string child) : this(parent.Path, child) { }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public override string ToString() => Path;
    }
}

namespace Java.Lang
{
    [Register("java/lang/Double", DoNotGenerateAcw = true)]
    public sealed class Double : Number
    {
        readonly double value;
        public Double(double value) { this.value = value; }
        public override float FloatValue() => (float)value;
        public override string ToString() => value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
