using System;

/// <summary>
/// Marks static methods that native code calls back into. Mono matches the attribute by name, so
/// the body stores nothing.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    // 'type' should be a delegate type
    public MonoPInvokeCallbackAttribute(Type type) { }
}
