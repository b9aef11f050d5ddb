using UnityEngine;

/// <summary>
/// An expression that allows variables to be used when querying the
/// dialogue system.
/// </summary>
public interface Operand
{
    /// Gets the value of the operand.
    /// 
    object GetValue();
}
