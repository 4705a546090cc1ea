/*
 * Declares two void delegate types, each taking two native handles and one argument.
 */
#pragma warning disable 1591

delegate void _JniMarshal_PPL_V (nint jnienv, nint klass, nint p0);
/// <summary>
/// Same shape as the line above, but its last argument is a bool.
/// </summary>
delegate void _JniMarshal_PPZ_V (nint jnienv, nint klass, bool p0);
