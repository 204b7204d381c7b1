// Stand-in for Java.Interop and Android.Runtime of Mono.Android: creation hands out a fresh handle, calls do no Java work.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle) { Handle = handle; }
        public IntPtr Handle { get; }
    }

    public struct JniArgumentValue
    {
        /// <summary>
        /// Every constructor here drops its value, so an argument built from it carries nothing,
        /// whereas the real JniArgumentValue keeps the value for the JNI call.
        /// </summary>
        public JniArgumentValue(int value) { }
        public JniArgumentValue(long value) { }
        public JniArgumentValue(bool value) { }
        public JniArgumentValue(float value) { }
        public JniArgumentValue(double value) { }
        public JniArgumentValue(IntPtr value) { }
    }

    public class JniType
    {
        /// <summary>
        /// The name is ignored and a fresh handle is handed out, so an unknown class name does not
        /// fail here; the real JniType looks the class up by name.
        /// </summary>
        public JniType(string name) { PeerReference = new JniObjectReference(Java.Lang.Object.NewHandle()); }
        public JniObjectReference PeerReference { get; }
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType(jniPeerTypeName);
        }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; } = new JniInstanceMethods();
        public JniStaticFields StaticFields { get; } = new JniStaticFields();
    }
}

namespace Java.Interop
{
    // Calls do no Java work: object results are null references, numbers are zero.
    public unsafe class JniInstanceMethods
    {
        public JniObjectReference StartCreateInstance(string signature, Type declaringType, JniArgumentValue* args) =>
            new JniObjectReference(Java.Lang.Object.NewHandle());
        public void FinishCreateInstance(string signature, IJavaPeerable self, JniArgumentValue* args) { }
        public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* args) => default;
        public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* args) => default;
        public int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* args) => 0;
        public bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* args) => false;
        public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* args) { }
    }

    public class JniStaticFields
    {
        public JniObjectReference GetObjectValue(string encodedMember) => default;
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters) { }
    }
}
