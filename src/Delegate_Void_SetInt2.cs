/// <summary>
/// A callback for methods that take two ints and return nothing.
/// </summary>
public delegate void Delegate_Void_SetInt2(int _value0, int _value1);
