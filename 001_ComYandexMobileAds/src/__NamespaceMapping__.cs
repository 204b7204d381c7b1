internal delegate void _JniMarshal_PPF_V (nint jnienv, nint klass, float p0);
internal delegate void _JniMarshal_PPI_V (nint jnienv, nint klass, int p0);
internal delegate void _JniMarshal_PPLI_V (nint jnienv, nint klass, nint p0, int p1);
internal delegate void _JniMarshal_PPLLL_V (nint jnienv, nint klass, nint p0, nint p1, nint p2);
internal delegate void _JniMarshal_PPLL_V (nint jnienv, nint klass, nint p0, nint p1);
internal delegate void _JniMarshal_PPL_V (nint jnienv, nint klass, nint p0);
internal delegate void _JniMarshal_PPZ_V (nint jnienv, nint klass, bool p0);
internal delegate float _JniMarshal_PP_F (nint jnienv, nint klass);
internal delegate int _JniMarshal_PP_I (nint jnienv, nint klass);
internal delegate long _JniMarshal_PP_J (nint jnienv, nint klass);
/// <summary>
/// The returned nint is a JNI object handle, which fits getters such as getAdAssets.
/// </summary>
internal delegate nint _JniMarshal_PP_L (nint jnienv, nint klass);
internal delegate void _JniMarshal_PP_V (nint jnienv, nint klass);
internal delegate bool _JniMarshal_PP_Z (nint jnienv, nint klass);
