using System;

//
// AOT solution
// because of http://answers.unity3d.com/questions/935010/unity-ios-il2cpp-crash-on-mono-pinvoke-callback.html
//
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    /// <summary>
    /// The constructor discards the type argument; the class carries no data.
    /// </summary>
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
